namespace EvvoDex.Hosts.Fx20.Tools
{
	/// <summary>
	/// 編集ハンドルの種類
	/// </summary>
	/// <remarks>
	/// Resize, Rotate and Edit are masks tested with &amp;. The Bounds values equal those of
	/// EvvoDex.Pstyle.Common.HandleTypes, because Editing passes them to the text parts' Resize.
	/// </remarks>
	[System.FlagsAttribute()]
	public enum HandleTypes
	{
		Resize = 0x10000,
		BoundsLeft = 0x10001,
		BoundsTop = 0x10002,
		BoundsRight = 0x10004,
		BoundsBottom = 0x10008,
		BoundsTopLeft = 0x10010,
		BoundsTopRight = 0x10020,
		BoundsBottomLeft = 0x10040,
		BoundsBottomRight = 0x10080,

		Rotate = 0x20000,
		RotateTopLeft = 0x20001,
		RotateTopRight = 0x20002,
		RotateBottomLeft = 0x20004,
		RotateBottomRight = 0x20008,

		Edit = 0x40000,
		LinePoint = 0x40001,
		BezierAnchor = 0x40002,
		BezierControl1 = 0x40004,
		BezierControl2 = 0x40008,
		Radius = 0x40010,
		ArcPoint = 0x40020,
	}
}

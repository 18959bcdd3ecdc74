namespace EvvoDex.Hosts.Fx20
{
	/// <summary>
	/// 座標原点の位置
	/// </summary>
	public enum OriginType
	{
		Center, TopLeft, TopRight, BottomLeft, BottomRight
	}
}

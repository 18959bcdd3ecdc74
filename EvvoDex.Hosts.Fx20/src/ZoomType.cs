namespace EvvoDex.Hosts.Fx20
{
	/// <summary>
	/// ズーム方法（None は倍率指定 Ratio の別名）
	/// </summary>
	public enum ZoomType
	{
		Ratio, None = Ratio, FitWidth, FitHeight, FitBoth
	}
}

namespace EvvoDex.Hosts.Fx20
{
	/// <summary>
	/// ルーラーの種類
	/// </summary>
	public enum RulerType
	{
		Horizontal, Vertical, Corner
	}
}

using System;

namespace EvvoDex.Core.Parts.Figures {
	/// <summary>
	/// 多角形の種類を定義します。
	/// </summary>
	[Serializable]
	public enum PolygonShape {
		/// <summary>
		/// 多角形。
		/// </summary>
		Polygon,
		/// <summary>
		/// 星形。
		/// </summary>
		Star,
	}
}

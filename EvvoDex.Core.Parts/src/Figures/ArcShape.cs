using System;

namespace EvvoDex.Core.Parts.Figures {
	/// <summary>
	/// 弧の種類を定義します。
	/// </summary>
	[Serializable]
	public enum ArcShape {
		/// <summary>
		/// 弧のみ。
		/// </summary>
		Arc,
		/// <summary>
		/// 扇型。
		/// </summary>
		Pie,
		/// <summary>
		/// 弦。
		/// </summary>
		Chord,
	}

}

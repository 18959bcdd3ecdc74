namespace EvvoDex.Hosts.Fx20.Tools
{
	/// <summary>
	/// 編集ツールの種類
	/// </summary>
	public enum ToolEvent
	{
		Select,		// 選択（Editing）
		Text,		// テキスト（ImportText）
		TextEdit,	// テキスト編集（選択ツールで扱う）
		Image,		// イメージ（ImportFixed）
		TypeAlign,	// 曲線文字（ImportTypeAlign）
		QrCode,		// QRコード（ImportQrCode）
		Date,		// 日付（ImportText）
		Line,		// 直線（ImportDrag）
		Rectangle,	// 矩形（ImportDrag）
		Ellipse,	// 楕円（ImportDrag）
		Polygon,	// 多角形（ImportDrag）
		Arc,		// 弧（ImportDrag）
		PolyLine,	// 折れ線（ImportPolyLine）
		FreeLine,	// フリーハンド線（ImportFreeLine）
		Bezier,		// ベジェ曲線（ImportPolyBezier）
	}
}

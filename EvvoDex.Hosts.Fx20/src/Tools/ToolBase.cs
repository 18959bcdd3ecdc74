using System;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;

namespace EvvoDex.Hosts.Fx20.Tools
{
	/// <summary>
	/// 編集ツールの基底クラス
	/// </summary>
	/// <remarks>
	/// The manager routes the view's events here. Mouse locations arrive in output units times
	/// 100 (see ToolManager); drag events keep the screen coordinates that WinForms gives.
	/// </remarks>
	public abstract class ToolBase
	{
		#region メンバ変数
		/// <summary>
		/// このツールを保持するツールマネージャ
		/// </summary>
		private ToolManager _manager;
		/// <summary>
		/// このツールが挿入する部品の型
		/// </summary>
		private Type _partsType;
		#endregion

		#region 初期化
		/// <summary>
		/// ツールクラスの新インスタンスを生成します
		/// </summary>
		/// <param name="manager">このツールを保持するツールマネージャオブジェクト</param>
		protected ToolBase(ToolManager manager)
		{
			_manager = manager;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// このツールを保持するツールマネージャ
		/// </summary>
		public ToolManager Manager
		{
			get { return _manager; }
		}

		/// <summary>
		/// ツールが操作するビューコントロール
		/// </summary>
		public Control ViewControl
		{
			get { return _manager.ViewControl; }
		}

		/// <summary>
		/// このツールが挿入する部品の型（マネージャが設定）
		/// </summary>
		public Type PartsType
		{
			get { return _partsType; }
			set { _partsType = value; }
		}
		#endregion

		#region マウス・キー動作
		public virtual void MouseEnter(object sender, EventArgs e) { }
		public virtual void MouseDown(object sender, MouseEventArgs e) { }
		public virtual void MouseMove(object sender, MouseEventArgs e) { }
		public virtual void MouseUp(object sender, MouseEventArgs e) { }
		public virtual void KeyDown(object sender, KeyEventArgs e) { }
		public virtual void KeyUp(object sender, KeyEventArgs e) { }
		public virtual void PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) { }
		#endregion

		#region ドラッグ動作
		public virtual void DragEnter(object sender, DragEventArgs e) { }
		public virtual void DragOver(object sender, DragEventArgs e) { }
		public virtual void DragDrop(object sender, DragEventArgs e) { }
		public virtual void DragLeave(object sender, EventArgs e) { }
		public virtual void QueryContinueDrag(object sender, QueryContinueDragEventArgs e) { }
		public virtual void GiveFeedback(object sender, GiveFeedbackEventArgs e) { }
		#endregion

		#region ツール操作
		/// <summary>
		/// ツールをキャンセルします
		/// </summary>
		public virtual void Cancel()
		{
			ResetTool();
		}

		/// <summary>
		/// ツールをリセットします（派生クラスはここからマネージャの EndTool を呼びます）
		/// </summary>
		public virtual void ResetTool()
		{
		}

		/// <summary>
		/// ビューコントロールの描画をリフレッシュし、マウスカーソルを設定します
		/// </summary>
		public virtual void InitializeTool(Cursor cursor)
		{
			ViewControl.Refresh();
			ViewControl.Cursor = cursor;
		}

		/// <summary>
		/// PartsType の部品を生成します（失敗時は例外）
		/// </summary>
		public virtual PartsBase CreateParts()
		{
			return (PartsBase)Activator.CreateInstance(PartsType);
		}
		#endregion

		#region 座標変換
		/// <summary>
		/// 座標に係数を掛けます（マウス座標の 1/100 化に使います）
		/// </summary>
		public PointF ConvertByMultiply(float value, Point point)
		{
			return new PointF(point.X * value, point.Y * value);
		}

		/// <summary>
		/// 出力単位の座標を指定単位に変換します
		/// </summary>
		public PointD ConvertToSpecifiedUnit(UnitType unit, PointF point)
		{
			return Drawing.ToSpecifiedUnit(unit, new PointD(point.X, point.Y));
		}

		/// <summary>
		/// 出力単位の座標を指定単位に変換します
		/// </summary>
		public PointD ConvertToSpecifiedUnit(UnitType unit, Point point)
		{
			return Drawing.ToSpecifiedUnit(unit, new PointD(point.X, point.Y));
		}
		#endregion
	}
}

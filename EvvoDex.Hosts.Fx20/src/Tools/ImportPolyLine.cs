/*
 * Draws a polyline by clicks. The first left click fixes a start vertex and adds a trailing point
 * that follows the cursor; each later click fixes that point and adds a new one; a double click
 * drops the trailing point and inserts a clone. Any other button takes back the last fixed vertex
 * or cancels. Mouse locations are scaled by 0.01 and converted into the figure's unit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;

namespace EvvoDex.Hosts.Fx20.Tools
{
	/// <summary>
	/// 折れ線挿入ツールのクラス（クリックで頂点を追加し、ダブルクリックで確定）
	/// </summary>
	public class ImportPolyLine : ImportFigure
	{
		/// <summary>
		/// ツールの行動指針
		/// </summary>
		protected enum ToolAction
		{
			None, // なし
			Begin, // 作画中
		}
		/// <summary>
		/// None until the first left click, Begin while drawing; ResetTool returns it to None.
		/// </summary>
		protected ToolAction _toolAction;

		/// <summary>
		/// 初期化します
		/// </summary>
		public ImportPolyLine(ToolManager manager)
			: base(manager)
		{
		}

		/// <summary>
		/// 作画中の折れ線
		/// </summary>
		protected PointBase PolyLineParts
		{
			// Null when no figure is set or it is not a PointBase; only RemovePoint checks for
			// null.
			get { return _figure as PointBase; }
		}

		#region マウス・キー動作
		/// <summary>
		/// マウスボタンが押されたときの動作
		/// </summary>
		public override void MouseDown(object sender, MouseEventArgs e)
		{
			// 左ボタン以外は最後の頂点を取り消し、取り消せなければキャンセル
			if (e.Button != MouseButtons.Left)
			{
				if (!RemovePoint())
				{
					Cancel();
				}
				return;
			}
			switch (_toolAction)
			{
				case ToolAction.None:
					// The first click adds the fixed start and the end that follows the cursor.
					AddPoint(ConvertByMultiply(0.01f, e.Location));
					Manager.UpdateToolParts(this, _figure);
					_toolAction = ToolAction.Begin;
					break;
				case ToolAction.Begin:
					// For example, clicks at A and B give [A,A] then [A,B,B]; the double click's
					// first click at C gives [A,B,C,C], and its second removes the trailing C,
					// leaving [A,B,C].
					if (e.Clicks == 1)
					{
						AddPoint(ConvertByMultiply(0.01f, e.Location));
					}
					else
					{
						// The first click of the double click already fixed the last vertex, so
						// only the point that follows the cursor is dropped.
						PolyLineParts.Points.RemoveAt(PolyLineParts.Points.LastIndex);
						InsertFigure();
					}
					break;
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// マウスカーソルが移動したときの動作
		/// </summary>
		public override void MouseMove(object sender, MouseEventArgs e)
		{
			if (_toolAction == ToolAction.Begin && e.Button == MouseButtons.None)
			{
				PolyLineParts.Points[PolyLineParts.Points.LastIndex] = ConvertToSpecifiedUnit(_figure.Unit, ConvertByMultiply(0.01f, e.Location));
			}
		}

		/// <summary>
		/// キーが押されたときの動作
		/// </summary>
		public override void KeyDown(object sender, KeyEventArgs e)
		{
			base.KeyDown(sender, e);
			if (e.KeyCode == Keys.Escape)
			{
				Cancel();
			}
		}
		#endregion

		#region その他動作
		/// <summary>
		/// 追従点を指定位置に固定し、新しい追従点を加えます
		/// </summary>
		protected virtual void AddPoint(PointF point)
		{
			PointD pt = ConvertToSpecifiedUnit(_figure.Unit, point);
			// An empty list gets the point twice, as fixed start and trailing point; otherwise the
			// trailing point is fixed in place and a new one appended there.
			if (PolyLineParts.Points.Count == 0)
			{
				PolyLineParts.Points.Add(pt);
			}
			else
			{
				PolyLineParts.Points[PolyLineParts.Points.LastIndex] = pt;
			}
			PolyLineParts.Points.Add(pt);
		}

		/// <summary>
		/// 最後に固定した頂点を取り消します（始点しか残っていなければ false）
		/// </summary>
		protected virtual bool RemovePoint()
		{
			// Two points are the start and the trailing point, so nothing fixed remains; with
			// [A,B,cursor] this removes B, leaving [A,cursor].
			if (PolyLineParts == null || PolyLineParts.Points.Count <= 2)
			{
				return false;
			}
			PolyLineParts.Points.RemoveAt(PolyLineParts.Points.LastIndex - 1);
			return true;
		}

		/// <summary>
		/// 図形部品を設定します（作画中の変更をプロパティ表示に伝えます）
		/// </summary>
		protected override void SetFigureParts()
		{
			base.SetFigureParts();
			if (_figure != null)
			{
				_figure.Changed += figure_Changed;
			}
		}

		private void figure_Changed(object sender, EventArgs e)
		{
			Manager.OnChangeProperty(_figure);
		}

		/// <summary>
		/// ツールをリセットしたときの動作
		/// </summary>
		public override void ResetTool()
		{
			base.ResetTool();
			_toolAction = ToolAction.None;
			Manager.EndTool(this);
			Manager.OnChangeProperty(null);
		}

		/// <summary>
		/// 頂点が足りていれば図形の複製を挿入・選択してツールを終了します（挿入できなければキャンセル）
		/// </summary>
		protected void InsertFigure()
		{
			PartsBase parts = null;
			// With too few vertices parts stays null, which cancels instead of inserting.
			if (PolyLineParts.Points.Count >= PolyLineParts.MinimumPointCount)
			{
				// Any exception from cloning or adding shows the memory warning and cancels.
				try { parts = _figure.Clone(); Manager.AddParts(this, parts); }
				catch
				{
					MessageBox.Show("メモリが足りないため、図形の挿入ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					parts = null;
				}
			}
			if (parts == null)
			{
				Cancel();
				return;
			}
			Manager.UpdateToolParts(this, null);
			ResetTool();
			// The selection is cleared first, then only the new part is selected.
			Manager.NotifySelectedPartsChanged(null, false);
			Manager.NotifySelectedPartsChanged(parts, true);
		}
		#endregion
	}
}

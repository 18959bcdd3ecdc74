/*
 * Inserts a text part from a rectangle the user drags on the view, using the WinForms
 * drag-and-drop events rather than plain mouse moves. A left press on the view starts DoDragDrop
 * with a Rectangle as data. DragEnter records the start point, DragOver draws a dashed rectangle
 * and stores it in the drag data, and DragDrop turns it into output-unit bounds for a new part. A
 * click without a drag sizes the text from the click point to the paper's lower-right corner. When
 * the drop comes after the pointer left the view, QueryContinueDrag inserts the part from the last
 * recorded points instead. _toolAction, _beginPoint, _pathPoint and dragLeave are the state these
 * handlers share.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Papers;
using EvvoDex.Pstyle;
using EvvoDex.Pstyle.Parts;
using EvvoDex.Pstyle.Parts.Text;
using Pen = System.Drawing.Pen;
using Color = System.Drawing.Color;
using DashStyle = System.Drawing.Drawing2D.DashStyle;

namespace EvvoDex.Hosts.Fx20.Tools
{
	/// <summary>
	/// テキスト挿入ツールのクラス
	/// </summary>
	/// <remarks>このツールに限らず、本ライブラリでは、ツールの動作は原則Cancelメソッドの呼び出しによって全てキャンセルされます</remarks>
	public class ImportText : ToolBase
	{
		#region 定義

		/// <summary>
		/// ツールの行動指針
		/// </summary>
		protected enum ToolAction
		{
			None = 0, // なし
			/// <summary>
			/// Set on the left press, before the drag has entered the view.
			/// </summary>
			AreaBegin, // エリア指定開始中
			/// <summary>
			/// Set after DragEnter has recorded _beginPoint; DragOver and DragDrop act only in this
			/// state.
			/// </summary>
			AreaDrag, // エリア指定中
			TextEdit, // テキスト編集中
		}

		#endregion

		#region メンバ変数

		/// <summary>
		/// ツールの行動指針
		/// </summary>
		protected ToolAction _toolAction;
		/// <summary>
		/// ツールで保持している部品
		/// </summary>
		protected PartsBase _parts;

		/// <summary>
		/// 開始位置
		/// </summary>
		protected Point _beginPoint;
		/// <summary>
		/// 現在位置
		/// </summary>
		protected Point _pathPoint;
		/// <summary>
		/// マネージャーオブジェクト
		/// </summary>
		private ToolManager _manager;
		/// <summary>
		/// ドラッグアウト判定用
		/// </summary>
		private bool dragLeave;
		#endregion

		#region 初期化
		/// <summary>
		/// ツールクラスの新インスタンスを生成します
		/// </summary>
		/// <param name="manager">このツールを保持するツールマネージャオブジェクト</param>
		public ImportText(ToolManager manager)
			: base(manager)
		{
			_manager = manager;
		}
		#endregion

		#region 基本動作
		/// <summary>
		/// マウスボタンが押されたときの動作
		/// </summary>
		public override void MouseDown(object sender, MouseEventArgs e)
		{
			// Any other button clears the preview and ends the tool.
			if (e.Button != MouseButtons.Left)
			{
				Manager.UpdateToolParts(this, null);
				ResetTool();
				return;
			}

			switch (_toolAction)
			{
				case ToolAction.None:
					Control view = sender as Control;
					// A press from any control other than the view is ignored.
					if (view != ViewControl) { goto case ToolAction.AreaBegin; }
					_toolAction = ToolAction.AreaBegin;
					// DoDragDrop does not return until the drag ends, so the drag handlers below
					// run inside this call; DragOver overwrites the Rectangle it carries.
					view.DoDragDrop(new Rectangle(), DragDropEffects.Move);
					break;
				case ToolAction.AreaBegin:
				case ToolAction.AreaDrag:
					break;
				default:
					// Any other state, such as TextEdit, throws.
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// マウスカーソルが移動したときの動作
		/// </summary>
		public override void MouseMove(object sender, MouseEventArgs e)
		{
			// Moves and releases are handled through the drag events, so this handler and MouseUp
			// only reject unknown states.
			switch (_toolAction)
			{
				case ToolAction.None:
				case ToolAction.AreaBegin:
				case ToolAction.AreaDrag:
				case ToolAction.TextEdit:
					break;

				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// マウスボタンが離されたときの動作
		/// </summary>
		public override void MouseUp(object sender, MouseEventArgs e)
		{
			switch (_toolAction)
			{

				case ToolAction.None:
				case ToolAction.AreaBegin:
				case ToolAction.AreaDrag:
				case ToolAction.TextEdit:
					break;

				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// キーが押されたときの動作
		/// </summary>
		public override void KeyDown(object sender, KeyEventArgs e)
		{
			// Escape cancels in every state.
			if (e.KeyCode == Keys.Escape) { Cancel(); return; }

			switch (_toolAction)
			{

				case ToolAction.None:
				case ToolAction.AreaBegin:
				case ToolAction.AreaDrag:
				case ToolAction.TextEdit:
					break;

				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// キーが離されたときの動作
		/// </summary>
		public override void KeyUp(object sender, KeyEventArgs e)
		{
			switch (_toolAction)
			{

				case ToolAction.None:
				case ToolAction.AreaBegin:
				case ToolAction.AreaDrag:
				case ToolAction.TextEdit:
					break;

				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// ドラッグがビューコントロールに入ったときの動作
		/// </summary>
		public override void DragEnter(object sender, DragEventArgs e)
		{
			// Re-entering the view clears the flag, so a later drop is handled by DragDrop rather
			// than QueryContinueDrag.
			dragLeave = false;
			Control view = sender as Control;
			if (_toolAction == ToolAction.AreaBegin || _toolAction == ToolAction.AreaDrag)
			{
				// DragOver and DragDrop compare against this effect later; any other effect makes
				// them cancel.
				e.Effect = e.AllowedEffect;
				view.Cursor = Cursors.Default;
				if (_toolAction == ToolAction.AreaBegin)
				{
					// Only the first entry sets the start point, converted from screen to client
					// coordinates; re-entering during AreaDrag keeps it.
					_beginPoint = view.PointToClient(new Point(e.X, e.Y));
					_pathPoint = _beginPoint;
					_toolAction = ToolAction.AreaDrag;
				}
			}
		}

		/// <summary>
		/// ドラッグがビューコントロールから出たときの動作
		/// </summary>
		public override void DragLeave(object sender, EventArgs e)
		{
			// Marks that a drop from now on lands outside the view, which QueryContinueDrag then
			// handles.
			dragLeave = true;
		}

		/// <summary>
		/// ドラッグ中の動作
		/// </summary>
		public override void DragOver(object sender, DragEventArgs e)
		{
			Control view = sender as Control;
			if (_toolAction != ToolAction.AreaDrag || e.Effect != e.AllowedEffect)
			{
				Cancel(); return;
			}

			// Refreshing erases the previous rectangle before the new one is drawn.
			view.Refresh();
			Graphics g = view.CreateGraphics();
			Pen pen = new Pen(Color.Blue);
			pen.DashStyle = DashStyle.Dash;

			Point end = view.PointToClient(new Point(e.X, e.Y));
			// The rectangle is normalized so the drag can go in any direction: begin (50,40) and
			// pointer (20,70) give X 20, Y 40, width 30, height 30.
			Rectangle area = new Rectangle(Math.Min(end.X, _beginPoint.X),
											 Math.Min(end.Y, _beginPoint.Y),
											 Math.Abs(end.X - _beginPoint.X),
											 Math.Abs(end.Y - _beginPoint.Y));
			g.DrawRectangle(pen, area);
			pen.Dispose();
			g.Dispose();
			// The area travels in the drag data for DragDrop to read back, and _pathPoint keeps
			// the pointer for QueryContinueDrag.
			e.Data.SetData(area);
			_pathPoint = end;
		}

		/// <summary>
		/// ドロップされたときの動作
		/// </summary>
		public override void DragDrop(object sender, DragEventArgs e)
		{			
			dragLeave = false;
			Control view = sender as Control;

			
			// 範囲のチェック
			if (_toolAction != ToolAction.AreaDrag || e.Effect != e.AllowedEffect)
			{
				Cancel(); return;
			}			
			// With no DragOver (Mono's drop after a click without movement) the drag data holds no area.
			Rectangle area = _pathPoint == _beginPoint ? Rectangle.Empty : (Rectangle)e.Data.GetData(typeof(Rectangle));
			
			// クリックだけだった場合は、クリック位置からペーパーの右下までを使用
			RectD bounds = RectD.Empty;
			// An area of 0 by 0, as from a click, uses the paper instead of the dragged area.
			if (area.Size.IsEmpty)
			{
				// 余白サイズをペーパーの右下に設定
				if (_manager != null)
				{
					// With no manager, bounds stays empty and the width check below skips the
					// insert.
					UnitType paperUnit = 0;
					RectD paperRect = _manager.PaperRect(ref paperUnit);
					Point clientLocation = view.PointToClient(new Point(e.X, e.Y));
					// The click point goes from screen to client to output units before it is
					// compared with the paper rectangle.
					PointF relatedLocation = this.Manager.TransformPointToOutputUnit(this.ViewControl, clientLocation);
					PointD parentLocation = new PointD(relatedLocation.X, relatedLocation.Y);
					if (paperRect.Contains(parentLocation))
					{
						// Inside the paper, the text runs from the click to the paper's right and
						// bottom edges: with right 210, bottom 297 and a click at (200,290), the
						// size of 10 by 7 is raised to the 15 by 15 minimum.
						bounds = new RectD(parentLocation, new SizeD(paperRect.Right - parentLocation.X,
																		paperRect.Bottom - parentLocation.Y));
						SizeD minSize = new SizeD(15, 15);
						if (bounds.Width < minSize.Width)
						{
							bounds.Width = minSize.Width;
						}
						if (bounds.Height < minSize.Height)
						{
							bounds.Height = minSize.Height;
						}
					}
					else
					{
						// Outside the paper, the text starts at the click and takes the whole
						// paper's size.
						bounds = new RectD(parentLocation, paperRect.Size);
					}
				}
			}
			else
			{
				// A real drag area is converted from view pixels to output units.
				RectangleF areaF = Manager.TransformRectangleToOutputUnit(ViewControl, area);
				bounds = new RectD(new PointD(areaF.X, areaF.Y), new SizeD(areaF.Width, areaF.Height));
			}

			// ドラッグ中止（マウスポインタ復旧）
			view.Refresh();
			Manager.ViewControl.Cursor = null;

			// 部品挿入
			Manager.UpdateToolParts(this, null);
			// Bounds without positive width and height add nothing, but ResetTool still runs.
			if (bounds.Width > 0 && bounds.Height > 0)
			{
				try
				{
					PartsBase insertParts = CreateParts();
					// A null part is turned into an exception, so it ends in the same warning as a
					// failed creation.
					if (insertParts == null) { throw new InvalidOperationException(); }

					insertParts.Bounds = bounds;

					TextBase parts = (TextBase)insertParts;
					// The dropped bounds are first set on the part and then replaced by what
					// GetEmptyBounds returns; the cast expects CreateParts to build a TextBase.
					insertParts.Bounds = parts.GetEmptyBounds(true, true);

					Manager.AddParts(this, insertParts);
				}
				catch
				{
					MessageBox.Show("メモリが足りないため、テキストの挿入ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			ResetTool();
		}

		/// <summary>
		/// ドラッグを継続するかどうかの判定時の動作
		/// </summary>
		public override void QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			if (dragLeave && e.Action == DragAction.Drop)
			{
				// For a drop outside the view, the area comes from _beginPoint and the last
				// _pathPoint that DragOver saw, since the view gets no DragDrop event.
				RectD dragRect = new RectD(new PointD(((long)_beginPoint.X), ((long)_beginPoint.Y)), new PointD(((long)_pathPoint.X), ((long)_pathPoint.Y)));
				Rectangle area = new Rectangle((int)(dragRect.X), (int)(dragRect.Y), (int)dragRect.Width, (int)dragRect.Height);

				RectangleF areaF = Manager.TransformRectangleToOutputUnit(ViewControl, area);
				RectD bounds = new RectD(new PointD(areaF.X, areaF.Y), new SizeD(areaF.Width, areaF.Height));

				Manager.ViewControl.Cursor = null;

				Manager.UpdateToolParts(this, null);
				if (bounds.Width > 0 && bounds.Height > 0)
				{
					PartsBase insertParts = CreateParts();
					if (insertParts == null) { throw new InvalidOperationException(); }
					// Unlike DragDrop, the bounds are used as dragged without GetEmptyBounds, and
					// exceptions are not caught here.
					insertParts.Bounds = bounds;
					Manager.AddParts(this, insertParts);
				}

				ResetTool();
				dragLeave = false;
			}
			else if (e.Action == DragAction.Cancel)
			{
				// A cancelled drag resets the tool and refreshes the view to erase the dashed
				// rectangle.
				dragLeave = false;
				Cancel();
				Control view = sender as Control;
				view.Refresh();
			}
		}

		/// <summary>
		/// ドラッグ中のカーソル表示の動作
		/// </summary>
		public override void GiveFeedback(object sender, GiveFeedbackEventArgs e)
		{
			// Turning off default cursors keeps the view's own cursor, set in DragEnter, during
			// the drag.
			e.UseDefaultCursors = false;
		}

		/// <summary>
		/// ツールをキャンセルしたときの動作
		/// </summary>
		public override void Cancel()
		{
			ResetTool();
		}

		/// <summary>
		/// ツールをリセットしたときの動作
		/// </summary>
		public override void ResetTool()
		{
			base.ResetTool();
			_toolAction = ToolAction.None;
			// _parts is disposed on every reset, before the manager is told the tool has ended.
			if (_parts != null)
			{
				_parts.Dispose();
				_parts = null;
			}
			Manager.EndTool(this);
		}
		#endregion
	}
}

/*
 * Inserts a figure by dragging on the view. A left press fixes the start point, moves update the
 * end point and reshape the preview, and the release adds a clone of the figure as a new part. For
 * an Arc figure, the release instead opens a second stage, in which another press, drag and
 * release set the arc's start and end points before its clone is added. _toolAction carries the
 * stage between the mouse and key handlers, _startPoint and _endPoint hold the drag in the
 * figure's unit, and _arc holds the arc being pulled. A non-left button or Escape goes through
 * Cancel, while an insert ends through CancelTool, which passes the added part to
 * NotifySelectedPartsChanged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;

namespace EvvoDex.Hosts.Fx20.Tools
{
	/// <summary>
	/// ドラッグによる図形挿入ツールのクラス
	/// </summary>
	public class ImportDrag : ImportFigure
	{
		#region メンバ変数
		/// <summary>
		/// ツールの行動指針
		/// </summary>
		protected enum ToolAction
		{
			/// <summary>
			/// No press yet; a left press starts a drag from here.
			/// </summary>
			None, // なし
			/// <summary>
			/// Between the first left press and its release; moves reshape the preview figure.
			/// </summary>
			Drag, // ドラッグ中
			/// <summary>
			/// An Arc figure of non-empty size has been dragged; the next press, drag and release
			/// set the arc's end points before it is added.
			/// </summary>
			Arc, // 弧作画中
		}
		/// <summary>
		/// ツールの行動指針
		/// </summary>
		protected ToolAction _toolAction;

		/// <summary>
		/// ドラッグ開始位置（開始点）
		/// </summary>
		protected PointD _startPoint;
		/// <summary>
		/// ドラッグ終了位置（終了点）
		/// </summary>
		protected PointD _endPoint;
		/// <summary>
		/// 挿入しようとしている弧部品オブジェクト
		/// </summary>
		protected Arc _arc;
		#endregion

		#region インターフェース
		/// <summary>
		/// 初期化します
		/// </summary>
		public ImportDrag(ToolManager manager)
			: base(manager)
		{
		}
		#endregion

		#region マウス動作
		/// <summary>
		/// マウスボタンが押されたときの動作
		/// </summary>
		public override void MouseDown(object sender, MouseEventArgs e)
		{
			// Any other button abandons whatever stage is in progress, including a pending arc.
			if (e.Button != MouseButtons.Left)
			{
				Cancel();
				return;
			}
			switch (_toolAction)
			{
				case ToolAction.None:
					// Start and end begin equal, so the preview starts at zero size and grows as
					// MouseMove updates _endPoint.
					_startPoint = _endPoint = ConvertToSpecifiedUnit(_figure.Unit, ConvertByMultiply(0.01f, e.Location));

					// Point-based figures get two points, and AdjustShape later overwrites the
					// last one; other figures are sized through Bounds.
					if (_figure is PointBase)
					{
						PointBase point = _figure as PointBase;
						point.Points.Add(_startPoint);
						point.Points.Add(_endPoint);
					}
					else
					{
						_figure.Bounds = new RectD(_startPoint, _endPoint);
					}
					// Shows the figure as the tool's preview before any move arrives.
					Manager.UpdateToolParts(this, _figure);
					_toolAction = ToolAction.Drag;
					break;
				case ToolAction.Arc:
					if (_arc != null)
					{
						PointD point = ConvertToSpecifiedUnit(_arc.Unit, ConvertByMultiply(0.01f, e.Location));
						_arc.StartPoint = point;
						_arc.EndPoint = point;
						break;
					}
					// Without an arc to pull, the press is ignored as it is during a drag.
					goto case ToolAction.Drag;
				case ToolAction.Drag:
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
			switch (_toolAction)
			{
				case ToolAction.Drag:
					// If the left button is no longer held, the move is ignored and the drag waits
					// for MouseUp.
					if (e.Button != MouseButtons.Left)
					{
						goto case ToolAction.None;
					}

					_endPoint = ConvertToSpecifiedUnit(_figure.Unit, ConvertByMultiply(0.01f, e.Location));
					AdjustShape();
					break;
				case ToolAction.Arc:
					// Only a left-button move while an arc is held pulls its end point; the start
					// stays where the second press put it.
					if (_arc != null && e.Button == MouseButtons.Left)
					{
						PointD point = ConvertToSpecifiedUnit(_arc.Unit, ConvertByMultiply(0.01f, e.Location));

						_arc.EndPoint = point;
						break;
					}
					goto case ToolAction.None;
				case ToolAction.None:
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
			if (e.Button != MouseButtons.Left)
			{
				Cancel();
				return;
			}
			switch (_toolAction)
			{
				case ToolAction.Drag:
					// サイズが取得できなかったらキャンセル
					PartsBase parts = null;
					// A zero size, as from a click without movement, leaves parts null, so
					// CancelTool falls back to a plain Cancel.
					if (_figure.Size.IsEmpty == false)
					{
						// 弧形状の場合は引っ張る
						if (_figure is Arc)
						{
							// The arc keeps the bounds from the first drag, and the tool now waits
							// for a second drag instead of adding it.
							_arc = _figure as Arc;
							_toolAction = ToolAction.Arc;
							break;
						}
						// それ以外は直ちに登録
						else
						{
							// The clone, not the preview figure itself, becomes the new part; any
							// exception shows the warning.
							try { parts = _figure.Clone(); Manager.AddParts(this, parts); }
							catch
							{
								MessageBox.Show("メモリが足りないため、図形の挿入ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}
					}
					CancelTool(parts);
					break;
				case ToolAction.Arc:
					if (_arc != null)
					{
						PartsBase arcParts = null;
						try
						{
							arcParts = _arc.Clone();
							Manager.AddParts(this, arcParts);
						}
						catch
						{
							MessageBox.Show("メモリが足りないため、図形の挿入ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						// A null arcParts after a failed clone makes CancelTool run a plain Cancel
						// instead of reporting a part.
						CancelTool(arcParts);
						break;
					}
					goto case ToolAction.None;
				case ToolAction.None:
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
			base.KeyDown(sender, e);
			// Escape cancels in every stage, after the base handler has seen the key.
			if (e.KeyCode == Keys.Escape) { Cancel(); return; }
			switch (_toolAction)
			{
				case ToolAction.Drag:
					switch (e.KeyCode)
					{
						// Pressing Shift while dragging reshapes at once, without waiting for the
						// next mouse move.
						case Keys.ShiftKey:
							AdjustShape();
							break;
					}
					break;
				case ToolAction.None:
				case ToolAction.Arc:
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
			base.KeyUp(sender, e);
			switch (_toolAction)
			{
				case ToolAction.Drag:
					switch (e.KeyCode)
					{
						case Keys.ShiftKey:
							// Releasing Shift reshapes at once, so the square constraint is
							// dropped without a mouse move.
							AdjustShape();
							break;
					}
					break;
				case ToolAction.Arc:
					if (_arc != null)
					{
						switch (e.KeyCode)
						{
							// In the arc stage, Space cycles the arc's shape and releasing Shift
							// flips its direction.
							case Keys.Space: SetNextShape(); break;
							case Keys.ShiftKey: _arc.IsClockwise = !_arc.IsClockwise; break;
						}
						break;
					}
					goto case ToolAction.None;
				case ToolAction.None:
					break;
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// ツールをキャンセルしたときの動作
		/// </summary>
		public override void Cancel()
		{
			// The preview is cleared before ResetTool ends the tool.
			Manager.UpdateToolParts(this, null);
			ResetTool();
		}

		/// <summary>
		/// ツールをリセットしたときの動作
		/// </summary>
		public override void ResetTool()
		{
			base.ResetTool();
			// _arc is disposed here, so it must not be used after any reset.
			if (_arc != null)
			{
				_arc.Dispose();
				_arc = null;
			}
			_toolAction = ToolAction.None;
			Manager.EndTool(this);
			Manager.OnChangeProperty(null);
		}

		/// <summary>
		/// ツールをキャンセルします（追加部品を渡す）
		/// </summary>
		/// <param name="parts">追加した部品</param>
		private void CancelTool(PartsBase parts)
		{
			// A null part means nothing was added, so the ordinary cancel path runs.
			if (parts == null)
			{
				Cancel();
				return;
			}
			// These are the same reset steps as Cancel and ResetTool, except that OnChangeProperty
			// is not called and the added part is passed to NotifySelectedPartsChanged.
			Manager.UpdateToolParts(this, null);
			base.ResetTool();
			if (_arc != null)
			{
				_arc.Dispose();
				_arc = null;
			}
			_toolAction = ToolAction.None;
			Manager.EndTool(this);
			// The null notification with false comes first and the one for the new part with true
			// comes last, so the new part is the last one reported.
			Manager.NotifySelectedPartsChanged(null, false);
			Manager.NotifySelectedPartsChanged(parts, true);
		}
		#endregion

		#region その他動作
		/// <summary>
		/// 図形ごとの方法で修飾キーによって図形の形状を変化させます
		/// </summary>
		protected virtual void AdjustShape()
		{
			if (_figure is PointBase)
			{
				// For point-based figures only the last point changes, taking GetAdjustPoint's
				// result for the start and end pair.
				PointD end = GetAdjustPoint(_startPoint, _endPoint);
				PointBase point = _figure as PointBase;
				point.Points[point.Points.LastIndex] = end;
			}
			else
			{
				RectD bounds = new RectD(_startPoint, _endPoint);

				// This applies only when Shift alone is held, since Shift combined with Control or
				// Alt does not equal Keys.Shift.
				if (Control.ModifierKeys == Keys.Shift)
				{
					// The rectangle is squared to its shorter side.
					bounds.Width = Math.Min(bounds.Width, bounds.Height);
					bounds.Height = bounds.Width;

					// 不要な反転は回避
					if (bounds.X < _startPoint.X) { bounds.X = _startPoint.X - bounds.Width; }
					// With start X 10 and a side of 6, a leftward drag gives X = 4, so the square
					// ends at the start point; the Y check does the same vertically.
					if (bounds.Y < _startPoint.Y) { bounds.Y = _startPoint.Y - bounds.Height; }
				}

				_figure.Bounds = bounds;
			}
		}

		/// <summary>
		/// 弧挿入時使用します、どの部品の形状を使うかを次のプリセット形状にします
		/// </summary>
		protected virtual void SetNextShape()
		{
			if (_arc != null)
			{
				// Enum.GetValues returns the values sorted by numeric value, so Space steps
				// through ArcShape in that order.
				Array array = Enum.GetValues(typeof(ArcShape));
				int length = array.Length;
				for (int i = 0; i < length; i++)
				{
					ArcShape shape = (ArcShape)array.GetValue(i);
					if (shape == _arc.Shape)
					{
						i++;
						// After the last value the index wraps to 0 and the cycle restarts; a
						// shape not found in the list is left unchanged.
						if (i >= length) { i = 0; }
						_arc.Shape = (ArcShape)array.GetValue(i);
						break;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// 図形部品を設定します
		/// </summary>
		public virtual void CreateFigureParts()
		{
			// Delegates to SetFigureParts from the base tool.
			SetFigureParts();
		}
	}
}

/*
 * Turns a freehand drag into a polyline. A left press while the tool is idle adds the first point
 * and shows the figure through the manager. Each left-drag move appends a point that differs from
 * the last one. The left release inserts the figure with InsertFigure. Pressing any other button
 * cancels the tool.
 */
using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;

namespace EvvoDex.Hosts.Fx20.Tools
{
	/// <summary>
	/// フリーハンド線挿入ツールのクラス（ドラッグの軌跡を折れ線にします）
	/// </summary>
	public class ImportFreeLine : ImportPolyLine
	{
		/// <summary>
		/// 初期化します
		/// </summary>
		public ImportFreeLine(ToolManager manager)
			: base(manager)
		{
		}

		/// <summary>
		/// マウスボタンが押されたときの動作
		/// </summary>
		public override void MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				Cancel();
				return;
			}
			if (_toolAction == ToolAction.None)
			{
				// Mouse locations arrive in output units times 100, so they are scaled by 0.01 and
				// then converted to the figure's unit.
				PolyLineParts.Points.Add(ConvertToSpecifiedUnit(_figure.Unit, ConvertByMultiply(0.01f, e.Location)));
				Manager.UpdateToolParts(this, _figure);
				_toolAction = ToolAction.Begin;
			}
		}

		/// <summary>
		/// マウスカーソルが移動したときの動作（軌跡の点を追加）
		/// </summary>
		public override void MouseMove(object sender, MouseEventArgs e)
		{
			if (_toolAction == ToolAction.Begin && e.Button == MouseButtons.Left)
			{
				PointD point = ConvertToSpecifiedUnit(_figure.Unit, ConvertByMultiply(0.01f, e.Location));
				if (point != PolyLineParts.Points[PolyLineParts.Points.LastIndex])
				{
					PolyLineParts.Points.Add(point);
				}
			}
		}

		/// <summary>
		/// マウスボタンが離されたときの動作（点が足りなければキャンセル）
		/// </summary>
		public override void MouseUp(object sender, MouseEventArgs e)
		{
			if (_toolAction != ToolAction.Begin || e.Button != MouseButtons.Left)
			{
				return;
			}
			InsertFigure();
		}
	}
}

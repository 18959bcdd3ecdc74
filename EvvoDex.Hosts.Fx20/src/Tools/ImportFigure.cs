/*
 * Base for tools that insert a figure. CreateFigureParts builds the preview figure from PartsType
 * through CreateParts. GetAdjustPoint snaps a point horizontally or vertically while Shift is
 * held. Cancel clears the manager's tool part before ResetTool disposes the figure.
 */
using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;

namespace EvvoDex.Hosts.Fx20.Tools
{
	/// <summary>
	/// 図形挿入ツールの基底クラス
	/// </summary>
	public abstract class ImportFigure : ToolBase
	{
		/// <summary>
		/// 挿入しようとしている図形部品（プレビュー）
		/// </summary>
		protected Figure _figure;

		/// <summary>
		/// 初期化します
		/// </summary>
		protected ImportFigure(ToolManager manager)
			: base(manager)
		{
		}

		/// <summary>
		/// 図形部品を生成します（ツール開始時にマネージャが呼びます）
		/// </summary>
		public virtual void CreateFigureParts()
		{
			SetFigureParts();
		}

		/// <summary>
		/// 図形部品を設定します
		/// </summary>
		protected virtual void SetFigureParts()
		{
			// The as cast leaves _figure null when PartsType does not produce a Figure.
			_figure = CreateParts() as Figure;
		}

		/// <summary>
		/// シフトキーが押されていれば、基点から水平または垂直の位置に補正します
		/// </summary>
		protected PointD GetAdjustPoint(PointD basePoint, PointD point)
		{
			PointD result = point;
			// The test uses equality, so only Shift alone snaps; Shift together with Ctrl or Alt
			// does not.
			if (Control.ModifierKeys == Keys.Shift)
			{
				RectD rect = new RectD(basePoint, point);
				// The smaller offset is dropped: going from (0,0) to (10,3) gives width 10 and
				// height 3, so Y becomes 0 and the result is (10,0).
				if (rect.Width < rect.Height)
				{
					result.X = basePoint.X;
				}
				else
				{
					result.Y = basePoint.Y;
				}
			}
			return result;
		}

		/// <summary>
		/// ツールをキャンセルしたときの動作
		/// </summary>
		public override void Cancel()
		{
			Manager.UpdateToolParts(this, null);
			ResetTool();
		}

		/// <summary>
		/// ツールをリセットしたときの動作（図形部品を破棄）
		/// </summary>
		public override void ResetTool()
		{
			base.ResetTool();
			if (_figure != null)
			{
				_figure.Dispose();
				_figure = null;
			}
		}
	}
}

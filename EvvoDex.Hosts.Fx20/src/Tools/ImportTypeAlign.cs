/*
 * Places a clone of an existing curved-text part. InitializeTool copies the part passed as sender,
 * sizes it to its default size and sets the move cursor. MouseEnter events then show the copy as
 * the tool's preview and arm placement, MouseMove keeps it positioned at the pointer, and a left
 * press adds a further clone as a new part. _toolAction steps from None to Wait to Begin across
 * successive MouseEnter calls, and _parts, held by the tool, is disposed on every reset. Any other
 * button, Escape, or a press before Begin cancels.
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

namespace EvvoDex.Hosts.Fx20.Tools
{
	/// <summary>
	/// 曲線文字挿入ツールのクラス
	/// </summary>
	public class ImportTypeAlign : ToolBase
	{
		#region 定義
		/// <summary>
		/// ツールの行動指針
		/// </summary>
		protected enum ToolAction
		{
			None = 0, // なし
			/// <summary>
			/// The preview is shown on the first entry, but placement is not yet armed.
			/// </summary>
			Wait, // 待機中
			/// <summary>
			/// Set on a later entry while a part is held; the part follows the pointer and a press
			/// places it.
			/// </summary>
			Begin, // 開始中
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
		protected TypeAlign _parts;

		#endregion

		#region 初期化
		/// <summary>
		/// ツールクラスの新インスタンスを生成します
		/// </summary>
		/// <param name="manager">このツールを保持するツールマネージャオブジェクト</param>
		public ImportTypeAlign(ToolManager manager)
			: base(manager)
		{
		}
		#endregion

		#region 基本動作
		/// <summary>
		/// マウスカーソルがビューコントロールに入ったときの動作
		/// </summary>
		public override void MouseEnter(object sender, EventArgs e)
		{
			switch (_toolAction)
			{
				case ToolAction.None:
					// The first entry shows _parts as the preview and only moves to Wait.
					Manager.UpdateToolParts(this, _parts);
					_toolAction = ToolAction.Wait;
					break;
				case ToolAction.Wait:
					if (_parts != null)
					{
						Manager.UpdateToolParts(this, _parts);
						_toolAction = ToolAction.Begin;
					}
					break;
				case ToolAction.Begin:
					break;
				default:
					throw new NotSupportedException();
			}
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
			switch (_toolAction)
			{
				case ToolAction.None:
					// A press before Begin places nothing and ends the tool.
					Cancel();
					return;
				case ToolAction.Wait:
					Cancel();
					return;
				case ToolAction.Begin:
					TypeAlign parts = null;
					// A second clone is added, so the inserted part is not _parts, which ResetTool
					// disposes.
					try { parts = (TypeAlign)_parts.Clone(); Manager.AddParts(this, parts); }
					catch
					{
						MessageBox.Show("メモリが足りないため、曲線文字の貼り付けができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						// After a failure null is passed on, so no part is reported.
						parts = null;
					}
					Manager.NotifySelectedPartsChanged(parts, false);
					Manager.UpdateToolParts(this, null);
					ResetTool();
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
				case ToolAction.None:
				case ToolAction.Wait:
					break;
				case ToolAction.Begin:
					{
						PointD targetLocation = ConvertToSpecifiedUnit(_parts.Unit, ConvertByMultiply(0.01f, e.Location));
						// The bounds' RadiusX and RadiusY are subtracted from the pointer
						// position: with radii 20 and 10 and the pointer at (100,50), Location
						// becomes (80,40).
						double lenX = _parts.Bounds.RadiusX;
						double lenY = _parts.Bounds.RadiusY;
						_parts.Location = new PointD(targetLocation.X - lenX, targetLocation.Y - lenY);
					}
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
		}

		/// <summary>
		/// キーが押されたときの動作
		/// </summary>
		public override void KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape) { Cancel(); }
		}

		/// <summary>
		/// キーが離されたときの動作
		/// </summary>
		public override void KeyUp(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// ツールをキャンセルしたときの動作
		/// </summary>
		public override void Cancel()
		{
			// Cancel notifies with null before clearing the preview, whereas the press path in
			// Begin notifies with the new part.
			Manager.NotifySelectedPartsChanged(null, false);
			Manager.UpdateToolParts(this, null);
			ResetTool();
		}

		/// <summary>
		/// ツールをリセットしたときの動作
		/// </summary>
		public override void ResetTool()
		{
			base.ResetTool();
			_toolAction = ToolAction.None;
			if (_parts != null)
			{
				_parts.Dispose();
				_parts = null;
			}
			Manager.EndTool(this);
		}
		#endregion

		//-----------------------------------------------------------------
		#region 曲線文字挿入ツールを初期化します
		/// <summary>
		/// 曲線文字挿入ツールを初期化します
		/// </summary>
		/// <param name="sender">イベントの発生元のオブジェクト</param>
		/// <param name="o">使用する曲線文字パーツオブジェクト</param>
		/// <returns>初期化に成功した場合は true</returns>
		public virtual bool InitializeTool(object sender, object o)
		{
			// 使用する曲線文字オブジェクトを保持
			bool bRet = true;
			// A copy is made only when PartsType is TypeAlign; the sender, not o, is cloned, and
			// otherwise _parts stays as it was.
			if (PartsType == typeof(TypeAlign))
			{
				TypeAlign typeAlign = sender as TypeAlign;
				try { _parts = (TypeAlign)typeAlign.Clone(); }
				catch
				{
					MessageBox.Show("メモリが足りないため、曲線文字の貼り付けができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					_parts = null;
				}
				if (_parts != null)
				{
					// The copy is marked non-empty, rebuilt and set to its default size before it
					// is shown.
					_parts.Empty = false;
					_parts.Reconstruct();
					_parts.Size = _parts.DefaultSize;
				}
			}

			// 失敗は破棄
			if (_parts == null)
			{
				// Without a part the tool is cancelled and false is returned, so the cursor is not
				// changed.
				bRet = false;
				Cancel();
				return bRet;
			}

			// ビューコントロールの描画をリフレッシュすると同時にマウスカーソルを設定する
			base.InitializeTool(Cursors.SizeAll);

			return bRet;
		}
		#endregion
	}
}

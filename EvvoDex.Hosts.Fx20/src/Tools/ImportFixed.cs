/*
 * Places an image part on the page by letting it follow the pointer and adding a clone on a left
 * click. InitializeTool must run first: it creates the part, loads its source from the sender cast
 * to a string, and sets the move cursor. MouseEnter then gives the part to the manager and enters
 * Begin. MouseMove keeps the part under the pointer. MouseDown adds a clone, and Cancel and
 * ResetTool dispose the held part and end the tool.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using EvvoDex.Core.Parts;
using EvvoDex.Pstyle.Parts.Images;
using EvvoDex.Core.Common;


namespace EvvoDex.Hosts.Fx20.Tools
{
	/// <summary>
	/// Places an imported image on the page at its original size.
	/// </summary>
	public class ImportFixed : ToolBase
	{
		protected enum ToolAction
		{
			None,
			Begin
		}

		/// <summary>
		/// None comes before the part is shown and Begin while it tracks the pointer; any other
		/// value makes the handlers throw NotSupportedException.
		/// </summary>
		protected ToolAction _toolAction = ToolAction.None;
		protected PartsBase _parts;

		public ImportFixed(ToolManager manager) :
			base(manager)
		{
		}

		#region Event handlers

		public override void MouseEnter(object sender, EventArgs e)
		{
			switch (_toolAction)
			{
				case ToolAction.None:
				{
					Manager.UpdateToolParts(this, _parts);
					_toolAction = ToolAction.Begin;

					ImageBase image;
					image = _parts as ImageBase;
					// A source with zero width or height cannot be placed, so a warning is shown
					// and the tool is cancelled right after entering Begin.
					if (image != null
						&& (image.Source.Width == 0 || image.Source.Height == 0))
					{
						MessageBox.Show(
							"この形式のイメージは読み込めませんでした。",
							Application.ProductName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
						Cancel();
					}
					break;
				}
				default:
				{
					throw new NotSupportedException();
				}
				case ToolAction.Begin:
				{
					break;
				}
			}
		}

		public override void MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				Cancel();
				return;
			}

			switch (_toolAction)
			{
				case ToolAction.Begin:
				{
					PartsBase parts = null;

					try
					{
						// A clone is added so that _parts stays with the tool until ResetTool
						// disposes it; the tool is cancelled whether or not adding fails, so each
						// click places at most one image.
						parts = _parts.Clone();
						Manager.AddParts(this, parts);
					}
					catch
					{
						MessageBox.Show(
							"メモリが足りないため、イメージの挿入ができませんでした。",
							Application.ProductName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
					}
					Cancel();
					break;
				}
				default:
				{
					throw new NotSupportedException();
				}
				case ToolAction.None:
				{
					break;
				}
			}
		}

		public override void MouseMove(object sender, MouseEventArgs e)
		{
			switch (_toolAction)
			{
				case ToolAction.Begin:
				{
					PointD point;
					double x, y;

					// The location is offset by the bounds' RadiusX and RadiusY, e.g. radii 50 and
					// 30 at pointer (200,150) give location (150,120).
					point = ConvertToSpecifiedUnit(_parts.Unit, ConvertByMultiply(0.01F, e.Location));
					x = _parts.Bounds.RadiusX;
					y = _parts.Bounds.RadiusY;
					_parts.Location = new PointD(point.X - x, point.Y - y);

					break;
				}
				default:
				{
					throw new NotSupportedException();
				}
				case ToolAction.None:
				{
					break;
				}
			}
		}

		public override void MouseUp(object sender, MouseEventArgs e)
		{
			switch (_toolAction)
			{
				default:
				{
					throw new NotSupportedException();
				}
				case ToolAction.None:
				case ToolAction.Begin:
				{
					break;
				}
			}
		}

		public override void KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Cancel();
				return;
			}

			switch (_toolAction)
			{
				default:
				{
					throw new NotSupportedException();
				}
				case ToolAction.None:
				case ToolAction.Begin:
				{
					break;
				}
			}
		}

		public override void KeyUp(object sender, KeyEventArgs e)
		{
			switch (_toolAction)
			{
				default:
				{
					throw new NotSupportedException();
				}
				case ToolAction.None:
				case ToolAction.Begin:
				{
					break;
				}
			}
		}

		#endregion

		#region Methods

		public override void Cancel()
		{
			// The manager's tool part is cleared before ResetTool disposes the part.
			Manager.UpdateToolParts(this, null);
			ResetTool();
		}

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

		public virtual bool InitializeTool(object sender, object o)
		{
			bool result = true;

			// Only ImageBase creates a part here; with a null _parts the method returns false and
			// skips the cursor.
			if (PartsType == typeof(ImageBase))
			{
				try
				{
					_parts = CreateParts();
				}
				catch
				{
					return false;
				}
				ImageBase image = _parts as ImageBase;
				if (image != null)
				{
					try
					{
						image.Source = new ImageSource(sender as string);
						if (image.Source.CanUse)
						{
							image.UpdateData();
						}
						else
						{
							_parts.Dispose();
							_parts = null;
						}
					}
					catch
					{
						_parts.Dispose();
						_parts = null;
					}
				}
			}

			if (_parts == null)
			{
				result = false;
			}

			if (result)
			{
				InitializeTool(Cursors.SizeAll);
			}

			return result;
		}

		#endregion
	}
}

/*
 * Draws a push button whose face is filled with a chosen colour, optionally with its text in a
 * contrasting colour. Mouse and focus handlers record a visual state in _btnCtrlState and
 * invalidate the button. OnPaint maps that state to a themed push-button element, or to
 * ControlPaint when visual styles are unavailable. _focus, set by the focus handlers, decides
 * whether mouse-up and mouse-leave return the button to the Defaulted look or to the Normal look.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;

namespace EvvoDex.CustomControl.Fx20
{
	public class ColorButton : Button
	{
		#region Private/Protected Member

		protected bool _isDisplayText = false;
		protected Color _color = Color.Black;
		protected bool _focus = false;

		protected enum ButtonControlState
		{
			Normal = 1,
			Hot = 2,
			Pressed = 3,
			Disabled = 4,
			Defaulted = 5,
		}

		/// <summary>
		/// Starts at zero, which matches no member, so until a focus or mouse event sets it,
		/// OnPaint falls to the default case and draws the Default element.
		/// </summary>
		protected ButtonControlState _btnCtrlState;

		#endregion Private/Protected Member

		#region Public Methods

		/// <summary>
		/// Neither this setter nor IsDisplayText's invalidates the button, so a new value appears
		/// only on the next repaint.
		/// </summary>
		public Color Color
		{
			get
			{
				return this._color;
			}
			set
			{
				this._color = value;
			}
		}

		public bool IsDisplayText
		{
			get
			{
				return this._isDisplayText;
			}
			set
			{
				this._isDisplayText = value;
			}
		}
		#endregion Public Methods

		#region Contructor
		public ColorButton()
		{
			InitializeComponent();
		}
		#endregion Contructor

		#region Event Handling Methods

		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics grfx = pe.Graphics;
			Rectangle rectFrame = this.ClientRectangle;
			Rectangle rectContent = rectFrame;
			// Fallback content area, three pixels in from each edge; when a themed element is
			// drawn it is replaced by the renderer's content rectangle.
			rectContent.Inflate(-3, -3);

			// A disabled button is painted as Disabled whatever the last mouse or focus event
			// recorded.
			if (!this.Enabled)
			{
				_btnCtrlState = ButtonControlState.Disabled;
			}

			if (VisualStyleRenderer.IsSupported)
			{
				VisualStyleElement element = null;
				switch (_btnCtrlState)
				{
					case ButtonControlState.Normal:
						element = VisualStyleElement.Button.PushButton.Normal;
						break;
					case ButtonControlState.Hot:
						element = VisualStyleElement.Button.PushButton.Hot;
						break;
					case ButtonControlState.Pressed:
						element = VisualStyleElement.Button.PushButton.Pressed;
						break;
					case ButtonControlState.Disabled:
						element = VisualStyleElement.Button.PushButton.Disabled;
						break;
					case ButtonControlState.Defaulted:
					default:
						element = VisualStyleElement.Button.PushButton.Default;
						break;
				}

				if (VisualStyleRenderer.IsElementDefined(element))
				{
					VisualStyleRenderer renderer = new VisualStyleRenderer(element);
					// A partially transparent theme lets the parent show through, so the parent's
					// background is painted under the button first.
					if (renderer.IsBackgroundPartiallyTransparent())
					{
						renderer.DrawParentBackground(grfx, rectFrame, this);
					}

					renderer.DrawBackground(grfx, rectFrame);
					rectContent = renderer.GetBackgroundContentRectangle(grfx, rectFrame);
				}
			}
			else
			{
				// Without visual styles only pressed and disabled change the classic look; Hot and
				// Defaulted draw as Normal.
				ButtonState state = ButtonState.Normal;
				if (!this.Enabled)
				{
					state |= ButtonState.Inactive;
				}
				else if (_btnCtrlState == ButtonControlState.Pressed)
				{
					state |= ButtonState.Pushed;
				}
				ControlPaint.DrawButton(grfx, rectFrame, state);
			}

			if (this.Enabled)
			{
				Rectangle rectColor = rectContent;
				// The colour fill sits one pixel inside the content area rather than covering the
				// button's edges.
				rectColor.Inflate(-1, -1);
				SolidBrush brush = new SolidBrush(this._color);
				grfx.FillRectangle(brush, rectColor);
				brush.Dispose();

				if(_isDisplayText)
				{
					// Text uses the inverse colour, but when that is within 3 of the fill on every
					// channel it falls back to black. For example, mid-grey (128,128,128) has the
					// inverse (127,127,127), so its text is drawn in black.
					Color textColor = Color.FromArgb(255 - _color.R, 255 - _color.G, 255 - _color.B);
					byte fuzz = 3;
					if(Math.Abs(textColor.R - _color.R) <= fuzz && Math.Abs(textColor.G - _color.G) <= fuzz && Math.Abs(textColor.B - _color.B) <= fuzz)
					{
						textColor = Color.Black;
					}
					SolidBrush textBrush = new SolidBrush(textColor);
					StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
					format.Trimming = StringTrimming.None;

					grfx.DrawString(this.Text, this.Font, textBrush, rectContent, format);
					format.Dispose();
					textBrush.Dispose();
				}
			}

			// No focus rectangle is drawn in the designer; otherwise it goes over the content
			// area, on top of the fill and text.
			if (!this.DesignMode && this.Focused)
			{
				ControlPaint.DrawFocusRectangle(grfx, rectContent);
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);

			_btnCtrlState = ButtonControlState.Defaulted;
			_focus = true;
			this.Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);

			_btnCtrlState = ButtonControlState.Normal;
			_focus = false;
			this.Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			_btnCtrlState = ButtonControlState.Pressed;
			this.Invalidate();
		}

		/// <summary>
		/// After release the look depends on focus: Defaulted if focused, else Normal.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if (_focus)
			{
				_btnCtrlState = ButtonControlState.Defaulted;
			}
			else
			{
				_btnCtrlState = ButtonControlState.Normal;
			}
			this.Invalidate();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);

			if (this.Enabled)
			{
				_btnCtrlState = ButtonControlState.Hot;
			}
			else
			{
				_btnCtrlState = ButtonControlState.Disabled;
			}
			this.Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			if (!this.Enabled)
			{
				_btnCtrlState = ButtonControlState.Disabled;
			}
			else if (_focus)
			{
				_btnCtrlState = ButtonControlState.Defaulted;
			}
			else
			{
				_btnCtrlState = ButtonControlState.Normal;
			}
			this.Invalidate();
		}
		#endregion Event Handling Methods

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ColorButton
			// 
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code

		private System.ComponentModel.IContainer components;

	}
}

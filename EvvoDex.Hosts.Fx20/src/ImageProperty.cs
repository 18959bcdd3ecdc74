/*
 * A three-tab user control edits an image part: its image effects (transparency, transparent
 * colour, transparency ratio, monotone mode and colour), its stroke, and its block layout.
 * Assigning Parts, after DeskBounds and PartsSize, clones the part's effect into _imageEffect,
 * loads the image-page controls from that copy, and initialises the stroke and block panels. Each
 * control event edits the working copy, and OnImageEffectChanged then assigns a fresh clone of it
 * back to the part. The preview box draws the part's view region inside a centred, aspect-fitted
 * rectangle, and clicking inside that rectangle samples a pixel as the transparent colour. The
 * palette loaded in the constructor is shared by the stroke panel and the monotone colour button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.CustomControl.Fx20;
using EvvoDex.Documents;
using EvvoDex.Pstyle.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Images;
using EvvoDex.Pstyle.Parts.Images;
using EvvoDex.Pstyle.Parts;
using Color = System.Drawing.Color;
using ImageBase = EvvoDex.Pstyle.Parts.Images.ImageBase;
using ConfigSettings = EvvoDex.Pstyle.Common.ConfigSettings;
using SolidBrush = System.Drawing.SolidBrush;

namespace EvvoDex.Hosts.Fx20
{
	/// <summary>
	/// 図形プロパティダイアログ
	/// </summary>
	public class ImageProperty : UserControl
	{
		// 対象となるパーツ
		private ImageBase _parts = null;

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage strokePage;
		private System.Windows.Forms.TabPage imagePage;

		// パレット情報
		private System.Drawing.Color[] _colors = null;
		/// <summary>
		/// Created in the constructor and docked to fill the stroke and block tabs. Every
		/// InitializeProperty call re-initialises both panels from the current part.
		/// </summary>
		private StrokePanel _strokePanel = null;
		private BlockPanel _blockPanel = null;
		private System.Windows.Forms.TabPage blockPage;

		// 画像効果（オブジェクトはここで持っておく仕様）
		private ImageEffect _imageEffect = null;
		/// <summary>
		/// InitializeComponent sets this to one decimal place with a step of 0.1. Its decimal value
		/// is stored in the effect as a double.
		/// </summary>
		private System.Windows.Forms.NumericUpDown transparentRatio;
		private System.Windows.Forms.CheckBox selTransparent;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Shows the preview drawn by imageSample_Paint. Its mouse handlers pick the transparent
		/// colour from the point under the cursor.
		/// </summary>
		private System.Windows.Forms.PictureBox imageSample;
		/// <summary>
		/// Colour swatch painted by sampleColor_Paint from the effect's TransparentColor.
		/// </summary>
		private System.Windows.Forms.PictureBox sampleColor;


		/// <summary>
		/// 使用した画像効果情報を取得
		/// </summary>
		public ImageEffect ImageEffect
		{
			get
			{
				// Returns the control's working copy, not the part's object, and is null until a
				// part has been assigned. Changes made through this reference reach the part only
				// when a later control event pushes a clone.
				return _imageEffect;
			}
		}


		#region プロパティ指定

		/// <summary>
		/// パーツが編集可能かを調べる
		/// </summary>
		public bool IsSupportedParts(PartsBase parts)
		{
			if (parts == null)
			{
				throw new ArgumentNullException();
			}

			// True for ImageBase and for any type derived from it.
			return parts is ImageBase;
		}

		/// <summary>
		/// プロパティデータ取得
		/// </summary>
		public PartsBase Parts
		{
			get
			{
				return _parts;
			}
			set
			{
				// A null part throws ArgumentNullException; a part that is not an ImageBase is
				// ignored and the panel keeps its previous part.
				if (this.IsSupportedParts(value))
				{
					// The as-cast cannot yield null here, because IsSupportedParts has just
					// confirmed the type.
					_parts = value as ImageBase;
					// InitializeProperty reads DeskBounds and PartsSize, so those must be set
					// before Parts.
					InitializeProperty();
				}
			}
		}

		/// <summary>
		/// デスク内寸法。
		/// </summary>
		public RectD DeskBounds = new RectD(0, 0, 100, 100);

		/// <summary>
		/// デザイン設定値
		/// </summary>
		public SizeD PartsSize = new SizeD(ConfigSettings.Parts.MaximumWidth, ConfigSettings.Parts.MaximumHeight);

		#endregion

		public ImageProperty()
		{
			// この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();

			// Must be loaded before the stroke panel, which takes this array.
			_colors = EditControl.GetPaletteInfo();

			// monoColor exists only after InitializeComponent has run, so this subscription must
			// follow that call.
			this.monoColor.ColorChanged += new System.EventHandler(this._monoColor_ColorChanged);

			// 輪郭プロパティページ
			_strokePanel = new StrokePanel(_colors);
			this.strokePage.Controls.Add(_strokePanel);
			_strokePanel.Dock = DockStyle.Fill;
			_strokePanel.BackColor = Color.Transparent;	// タブページの背景色に合わせる）

			// ブロックプロパティーページ
			_blockPanel = new BlockPanel();
			this.blockPage.Controls.Add(_blockPanel);
			_blockPanel.Dock = DockStyle.Fill;
			_blockPanel.BackColor = Color.Transparent;	// タブページの背景色に合わせる）

		}

		/// <summary>
		/// Does nothing until a part is assigned. Calling it again re-clones the part's effect,
		/// which replaces the working copy and reloads every page.
		/// </summary>
		public void InitializeProperty()
		{
			if (_parts != null)
			{
				// 図形ページ
				InitializeImagePage();

				// 輪郭ページ
				_strokePanel.Initialize(_parts.Attributes.Stroke, true);

				// ブロックページ
				_blockPanel.Initialize(_parts, DeskBounds, PartsSize);
			}
		}

		/// <summary>
		/// パレット情報更新
		/// </summary>
		/// <param name="colorArray"></param>
		public void UpdatePaletteInfo(Color[] colorArray)
		{
			// The stroke panel receives the new palette even when the local copy is skipped below.
			_strokePanel.UpdatePaletteInfo(colorArray);

			// _colors is null only if GetPaletteInfo returned null. In that case the image page
			// keeps no palette to update.
			if (_colors == null)
			{
				return;
			}

			// ColorArrayクリア＆セット
			Array.Resize(ref _colors, colorArray.Length);
			// Copies the elements, so later writes to the caller's array do not reach _colors.
			Array.Copy(	colorArray, _colors, colorArray.Length);

			// 実際に図形のモノカラーで使用中の色がパレット変更で違う値になっていた場合調整を行う。
			if (_imageEffect != null && _imageEffect.MonotoneType == MonotoneType.Color)
			{
				// Re-initialising the button with the current MonotoneColor lets it match that
				// colour against the new palette.
				this.monoColor.Initialize(_colors, _imageEffect.MonotoneColor);
			}
		}

		// 図形ページの初期化
		private void InitializeImagePage()
		{
			ImageSource img = _parts.Source;

			// 編集中の図形に対応するオブジェクトをコピーして使用する。
			_imageEffect = _parts.Effect.Clone();

			// 透明ページ初期化
			selTransparent.Checked = _imageEffect.Transparent;
			// NumericUpDown throws if the value is outside Minimum..Maximum, which the designer
			// leaves at the defaults 0 to 100.
			this.transparentRatio.Value = Convert.ToDecimal(_imageEffect.TransparentRatio);
			NumericUpDownEx.UpdateEditText(transparentRatio, 1);
			// Runs after the checkbox is set, since the mask reads the effect and not the control.
			MaskCtrlTransparent();	// 入力ＯＢＪＥＣＴの状態を更新
			// 見本と透過色は読み込んだ効果で描き直す
			imageSample.Invalidate();
			sampleColor.Invalidate();

			// 単色効果ページ初期化
			monotoneNon.Checked			= _imageEffect.MonotoneType == MonotoneType.None;
			// Each assignment raises monotone_CheckedChanged. Only the button turning checked
			// writes a type, and that type equals the one just read, so nothing is pushed to the
			// part.
			monotoneWhiteBlack.Checked	= _imageEffect.MonotoneType == MonotoneType.WhiteBlack;
			monotoneSepia.Checked		= _imageEffect.MonotoneType == MonotoneType.Sepia;
			monotoneColor.Checked		= _imageEffect.MonotoneType == MonotoneType.Color;
			MaskCtrlMonotone();		// 入力ＯＢＪＥＣＴの状態を更新

			// モノカラー指定コントロールの初期化
			this.monoColor.Initialize(_colors, _imageEffect.MonotoneColor);
		}


		/// <summary>
		/// 透明効果のマスク処理制御
		/// </summary>
		private void MaskCtrlTransparent()
		{
			bool bTransparent = _imageEffect.Transparent;

			// All three transparency inputs follow the flag together. The ratio and colour stay in
			// the effect while the inputs are disabled.
			imageSample.Enabled      = bTransparent;
			transparentRatio.Enabled = bTransparent;
			sampleColor.Enabled		 = bTransparent;
		}

		/// <summary>
		/// 単色効果のマスク処理制御
		/// </summary>
		private void MaskCtrlMonotone()
		{
			// Only Color mode uses the palette button. For None, WhiteBlack and Sepia the button
			// is disabled, but MonotoneColor is left as it is.
			bool monoColorEnable = _imageEffect.MonotoneType == MonotoneType.Color;
			monoColor.Enabled = monoColorEnable;
		}

		#region ダイアログイベント処理

		/// <summary>
		/// 透明にする　チェック状態がかわった時
		/// </summary>
		private void selTransparent_CheckedChanged(object sender, EventArgs e)
		{
			// Setting Checked during initialisation also raises this event; comparing with the
			// prior value keeps that from pushing an unchanged effect.
			bool before = _imageEffect.Transparent;
			_imageEffect.Transparent = this.selTransparent.Checked;
			if (before != _imageEffect.Transparent)
			{
				OnImageEffectChanged();
			}
			// Runs even when nothing changed, so the enabled state always matches the flag.
			MaskCtrlTransparent();	// 入力ＯＢＪＥＣＴの状態を更新
		}

		/// <summary>
		/// 透過量
		/// </summary>
		private void numericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			// Setting Value during initialisation also raises this event; comparing with the
			// prior value keeps that from pushing an unchanged effect.
			double before = _imageEffect.TransparentRatio;
			// The comparison is exact; any change of 0.1 or more in the control produces a push.
			_imageEffect.TransparentRatio = Convert.ToDouble(this.transparentRatio.Value);
			if (before != _imageEffect.TransparentRatio)
			{
				OnImageEffectChanged();
			}
		}

		/// <summary>
		/// 単色効果の　なし、白黒、セピア、色指定　チェック状態がかわった時
		/// </summary>
		private void monotone_CheckedChanged(object sender, EventArgs e)
		{
			// In a radio group, both the button being unchecked and the one being checked raise
			// this. Only the checked sender changes the type, so the unchecked one leaves before
			// equal to after.
			MonotoneType before = _imageEffect.MonotoneType;

			if (sender == monotoneNon && monotoneNon.Checked)
			{
				_imageEffect.MonotoneType = MonotoneType.None;
			}
			else if (sender == monotoneWhiteBlack && monotoneWhiteBlack.Checked)
			{
				_imageEffect.MonotoneType = MonotoneType.WhiteBlack;
			}
			else if (sender == monotoneSepia && monotoneSepia.Checked)
			{
				_imageEffect.MonotoneType = MonotoneType.Sepia;
			}
			else if (sender == monotoneColor && monotoneColor.Checked)
			{
				_imageEffect.MonotoneType = MonotoneType.Color;
			}

			if (before != _imageEffect.MonotoneType)
			{
				OnImageEffectChanged();
			}
			MaskCtrlMonotone();		// 入力ＯＢＪＥＣＴの状態を更新
		}

		private void imageSample_MouseEnter(object sender, EventArgs e)
		{

		}

		private void imageSample_MouseLeave(object sender, EventArgs e)
		{

		}

		private void imageSample_MouseMove(object sender, MouseEventArgs e)
		{
			// Stays false when transparency is off, so the cursor then reverts to the default.
			bool flag = false;
			if (_imageEffect.Transparent)
			{
				// The dropper cursor shows only over the drawn image, not over the letterbox
				// margins.
				if (GetSampleDrawRect().Contains(e.Location))
				{
					flag = true;
				}
			}

			if (flag)
			{
				Cursor cursor = null;
				// The cursor is built again from the embedded resource each time this branch runs.
				Assembly ThisAssembly = Assembly.GetExecutingAssembly();
				// The resource name must match the default namespace, folder and file name, or the
				// stream is null.
				Stream s = ThisAssembly.GetManifestResourceStream(@"EvvoDex.Hosts.Fx20.Resources.Spuit.cur");
				cursor = new Cursor(s);
				imageSample.Cursor = cursor;
			}
			else
			{
				imageSample.Cursor = Cursors.Default;
			}
		}

		private void imageSample_MouseDown(object sender, MouseEventArgs e)
		{
			// Picking a colour works only while transparency is on, which matches the enabled
			// state set by MaskCtrlTransparent.
			if (_imageEffect.Transparent)
			{
				Rectangle rect = GetSampleDrawRect();
				// CanUse is checked before Data is read. The click must fall inside the drawn
				// rectangle, not in the margins around it.
				if (rect.Contains(e.Location) && _parts.Source.CanUse)
				{
					// The source bytes are decoded again on every accepted click.
					using (MemoryStream st = new MemoryStream(_parts.Source.Data))
					{
						Bitmap bitmap = new Bitmap(st);
						if (bitmap != null)
						{
							int x, y;

							// 画像位置から現在の画像の座標位置を計算する
							x = (int)(bitmap.Width * ((double)(e.X - rect.X) / rect.Width) + 0.5);
							y = (int)(bitmap.Height * ((double)(e.Y - rect.Y) / rect.Height) + 0.5);

							// 座標がオーバーフローした場合には、修正する。
							if(x < 0) x = 0;
							else if(bitmap.Width - 1 < x) x = bitmap.Width - 1;

							// Rounding can land one past the last pixel. Example: bitmap height
							// 100, rect height 110, offset 109 gives 99.09 + 0.5 = 99.59, so y =
							// 99; with bitmap height 109 the same click gives 108.5 + 0.5 = 109,
							// which is clamped to 108.
							if(y < 0) y = 0;
							else if(bitmap.Height - 1 < y) y = bitmap.Height - 1;

							// GetPixel includes the alpha channel, and all four channels are
							// copied into the core colour type.
							Color col = bitmap.GetPixel(x, y);
							_imageEffect.TransparentColor = EvvoDex.Core.Common.Color.FromArgb(col.A, col.R, col.G, col.B);

							bitmap.Dispose();

							// Refresh repaints the swatch at once, before the clone is assigned to
							// the part.
							sampleColor.Refresh();
							OnImageEffectChanged();
						}
					}
				}
			}
		}

		/// <summary>
		/// サムネイルの描画。透明色が1ドット指定でも使えるように正確な場所に描画する。
		/// </summary>
		private void imageSample_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// The saved state is restored at the end, so nothing drawn here changes the Graphics
			// passed to the next paint handler.
			GraphicsState state = g.Save();

			// 描画場所計算
			Rectangle drawRect = GetSampleDrawRect();

			// When transparency is off or the source is unusable, the preview shows only its
			// border and background.
			if (_imageEffect.Transparent && _parts.Source.CanUse)
			{
				// 一時的に画像ファイルのストリーム   
				using (MemoryStream st = new MemoryStream(_parts.Source.Data))
				{
					// 取り込んだ画像からBitmap情報生成    
					// Pixel/Inchでビットマップのサイズ取得
					using (Image savebitmap = Image.FromStream(st))
					{
						GraphicsUnit gUnit = GraphicsUnit.Pixel;
						// Bounds are taken in pixels; the offset is added so the view rectangle
						// still lines up if the origin is not (0,0).
						RectangleF imageBounds = savebitmap.GetBounds(ref gUnit); // 左上 0,0

						// 図形に設定されている表示開始位置でスタートする。（サイズは同一）
						RectangleF srcrect = new RectangleF(_parts.Source.ViewX, _parts.Source.ViewY, _parts.Source.ViewWidth, _parts.Source.ViewHeight);
						srcrect.Offset(imageBounds.X, imageBounds.Y);

						// Draws the view region scaled to drawRect, the same rectangle the mouse
						// handlers test, so clicks line up with what is shown.
						g.DrawImage(
							savebitmap,		//イメージオブジェクト
							drawRect,			//出力矩形	
							srcrect,		//取り込む矩形	
							gUnit);			//単位(何かを指定する必要はあるらしい)
					}
				}
			}
			g.Restore(state);
		}


		/// <summary>
		/// 透過色指定されている色を描画
		/// </summary>
		private void sampleColor_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			GraphicsState state = g.Save();

			Rectangle rect = sampleColor.ClientRectangle;
			// The swatch is filled only while transparency is on and the source is usable;
			// otherwise only the background shows.
			if (_imageEffect.Transparent && _parts.Source.CanUse)
			{
				Color col = Color.FromArgb(_imageEffect.TransparentColor.A, _imageEffect.TransparentColor.R, _imageEffect.TransparentColor.G, _imageEffect.TransparentColor.B);
				// The brush is disposed right after the fill.
				SolidBrush brush = new SolidBrush(col);
				g.FillRectangle(brush, rect);
				brush.Dispose();
			}
			g.Restore(state);
		}

		private void _monoColor_ColorChanged(object sender, EventArgs e)
		{
			// ColorChanged passes the chosen colour as sender, not the button; the cast depends on
			// that.
			EvvoDex.Core.Common.Color col = (EvvoDex.Core.Common.Color)sender;
			_imageEffect.MonotoneColor = col;
			// Unlike the other handlers, this one pushes without comparing old and new values.
			OnImageEffectChanged();
		}
		#endregion

		/// <summary>
		/// Every edit pushes the whole effect object to the part at once. Any exception from this
		/// assignment is shown as a low-memory warning and not rethrown.
		/// </summary>
		private void OnImageEffectChanged()
		{
			// 編集中の図形に画像効果オブジェクトを設定し
		　　try
			{
				// パーツの保持する画像効果オブジェクトを作り直し
				_parts.Effect = _imageEffect.Clone();
			}
		　　catch
			{
				// The application's product name is used as the message box caption.
				MessageBox.Show("メモリが足りないため、イメージを正しく描画できない可能性があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Fits the source aspect into the preview client area and centres it. Example: client
		/// 220x170 and source 400x200 (aspect 2.0); 1.29 &lt; 2.0, so height becomes 220 / 2 = 110,
		/// offset (0, 30).
		/// </summary>
		private Rectangle GetSampleDrawRect()
		{
			Rectangle clientRect = imageSample.ClientRectangle;
			Rectangle rect = clientRect;
			double aspRect = (double)clientRect.Width / clientRect.Height;
			double aspImg = (double) _parts.Source.Width / _parts.Source.Height;
			bool BoundsFlag = false;
			// A preview wider than the image keeps full height and narrows; otherwise it keeps
			// full width and shortens.
			if (aspRect >= aspImg)
			{
				BoundsFlag = true;
			}

			// Second example: client 220x172 and source 100x200 (aspect 0.5). Since 1.28 >= 0.5,
			// the width becomes 172 * 0.5 + 0.5 = 86.5, giving 86, and the offset is ((220 - 86) /
			// 2, 0) = (67, 0).
			if (BoundsFlag)
				rect.Width  = (int)(rect.Height * aspImg + 0.5);
			else
				rect.Height = (int)(rect.Width / aspImg + 0.5);

			// Integer halving puts any odd leftover pixel on the right or bottom.
			Point drawpos = new Point((clientRect.Width - rect.Width) / 2, (clientRect.Height - rect.Height) / 2);
			rect.Offset(drawpos);

			return rect;
		}

		private void tabControl1_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			string helpkeyword = string.Empty;

			// Indices follow the order the tabs are added: image, stroke, block. Any other index
			// opens the help file with an empty keyword.
			switch (this.tabControl1.SelectedIndex)
			{
				case 0: // 図形ページ
					helpkeyword = "html/hidd_dib_Image.htm";
					break;
				case 1: // 輪郭ページ
					helpkeyword = "html/hidd_Stroke.htm";
					break;
				case 2: // ブロックページ
					helpkeyword = "html/hidd_block.htm";
					break;
				default:
					break;
			}
			// Topic navigation opens the page named by helpkeyword inside the compiled help file.
			Help.ShowHelp(this, "Wideprnp.chm", HelpNavigator.Topic, helpkeyword);
		}

		#region コンポーネント デザイナで生成されたコード
		
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		
		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Child controls, including the stroke and block panels added in the constructor, are
			// disposed by base.Dispose through the Controls collection.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		private PaletteButton monoColor;
		private System.Windows.Forms.RadioButton monotoneColor;
		private System.Windows.Forms.RadioButton monotoneSepia;
		private System.Windows.Forms.RadioButton monotoneWhiteBlack;
		private System.Windows.Forms.RadioButton monotoneNon;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Assigns each tab page its help topic and enables F1 help on the tab control, where
		/// tabControl1_HelpRequested chooses the topic from the selected index.
		/// </summary>
		private System.Windows.Forms.HelpProvider helpProvider1;

		#region コンポーネント デザイナで生成されたコード
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.monoColor = new EvvoDex.CustomControl.Fx20.PaletteButton();
			this.monotoneColor = new System.Windows.Forms.RadioButton();
			this.monotoneSepia = new System.Windows.Forms.RadioButton();
			this.monotoneWhiteBlack = new System.Windows.Forms.RadioButton();
			this.monotoneNon = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.sampleColor = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.imageSample = new System.Windows.Forms.PictureBox();
			this.selTransparent = new System.Windows.Forms.CheckBox();
			this.transparentRatio = new System.Windows.Forms.NumericUpDown();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.imagePage = new System.Windows.Forms.TabPage();
			this.strokePage = new System.Windows.Forms.TabPage();
			this.blockPage = new System.Windows.Forms.TabPage();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupBox4 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
			groupBox4.SuspendLayout();
			groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sampleColor)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imageSample)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transparentRatio)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.imagePage.SuspendLayout();
			this.SuspendLayout();
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(116, 231);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(11, 12);
			label3.TabIndex = 4;
			label3.Text = "%";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(12, 230);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(41, 12);
			label2.TabIndex = 2;
			label2.Text = "透過率";
			// 
			// groupBox4
			// 
			groupBox4.Controls.Add(this.monoColor);
			groupBox4.Controls.Add(this.monotoneColor);
			groupBox4.Controls.Add(this.monotoneSepia);
			groupBox4.Controls.Add(this.monotoneWhiteBlack);
			groupBox4.Controls.Add(this.monotoneNon);
			groupBox4.Location = new System.Drawing.Point(6, 309);
			groupBox4.Name = "groupBox4";
			groupBox4.Size = new System.Drawing.Size(237, 122);
			groupBox4.TabIndex = 3;
			groupBox4.TabStop = false;
			groupBox4.Text = "単色効果";
			// 
			// monoColor
			// 
			this.monoColor.Location = new System.Drawing.Point(91, 85);
			this.monoColor.Name = "monoColor";
			this.monoColor.Size = new System.Drawing.Size(125, 22);
			this.monoColor.TabIndex = 4;
			// 
			// monotoneColor
			// 
			this.monotoneColor.AutoSize = true;
			this.monotoneColor.Location = new System.Drawing.Point(15, 89);
			this.monotoneColor.Name = "monotoneColor";
			this.monotoneColor.Size = new System.Drawing.Size(59, 16);
			this.monotoneColor.TabIndex = 3;
			this.monotoneColor.TabStop = true;
			this.monotoneColor.Text = "色指定";
			this.monotoneColor.UseVisualStyleBackColor = true;
			this.monotoneColor.CheckedChanged += new System.EventHandler(this.monotone_CheckedChanged);
			// 
			// monotoneSepia
			// 
			this.monotoneSepia.AutoSize = true;
			this.monotoneSepia.Location = new System.Drawing.Point(15, 67);
			this.monotoneSepia.Name = "monotoneSepia";
			this.monotoneSepia.Size = new System.Drawing.Size(51, 16);
			this.monotoneSepia.TabIndex = 2;
			this.monotoneSepia.TabStop = true;
			this.monotoneSepia.Text = "セピア";
			this.monotoneSepia.UseVisualStyleBackColor = true;
			this.monotoneSepia.CheckedChanged += new System.EventHandler(this.monotone_CheckedChanged);
			// 
			// monotoneWhiteBlack
			// 
			this.monotoneWhiteBlack.AutoSize = true;
			this.monotoneWhiteBlack.Location = new System.Drawing.Point(15, 45);
			this.monotoneWhiteBlack.Name = "monotoneWhiteBlack";
			this.monotoneWhiteBlack.Size = new System.Drawing.Size(47, 16);
			this.monotoneWhiteBlack.TabIndex = 1;
			this.monotoneWhiteBlack.TabStop = true;
			this.monotoneWhiteBlack.Text = "白黒";
			this.monotoneWhiteBlack.UseVisualStyleBackColor = true;
			this.monotoneWhiteBlack.CheckedChanged += new System.EventHandler(this.monotone_CheckedChanged);
			// 
			// monotoneNon
			// 
			this.monotoneNon.AutoSize = true;
			this.monotoneNon.Location = new System.Drawing.Point(15, 23);
			this.monotoneNon.Name = "monotoneNon";
			this.monotoneNon.Size = new System.Drawing.Size(42, 16);
			this.monotoneNon.TabIndex = 0;
			this.monotoneNon.TabStop = true;
			this.monotoneNon.Text = "なし";
			this.monotoneNon.UseVisualStyleBackColor = true;
			this.monotoneNon.CheckedChanged += new System.EventHandler(this.monotone_CheckedChanged);
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.label1);
			groupBox1.Controls.Add(this.sampleColor);
			groupBox1.Controls.Add(this.panel1);
			groupBox1.Controls.Add(this.selTransparent);
			groupBox1.Controls.Add(this.transparentRatio);
			groupBox1.Controls.Add(label3);
			groupBox1.Controls.Add(label2);
			groupBox1.Location = new System.Drawing.Point(6, 6);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(237, 293);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "透過";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(115, 269);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 8;
			this.label1.Text = "透過色";
			// 
			// sampleColor
			// 
			this.sampleColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.sampleColor.InitialImage = null;
			this.sampleColor.Location = new System.Drawing.Point(162, 221);
			this.sampleColor.Name = "sampleColor";
			this.sampleColor.Size = new System.Drawing.Size(66, 62);
			this.sampleColor.TabIndex = 7;
			this.sampleColor.TabStop = false;
			this.sampleColor.Paint += new System.Windows.Forms.PaintEventHandler(this.sampleColor_Paint);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.imageSample);
			this.panel1.Location = new System.Drawing.Point(8, 42);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(222, 174);
			this.panel1.TabIndex = 6;
			// 
			// imageSample
			// 
			this.imageSample.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.imageSample.InitialImage = null;
			this.imageSample.Location = new System.Drawing.Point(1, 1);
			this.imageSample.Name = "imageSample";
			this.imageSample.Size = new System.Drawing.Size(220, 172);
			this.imageSample.TabIndex = 0;
			this.imageSample.TabStop = false;
			this.imageSample.MouseLeave += new System.EventHandler(this.imageSample_MouseLeave);
			this.imageSample.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageSample_MouseDown);
			this.imageSample.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imageSample_MouseMove);
			this.imageSample.Paint += new System.Windows.Forms.PaintEventHandler(this.imageSample_Paint);
			this.imageSample.MouseEnter += new System.EventHandler(this.imageSample_MouseEnter);
			// 
			// selTransparent
			// 
			this.selTransparent.AutoSize = true;
			this.selTransparent.Location = new System.Drawing.Point(10, 19);
			this.selTransparent.Name = "selTransparent";
			this.selTransparent.Size = new System.Drawing.Size(112, 16);
			this.selTransparent.TabIndex = 5;
			this.selTransparent.Text = "指定色を透過する";
			this.selTransparent.UseVisualStyleBackColor = true;
			this.selTransparent.CheckedChanged += new System.EventHandler(this.selTransparent_CheckedChanged);
			// 
			// transparentRatio
			// 
			this.transparentRatio.DecimalPlaces = 1;
			this.transparentRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.transparentRatio.Location = new System.Drawing.Point(60, 227);
			this.transparentRatio.Name = "transparentRatio";
			this.transparentRatio.Size = new System.Drawing.Size(50, 19);
			this.transparentRatio.TabIndex = 3;
			this.transparentRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.transparentRatio.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.imagePage);
			this.tabControl1.Controls.Add(this.strokePage);
			this.tabControl1.Controls.Add(this.blockPage);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider1.SetHelpNavigator(this.tabControl1, System.Windows.Forms.HelpNavigator.Topic);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.tabControl1.SelectedIndex = 0;
			this.helpProvider1.SetShowHelp(this.tabControl1, true);
			this.tabControl1.Size = new System.Drawing.Size(258, 475);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tabControl1_HelpRequested);
			// 
			// imagePage
			// 
			this.imagePage.Controls.Add(groupBox4);
			this.imagePage.Controls.Add(groupBox1);
			this.helpProvider1.SetHelpKeyword(this.imagePage, "html/hidd_dib_Image.htm");
			this.helpProvider1.SetHelpNavigator(this.imagePage, System.Windows.Forms.HelpNavigator.Topic);
			this.imagePage.Location = new System.Drawing.Point(4, 21);
			this.imagePage.Name = "imagePage";
			this.imagePage.Padding = new System.Windows.Forms.Padding(3);
			this.helpProvider1.SetShowHelp(this.imagePage, true);
			this.imagePage.Size = new System.Drawing.Size(250, 450);
			this.imagePage.TabIndex = 1;
			this.imagePage.Text = "イメージ";
			this.imagePage.UseVisualStyleBackColor = true;
			// 
			// strokePage
			// 
			this.helpProvider1.SetHelpKeyword(this.strokePage, "html/hidd_Stroke.htm");
			this.helpProvider1.SetHelpNavigator(this.strokePage, System.Windows.Forms.HelpNavigator.Topic);
			this.strokePage.Location = new System.Drawing.Point(4, 21);
			this.strokePage.Name = "strokePage";
			this.strokePage.Padding = new System.Windows.Forms.Padding(3);
			this.helpProvider1.SetShowHelp(this.strokePage, true);
			this.strokePage.Size = new System.Drawing.Size(250, 450);
			this.strokePage.TabIndex = 0;
			this.strokePage.Text = "輪郭";
			this.strokePage.UseVisualStyleBackColor = true;
			// 
			// blockPage
			// 
			this.helpProvider1.SetHelpKeyword(this.blockPage, "html/hidd_block.htm");
			this.helpProvider1.SetHelpNavigator(this.blockPage, System.Windows.Forms.HelpNavigator.Topic);
			this.blockPage.Location = new System.Drawing.Point(4, 21);
			this.blockPage.Name = "blockPage";
			this.blockPage.Padding = new System.Windows.Forms.Padding(3);
			this.helpProvider1.SetShowHelp(this.blockPage, true);
			this.blockPage.Size = new System.Drawing.Size(250, 450);
			this.blockPage.TabIndex = 2;
			this.blockPage.Text = "ブロック";
			this.blockPage.UseVisualStyleBackColor = true;
			// 
			// ImageProperty
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.Name = "ImageProperty";
			this.Size = new System.Drawing.Size(258, 475);
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sampleColor)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imageSample)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transparentRatio)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.imagePage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}

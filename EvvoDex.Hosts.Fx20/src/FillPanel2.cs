/*
 * A user control that lets the user choose a fill type with radio buttons and edit a brush of that
 * type in a swappable editor panel. Initialize takes an existing brush, stores it in the per-type
 * field that matches its Type, checks the matching button and hands every per-type brush to its
 * editor. When the user picks a type, type_CheckedChanged shows that type's editor, sets Fill to a
 * clone of that type's brush and raises Changed. The _initializing flag keeps the setup in
 * Initialize from replacing Fill or raising Changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Gapes = EvvoDex.Core.Common;

namespace EvvoDex.Hosts.Fx20
{
	public class FillPanel2 : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.RadioButton typeGradient;
		private System.Windows.Forms.RadioButton typeImage;
		private System.Windows.Forms.RadioButton typeHatch;
		private System.Windows.Forms.RadioButton typeSolid;
		private System.Windows.Forms.RadioButton typeNone;
		private System.Windows.Forms.Panel brushPanel;
		/// <summary> 必要なデザイナ変数です。</summary>
		private System.ComponentModel.IContainer components = null;

		public Gapes.Brush Fill{ get{ return this._fill; } }

		private Gapes.Brush _fill;
		/// <summary>
		/// Each per-type field holds the brush that is cloned into Fill when its type is chosen.
		/// Initialize replaces only the field that matches the incoming brush's type, so the other
		/// fields keep these defaults.
		/// </summary>
		private Gapes.SolidBrush _transparentBrush = Gapes.Brushes.Transparent as Gapes.SolidBrush;
		private Gapes.SolidBrush _solidBrush = Gapes.Brushes.Black as Gapes.SolidBrush;
		private Gapes.HatchBrush _hatchBrush = new EvvoDex.Core.Common.HatchBrush();
		private Gapes.ImageBrush _imageBrush = new EvvoDex.Core.Common.ImageBrush();
		private Gapes.GradientBrush _gradientBrush = new EvvoDex.Core.Common.GradientBrush();
		
		private SolidBrushPanel _solidBrushPanel;
		private HatchBrushPanel _hatchBrushPanel;
		private ImageBrushPanel _imageBrushPanel;
		private GradientBrushPanel _gradientBrushPanel;

		/// <summary>
		/// True only while Initialize runs. Setting Checked there fires CheckedChanged, and this
		/// flag stops those events from overwriting _fill or raising Changed.
		/// </summary>
		private bool _initializing = false;

		public FillPanel2(Color[] colors)
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();
			
			this._solidBrushPanel = new SolidBrushPanel(colors);
			this._hatchBrushPanel = new HatchBrushPanel(colors);
			// The image editor takes no palette, so UpdatePaletteInfo also leaves it out.
			this._imageBrushPanel = new ImageBrushPanel();
			this._gradientBrushPanel = new GradientBrushPanel(colors);
		}


		public void Initialize(Gapes.Brush fill)
		{
			this._initializing = true;
			this._fill = fill;

			// A null fill throws here. A Type that matches no case checks no button but still
			// leaves fill in _fill.
			switch(fill.Type)
			{
				case Gapes.BrushType.Transparent:
					// If fill is not of the cast class, the `as` cast yields null, and that null
					// field is then passed to the editor.
					this._transparentBrush = fill as Gapes.SolidBrush;
					this.typeNone.Checked = true;
					break;
				case Gapes.BrushType.Solid:
					this._solidBrush = fill as Gapes.SolidBrush;
					this.typeSolid.Checked = true;
					break;
				case Gapes.BrushType.Hatch:
					this._hatchBrush = fill as Gapes.HatchBrush;
					this.typeHatch.Checked = true;
					break;
				case Gapes.BrushType.Image:
					this._imageBrush = fill as Gapes.ImageBrush;
					this.typeImage.Checked = true;
					break;
				case Gapes.BrushType.Gradient:
					this._gradientBrush = fill as Gapes.GradientBrush;
					this.typeGradient.Checked = true;
					break;
			}

			// 各種ブラシパネルに設定を渡して初期化させる
			this._solidBrushPanel.Initialize(this._solidBrush);
			this._hatchBrushPanel.Initialize(this._hatchBrush);
			this._imageBrushPanel.Initialize(this._imageBrush);
			this._gradientBrushPanel.Initialize(this._gradientBrush);
			this._initializing = false;
		}

		/// <summary>
		/// パレット情報を更新します
		/// </summary>
		/// <param name="colorArray"></param>
		public void UpdatePaletteInfo(Color[] colorArray)
		{
			this._solidBrushPanel.UpdatePaletteInfo(colorArray);
			this._hatchBrushPanel.UpdatePaletteInfo(colorArray);
			this._gradientBrushPanel.UpdatePaletteInfo(colorArray);
		}

		private void type_CheckedChanged(object sender, System.EventArgs e)
		{
			// The editor is swapped before the _initializing check, so the shown editor follows
			// the checked button during Initialize too.
			this.brushPanel_Changed(sender);

			if(this._initializing) return;

			try
			{
				// CheckedChanged fires for the button being cleared as well as the one being set.
				// The Checked test makes only the newly checked button act.
				if(sender == this.typeNone && this.typeNone.Checked)
				{
					this._fill = this._transparentBrush.Clone();
					this.OnChanged();
				}
				else if(sender == this.typeSolid && this.typeSolid.Checked)
				{
					this._fill = this._solidBrush.Clone();
					this.OnChanged();
				}
				else if(sender == this.typeHatch && this.typeHatch.Checked)
				{
					this._fill = this._hatchBrush.Clone();
					this.OnChanged();
				}
				else if(sender == this.typeImage && this.typeImage.Checked)
				{
					Gapes.ImageBrush brush = null;

					// If cloning fails, a new ImageBrush is used. Its source comes from
					// Transparent.png in the startup folder when that file exists.
					try
					{
						brush = (Gapes.ImageBrush)this._imageBrush.Clone();
					}
					catch
					{
						brush = new EvvoDex.Core.Common.ImageBrush();

						string path = Application.StartupPath;
						path += Path.DirectorySeparatorChar;
						path += "Transparent.png";
			
						if(File.Exists(path))
						{
							brush.Source = new EvvoDex.Core.Common.ImageSource(path);
						}
					}

					// A clone that succeeds but carries no image data gets the same fallback file.
					// If the file is missing, the brush keeps its empty source.
					if(brush.Source.Data == null)
					{
						string path = Application.StartupPath;
						path += Path.DirectorySeparatorChar;
						path += "Transparent.png";
			
						if(File.Exists(path))
						{
							brush.Source = new EvvoDex.Core.Common.ImageSource(path);
						}
					}

					this._fill = brush;
					this.OnChanged();
				}
				else if(sender == this.typeGradient && this.typeGradient.Checked)
				{
					this._fill = this._gradientBrush.Clone();
					this.OnChanged();
				}
			}
			catch
			{
				// Any exception from cloning, or from a Changed handler, ends up here and is
				// reported as a memory shortage.
				MessageBox.Show("メモリが不足のため、正常動作ができません。\nデータを保存後、ワイドぷりんとNEOを終了することをお勧めします。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void brushPanel_Changed(object sender)
		{
			if(sender == this.typeNone)
			{
				// The editor area is cleared whether typeNone is being checked or unchecked. The
				// other branches add their editor only when their button is checked.
				this.brushPanel.Controls.Clear();
			}
			else if(sender == this.typeSolid)
			{
				if(this.typeSolid.Checked)
				{ 
					this.brushPanel.Controls.Clear();
					this.brushPanel.Controls.Add(this._solidBrushPanel);
				}
			}
			else if(sender == this.typeHatch)
			{
				if(this.typeHatch.Checked)
				{
					this.brushPanel.Controls.Clear();
					this.brushPanel.Controls.Add(this._hatchBrushPanel);
				}
			}
			else if(sender == this.typeImage)
			{
				if(this.typeImage.Checked)
				{
					this.brushPanel.Controls.Clear();
					this.brushPanel.Controls.Add(this._imageBrushPanel);
				}
			}
			else if(sender == this.typeGradient && this.typeGradient.Checked)
			{
				this.brushPanel.Controls.Clear();
				this.brushPanel.Controls.Add(this._gradientBrushPanel);
			}
		}

		public event EventHandler Changed;
		/// <summary>
		/// In this file, Changed is raised only from type_CheckedChanged, after _fill has been
		/// replaced.
		/// </summary>
		protected void OnChanged()
		{
			if(this.Changed != null){ this.Changed(this, EventArgs.Empty); }
		}

		/// <summary> 使用されているリソースに後処理を実行します。 </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。
		/// </summary> 
		private void InitializeComponent()
		{
			this.typeGradient = new System.Windows.Forms.RadioButton();
			this.typeImage = new System.Windows.Forms.RadioButton();
			this.typeHatch = new System.Windows.Forms.RadioButton();
			this.typeSolid = new System.Windows.Forms.RadioButton();
			this.typeNone = new System.Windows.Forms.RadioButton();
			this.brushPanel = new System.Windows.Forms.Panel();
			System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
			groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.typeGradient);
			groupBox1.Controls.Add(this.typeImage);
			groupBox1.Controls.Add(this.typeHatch);
			groupBox1.Controls.Add(this.typeSolid);
			groupBox1.Controls.Add(this.typeNone);
			groupBox1.Location = new System.Drawing.Point(3, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(237, 46);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "塗りの種類";
			// 
			// typeGradient
			// 
			this.typeGradient.AutoSize = true;
			this.typeGradient.Enabled = false;
			this.typeGradient.Location = new System.Drawing.Point(143, 29);
			this.typeGradient.Name = "typeGradient";
			this.typeGradient.Size = new System.Drawing.Size(85, 16);
			this.typeGradient.TabIndex = 4;
			this.typeGradient.TabStop = true;
			this.typeGradient.Text = "グラデーション";
			this.typeGradient.UseVisualStyleBackColor = true;
			this.typeGradient.Visible = false;
			this.typeGradient.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// typeImage
			// 
			this.typeImage.AutoSize = true;
			this.typeImage.Enabled = false;
			this.typeImage.Location = new System.Drawing.Point(64, 29);
			this.typeImage.Name = "typeImage";
			this.typeImage.Size = new System.Drawing.Size(60, 16);
			this.typeImage.TabIndex = 3;
			this.typeImage.TabStop = true;
			this.typeImage.Text = "イメージ";
			this.typeImage.UseVisualStyleBackColor = true;
			this.typeImage.Visible = false;
			this.typeImage.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// typeHatch
			// 
			this.typeHatch.AutoSize = true;
			this.typeHatch.Location = new System.Drawing.Point(175, 20);
			this.typeHatch.Name = "typeHatch";
			this.typeHatch.Size = new System.Drawing.Size(49, 16);
			this.typeHatch.TabIndex = 2;
			this.typeHatch.TabStop = true;
			this.typeHatch.Text = "ハッチ";
			this.typeHatch.UseVisualStyleBackColor = true;
			this.typeHatch.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// typeSolid
			// 
			this.typeSolid.AutoSize = true;
			this.typeSolid.Location = new System.Drawing.Point(90, 20);
			this.typeSolid.Name = "typeSolid";
			this.typeSolid.Size = new System.Drawing.Size(47, 16);
			this.typeSolid.TabIndex = 1;
			this.typeSolid.TabStop = true;
			this.typeSolid.Text = "単色";
			this.typeSolid.UseVisualStyleBackColor = true;
			this.typeSolid.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// typeNone
			// 
			this.typeNone.AutoSize = true;
			this.typeNone.Location = new System.Drawing.Point(11, 20);
			this.typeNone.Name = "typeNone";
			this.typeNone.Size = new System.Drawing.Size(47, 16);
			this.typeNone.TabIndex = 0;
			this.typeNone.TabStop = true;
			this.typeNone.Text = "透明";
			this.typeNone.UseVisualStyleBackColor = true;
			this.typeNone.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
			// 
			// brushPanel
			// 
			this.brushPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.brushPanel.Location = new System.Drawing.Point(0, 55);
			this.brushPanel.Name = "brushPanel";
			this.brushPanel.Size = new System.Drawing.Size(245, 379);
			this.brushPanel.TabIndex = 1;
			// 
			// FillPanel2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.brushPanel);
			this.Controls.Add(groupBox1);
			this.Name = "FillPanel2";
			this.Size = new System.Drawing.Size(245, 450);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing;
using Application = System.Windows.Forms.Application;
using Color = System.Drawing.Color;
using SystemFont = System.Drawing.SystemFonts;

namespace EvvoDex.Hosts.Fx20
{
	partial class GradientBrushPanel
	{
		private enum ColumnNo : int
		{
			CheckBox = 0,
			ColorValue,
			Offset,
			AlphaChannel,
			Red,
			Green,
			Blue,
			ColorButton,
		}

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.RadioButton styleCircle;
		private System.Windows.Forms.RadioButton styleLine;
		private System.Windows.Forms.TrackBar angle;
		private System.Windows.Forms.TrackBar offsetY;
		private System.Windows.Forms.TrackBar offsetX;
		private System.Windows.Forms.RadioButton styleCone;
		private System.Windows.Forms.RadioButton styleRectangle;
		private System.Windows.Forms.Button colorSetting;
		private DataGridView dataGridView1;
		private DataGridViewCheckBoxColumn dataColumn1;
		private DataGridViewTextBoxColumn dataColumn2;
		private DataGridViewTextBoxColumn dataColumn3;
		private DataGridViewTextBoxColumn A4;
		private DataGridViewTextBoxColumn R5;
		private DataGridViewTextBoxColumn G6;
		private DataGridViewTextBoxColumn B7;
		private DataGridViewButtonColumn dataColumn8;

		private bool _initializing;
		private GradientBrush _brush = null;
		private Color[] _colors = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		
		private void InitializeComponent()
		{
			System.Windows.Forms.GroupBox groupBox2;
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.GroupBox groupBox1;
			System.Windows.Forms.GroupBox groupBox4;
			System.Windows.Forms.Label label5;
			System.Windows.Forms.Label label4;
			System.Windows.Forms.Label label3;
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.dataColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.dataColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.A4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.R5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.G6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.B7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataColumn8 = new System.Windows.Forms.DataGridViewButtonColumn();
			this.colorSetting = new System.Windows.Forms.Button();
			this.styleCone = new System.Windows.Forms.RadioButton();
			this.styleRectangle = new System.Windows.Forms.RadioButton();
			this.styleCircle = new System.Windows.Forms.RadioButton();
			this.styleLine = new System.Windows.Forms.RadioButton();
			this.angle = new System.Windows.Forms.TrackBar();
			this.offsetY = new System.Windows.Forms.TrackBar();
			this.offsetX = new System.Windows.Forms.TrackBar();
			groupBox2 = new System.Windows.Forms.GroupBox();
			groupBox1 = new System.Windows.Forms.GroupBox();
			groupBox4 = new System.Windows.Forms.GroupBox();
			label5 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			groupBox1.SuspendLayout();
			groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.angle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetX)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(this.dataGridView1);
			groupBox2.Controls.Add(this.colorSetting);
			groupBox2.Location = new System.Drawing.Point(3, 47);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(237, 235);
			groupBox2.TabIndex = 1;
			groupBox2.TabStop = false;
			groupBox2.Text = "色";
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.A4,
            this.R5,
            this.G6,
            this.B7,
            this.dataColumn8});
			this.dataGridView1.Location = new System.Drawing.Point(7, 18);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridView1.RowTemplate.Height = 21;
			this.dataGridView1.Size = new System.Drawing.Size(224, 173);
			this.dataGridView1.TabIndex = 0;
			this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
			this.dataGridView1.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
			this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
			// 
			// dataColumn1
			// 
			this.dataColumn1.HeaderText = "";
			this.dataColumn1.Name = "dataColumn1";
			this.dataColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataColumn1.Width = 20;
			// 
			// dataColumn2
			// 
			this.dataColumn2.HeaderText = "色";
			this.dataColumn2.Name = "dataColumn2";
			this.dataColumn2.ReadOnly = true;
			this.dataColumn2.Width = 80;
			// 
			// dataColumn3
			// 
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle2.Format = "N1";
			dataGridViewCellStyle2.NullValue = "0";
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataColumn3.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataColumn3.HeaderText = "位置";
			this.dataColumn3.Name = "dataColumn3";
			this.dataColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataColumn3.Width = 40;
			// 
			// A4
			// 
			this.A4.HeaderText = "A";
			this.A4.Name = "A4";
			this.A4.Visible = false;
			this.A4.Width = 40;
			// 
			// R5
			// 
			this.R5.HeaderText = "R";
			this.R5.Name = "R5";
			this.R5.Visible = false;
			this.R5.Width = 40;
			// 
			// G6
			// 
			this.G6.HeaderText = "G";
			this.G6.Name = "G6";
			this.G6.Visible = false;
			// 
			// B7
			// 
			this.B7.HeaderText = "B";
			this.B7.Name = "B7";
			this.B7.Visible = false;
			this.B7.Width = 40;
			// 
			// dataColumn8
			// 
			this.dataColumn8.HeaderText = "";
			this.dataColumn8.Name = "dataColumn8";
			this.dataColumn8.Text = "色";
			this.dataColumn8.Width = 20;
			// 
			// colorSetting
			// 
			this.colorSetting.Location = new System.Drawing.Point(6, 202);
			this.colorSetting.Name = "colorSetting";
			this.colorSetting.Size = new System.Drawing.Size(225, 21);
			this.colorSetting.TabIndex = 1;
			this.colorSetting.Text = "設定";
			this.colorSetting.UseVisualStyleBackColor = true;
			this.colorSetting.Click += new System.EventHandler(this.colorSetting_Click);
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.styleCone);
			groupBox1.Controls.Add(this.styleRectangle);
			groupBox1.Controls.Add(this.styleCircle);
			groupBox1.Controls.Add(this.styleLine);
			groupBox1.Location = new System.Drawing.Point(3, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(237, 39);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "種類";
			// 
			// styleCone
			// 
			this.styleCone.AutoSize = true;
			this.styleCone.Location = new System.Drawing.Point(169, 18);
			this.styleCone.Name = "styleCone";
			this.styleCone.Size = new System.Drawing.Size(59, 16);
			this.styleCone.TabIndex = 1;
			this.styleCone.TabStop = true;
			this.styleCone.Text = "円錐形";
			this.styleCone.UseVisualStyleBackColor = true;
			this.styleCone.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// styleRectangle
			// 
			this.styleRectangle.AutoSize = true;
			this.styleRectangle.Location = new System.Drawing.Point(115, 18);
			this.styleRectangle.Name = "styleRectangle";
			this.styleRectangle.Size = new System.Drawing.Size(47, 16);
			this.styleRectangle.TabIndex = 1;
			this.styleRectangle.TabStop = true;
			this.styleRectangle.Text = "矩形";
			this.styleRectangle.UseVisualStyleBackColor = true;
			this.styleRectangle.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// styleCircle
			// 
			this.styleCircle.AutoSize = true;
			this.styleCircle.Location = new System.Drawing.Point(61, 18);
			this.styleCircle.Name = "styleCircle";
			this.styleCircle.Size = new System.Drawing.Size(47, 16);
			this.styleCircle.TabIndex = 1;
			this.styleCircle.TabStop = true;
			this.styleCircle.Text = "円形";
			this.styleCircle.UseVisualStyleBackColor = true;
			this.styleCircle.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// styleLine
			// 
			this.styleLine.AutoSize = true;
			this.styleLine.Location = new System.Drawing.Point(7, 18);
			this.styleLine.Name = "styleLine";
			this.styleLine.Size = new System.Drawing.Size(47, 16);
			this.styleLine.TabIndex = 0;
			this.styleLine.TabStop = true;
			this.styleLine.Text = "線形";
			this.styleLine.UseVisualStyleBackColor = true;
			this.styleLine.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// groupBox4
			// 
			groupBox4.Controls.Add(this.angle);
			groupBox4.Controls.Add(label5);
			groupBox4.Controls.Add(this.offsetY);
			groupBox4.Controls.Add(label4);
			groupBox4.Controls.Add(this.offsetX);
			groupBox4.Controls.Add(label3);
			groupBox4.Location = new System.Drawing.Point(3, 298);
			groupBox4.Name = "groupBox4";
			groupBox4.Size = new System.Drawing.Size(237, 128);
			groupBox4.TabIndex = 2;
			groupBox4.TabStop = false;
			groupBox4.Text = "移動・回転";
			// 
			// angle
			// 
			this.angle.AutoSize = false;
			this.angle.Cursor = System.Windows.Forms.Cursors.Default;
			this.angle.LargeChange = 15;
			this.angle.Location = new System.Drawing.Point(65, 88);
			this.angle.Maximum = 359;
			this.angle.Name = "angle";
			this.angle.Size = new System.Drawing.Size(160, 35);
			this.angle.TabIndex = 5;
			this.angle.TickFrequency = 45;
			this.angle.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.angle.ValueChanged += new System.EventHandler(this.gradient_ValueChanged);
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(6, 100);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(53, 12);
			label5.TabIndex = 4;
			label5.Text = "回転角度";
			// 
			// offsetY
			// 
			this.offsetY.AutoSize = false;
			this.offsetY.Cursor = System.Windows.Forms.Cursors.Default;
			this.offsetY.LargeChange = 10;
			this.offsetY.Location = new System.Drawing.Point(65, 53);
			this.offsetY.Maximum = 100;
			this.offsetY.Name = "offsetY";
			this.offsetY.Size = new System.Drawing.Size(160, 35);
			this.offsetY.TabIndex = 3;
			this.offsetY.TickFrequency = 10;
			this.offsetY.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.offsetY.ValueChanged += new System.EventHandler(this.gradient_ValueChanged);
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(6, 65);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(53, 12);
			label4.TabIndex = 2;
			label4.Text = "垂直移動";
			// 
			// offsetX
			// 
			this.offsetX.AutoSize = false;
			this.offsetX.Cursor = System.Windows.Forms.Cursors.Default;
			this.offsetX.LargeChange = 10;
			this.offsetX.Location = new System.Drawing.Point(65, 18);
			this.offsetX.Maximum = 100;
			this.offsetX.Name = "offsetX";
			this.offsetX.Size = new System.Drawing.Size(160, 35);
			this.offsetX.TabIndex = 1;
			this.offsetX.TickFrequency = 10;
			this.offsetX.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.offsetX.ValueChanged += new System.EventHandler(this.gradient_ValueChanged);
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(6, 30);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(53, 12);
			label3.TabIndex = 0;
			label3.Text = "水平移動";
			// 
			// GradientBrushPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(groupBox4);
			this.Controls.Add(groupBox2);
			this.Controls.Add(groupBox1);
			this.Name = "GradientBrushPanel";
			this.Size = new System.Drawing.Size(245, 448);
			groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.angle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetX)).EndInit();
			this.ResumeLayout(false);

		}

		public GradientBrushPanel(Color[] colors)
		{
			InitializeComponent();

			_colors = colors;
		}

		public void Initialize(GradientBrush brush)
		{
			_initializing = true;

			_brush = brush;
			GradientBrushStyle style = _brush.Style;
			this.styleLine.Checked = (style == GradientBrushStyle.Line);
			this.styleCircle.Checked = (style == GradientBrushStyle.Circle);
			this.styleRectangle.Checked = (style == GradientBrushStyle.Rectangle);
			this.styleCone.Checked = (style == GradientBrushStyle.Cone);

			this.dataGridView1.Rows.Clear();
			foreach (GradientColor gradientColor in _brush.Colors)
			{
				string value;
				string alpha, red, green, blue, offset;
				int columnCount, rowCount;
				Color showCol;
				int i;
				

				value = string.Format("{0:x2}", gradientColor.Color.A) +
						string.Format("{0:x2}", gradientColor.Color.R) +
						string.Format("{0:x2}", gradientColor.Color.G) +
						string.Format("{0:x2}", gradientColor.Color.B);

				alpha = Convert.ToString(gradientColor.Color.A);
				red = Convert.ToString(gradientColor.Color.R);
				green = Convert.ToString(gradientColor.Color.G);
				blue = Convert.ToString(gradientColor.Color.B);
				double offsetN = gradientColor.Offset;
				offset = offsetN.ToString();

				this.dataGridView1.Rows.Add(true, string.Empty, offset, alpha, red, green, blue);

				columnCount = this.dataGridView1.ColumnCount;
				rowCount = this.dataGridView1.NewRowIndex;
				if (rowCount > 0)
				{
					rowCount--;
				}

				showCol = Color.FromArgb(gradientColor.Color.A, gradientColor.Color.R, gradientColor.Color.G, gradientColor.Color.B);

				for (i = 0; i < columnCount; i++)
				{
					this.dataGridView1[i, rowCount].Style.BackColor = showCol;
					this.dataGridView1[i, rowCount].Style.SelectionBackColor = showCol;
					if (value.Equals("ff000000"))
					{
						this.dataGridView1[i, rowCount].Style.ForeColor = System.Drawing.Color.White;
						this.dataGridView1[i, rowCount].Style.SelectionForeColor = System.Drawing.Color.White;
					}
					else
					{
						this.dataGridView1[i, rowCount].Style.ForeColor = System.Drawing.Color.Black;
						this.dataGridView1[i, rowCount].Style.SelectionForeColor = System.Drawing.Color.Black;
					}
				}
			}

			this.offsetX.Value = Convert.ToInt32(_brush.OffsetX);
			this.offsetY.Value = Convert.ToInt32(_brush.OffsetY);
			this.angle.Value = Convert.ToInt32(_brush.Angle);

			_initializing = false;
		}

		public void UpdatePaletteInfo(Color[] colorArray)
		{
			if (_colors == null)
			{
				return;
			}

			Array.Resize(ref _colors, colorArray.Length);
			Array.Copy(colorArray, _colors, colorArray.Length);

			if (_brush != null)
			{
				this.Initialize(_brush);
			}
		}

		private void style_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			if (sender == this.styleLine)
			{
				if (this.styleLine.Checked)
					_brush.Style = GradientBrushStyle.Line;
			}
			else if (sender == this.styleCircle)
			{
				if (this.styleCircle.Checked)
					_brush.Style = GradientBrushStyle.Circle;
			}
			else if (sender == this.styleRectangle)
			{
				if (this.styleRectangle.Checked)
					_brush.Style = GradientBrushStyle.Rectangle;
			}
			else if (sender == this.styleCone)
			{
				if (this.styleCone.Checked)
					_brush.Style = GradientBrushStyle.Cone;
			}
		}

		private void colorSetting_Click(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			CollectionBase<GradientColor> colorList = new CollectionBase<GradientColor>();

			foreach (DataGridViewRow row in this.dataGridView1.Rows)
			{
				if (!row.IsNewRow && Convert.ToBoolean(row.Cells[(int)ColumnNo.CheckBox].Value))
				{
					string alphaV = null;
					string redV = null;
					string greenV = null;
					string blueV = null;

					if (row.Cells[(int)ColumnNo.AlphaChannel].Value != null)
					{
						alphaV = row.Cells[(int)ColumnNo.AlphaChannel].Value.ToString();
					}
					if (row.Cells[(int)ColumnNo.Red].Value != null)
					{
						redV = row.Cells[(int)ColumnNo.Red].Value.ToString();
					}
					if (row.Cells[(int)ColumnNo.Green].Value != null)
					{
						greenV = row.Cells[(int)ColumnNo.Green].Value.ToString();
					}
					if (row.Cells[(int)ColumnNo.Blue].Value != null)
					{
						blueV = row.Cells[(int)ColumnNo.Blue].Value.ToString();
					}

					if (alphaV != null && redV != null && greenV != null && blueV != null)
					{
						int a = Convert.ToInt32(alphaV);
						int r = Convert.ToInt32(redV);
						int g = Convert.ToInt32(greenV);
						int b = Convert.ToInt32(blueV);

						double offset = 0;

						if (row.Cells[(int)ColumnNo.Offset].Value != null)
						{
							if (!double.TryParse(Convert.ToString(row.Cells[(int)ColumnNo.Offset].Value), out offset))
							{
								MessageBox.Show("位置には数値を入力してください。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return;
							}
							if (offset < 0)
							{
								offset = 0;
							}
							if (offset > 100)
							{
								offset = 100;
							}
						}
						colorList.Add(new GradientColor(EvvoDex.Core.Common.Color.FromArgb(a, r, g, b), offset));
					}
				}
			}
			if (colorList.Count < 2)
			{
				MessageBox.Show("グラデーションの色は２色以上必要です。色を追加してください。", Application.ProductName,  MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			bool minFlag = false, maxFlag = false;
			double lowest = 100, highest = 0;
			int index = 0, minIndex = 0, maxIndex = 0;
			bool offsetFlag = true;
			double firstOffset = colorList[0].Offset;
			foreach (GradientColor color in colorList)
			{
				if (color.Offset != firstOffset)
				{
					offsetFlag = false;
					break;
				}
			}
			if (offsetFlag)
			{
				minIndex = 0;
				maxIndex = colorList.Count - 1;
			}
			else
			{
				foreach (GradientColor color in colorList)
				{
					if (color.Offset == ConfigSettings.GradientColor.MinimumOffset)
					{
						minFlag = true;
					}
					if (color.Offset == ConfigSettings.GradientColor.MaximumOffset)
					{
						maxFlag = true;
					}

					if (color.Offset < lowest)
					{
						lowest = color.Offset;
						minIndex = index;
					}
					if (color.Offset > highest)
					{
						highest = color.Offset;
						maxIndex = index;
					}
					index++;
				}
			}
			if (!minFlag || !maxFlag)
			{
				CollectionBase<GradientColor> newColorList = new CollectionBase<GradientColor>();

				index = 0;
				for (; index < colorList.Count; index++)
				{
					GradientColor color = colorList[index];

					if (!minFlag && (index == minIndex))
					{
						color.Offset = ConfigSettings.GradientColor.MinimumOffset;
					}
					if (!maxFlag && (index == maxIndex))
					{
						color.Offset = ConfigSettings.GradientColor.MaximumOffset;
					}

					newColorList.Add(new GradientColor(color.Color, color.Offset));
				}

				_brush.Colors = newColorList.ToArray();

				return;
			}
			_brush.Colors = colorList.ToArray();
		}

		private void gradient_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			if (sender == this.offsetX)
			{
				_brush.OffsetX = this.offsetX.Value;
			}
			else if (sender == this.offsetY)
			{
				_brush.OffsetY = this.offsetY.Value;
			}
			else if (sender == this.angle)
			{
				_brush.Angle = this.angle.Value;
			}
		}

		private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (this.dataGridView1.CurrentCellAddress.X == (int)ColumnNo.CheckBox && dataGridView1.IsCurrentCellDirty)
			{
				this.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			int columnIndex = e.ColumnIndex;
			int rowIndex = e.RowIndex;


			DataGridView dataGridView = (DataGridView)sender;

			if (dataGridView.Columns[columnIndex].Name == "dataColumn8")
			{
				ColorDialog dialog = new ColorDialog();
				dialog.Colors = EditControl.GetPaletteInfo();
				dialog.DefaultColors = EditControl.GetDefaultPaletteInfo();

				if (dataGridView.Rows[rowIndex].IsNewRow)
				{
					// 新規追加の場合にはデフォルトカラーの無視
					this.dataGridView1.Rows.Add(false);
					dialog.SelectColor = Color.FromArgb(255, 255, 255, 255);
				}
				else
				{
					string alpha = null;
					string red = null, green = null, blue = null;

					if (this.dataGridView1[(int)ColumnNo.AlphaChannel, rowIndex].Value != null)
					{
						alpha = this.dataGridView1[(int)ColumnNo.AlphaChannel, rowIndex].Value.ToString();
					}
					if (this.dataGridView1[(int)ColumnNo.Red, rowIndex].Value != null)
					{
						red = this.dataGridView1[(int)ColumnNo.Red, rowIndex].Value.ToString();
					}
					if (this.dataGridView1[(int)ColumnNo.Green, rowIndex].Value != null)
					{
						green = this.dataGridView1[(int)ColumnNo.Green, rowIndex].Value.ToString();
					}
					if (this.dataGridView1[(int)ColumnNo.Blue, rowIndex].Value != null)
					{
						blue = this.dataGridView1[(int)ColumnNo.Blue, rowIndex].Value.ToString();
					}

					if (alpha != null && red != null && green != null && blue != null)
					{
						int a = Convert.ToInt32(alpha);
						int r = Convert.ToInt32(red);
						int g = Convert.ToInt32(green);
						int b = Convert.ToInt32(blue);
						dialog.SelectColor = Color.FromArgb(a, r, g, b);
					}
					else
					{
						dialog.SelectColor = Color.FromArgb(255, 255, 255, 255);
					}
				}

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					string value = string.Format("{0:x2}", dialog.SelectColor.A) +
					string.Format("{0:x2}", dialog.SelectColor.R) +
					string.Format("{0:x2}", dialog.SelectColor.G) +
					string.Format("{0:x2}", dialog.SelectColor.B);

					dataGridView[(int)ColumnNo.ColorValue,rowIndex].Value = string.Empty;

					int columnCount = this.dataGridView1.ColumnCount;

					for (int i = 0; i < columnCount; i++)
					{
						this.dataGridView1[i, rowIndex].Style.BackColor = dialog.SelectColor;
						this.dataGridView1[i, rowIndex].Style.SelectionBackColor = dialog.SelectColor;
						if (value.Equals("ff000000"))
						{
							this.dataGridView1[i, rowIndex].Style.ForeColor = System.Drawing.Color.White;
							this.dataGridView1[i, rowIndex].Style.SelectionForeColor = System.Drawing.Color.White;
						}
						else
						{
							this.dataGridView1[i, rowIndex].Style.ForeColor = System.Drawing.Color.Black;
							this.dataGridView1[i, rowIndex].Style.SelectionForeColor = System.Drawing.Color.Black;
						}
					}

					this.dataGridView1[(int)ColumnNo.AlphaChannel, rowIndex].Value = Convert.ToString(dialog.SelectColor.A);
					this.dataGridView1[(int)ColumnNo.Red, rowIndex].Value = Convert.ToString(dialog.SelectColor.R);
					this.dataGridView1[(int)ColumnNo.Green, rowIndex].Value = Convert.ToString(dialog.SelectColor.G);
					this.dataGridView1[(int)ColumnNo.Blue, rowIndex].Value = Convert.ToString(dialog.SelectColor.B);
				}
			}
		}
	}
}

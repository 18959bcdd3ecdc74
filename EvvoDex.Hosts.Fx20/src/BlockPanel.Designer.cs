namespace EvvoDex.Hosts.Fx20
{
    partial class BlockPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.locationY = new System.Windows.Forms.NumericUpDown();
            this.unitLocationY = new System.Windows.Forms.Label();
            this.unitLocationX = new System.Windows.Forms.Label();
            this.locationX = new System.Windows.Forms.NumericUpDown();
            this.sizeHeight = new System.Windows.Forms.NumericUpDown();
            this.unitSizeHeight = new System.Windows.Forms.Label();
            this.sizeWidth = new System.Windows.Forms.NumericUpDown();
            this.unitSizeWidth = new System.Windows.Forms.Label();
            this.skewAngleY = new System.Windows.Forms.NumericUpDown();
            this.skewAngleX = new System.Windows.Forms.NumericUpDown();
            this.rotateAngle = new System.Windows.Forms.NumericUpDown();
            this.flipVertical = new System.Windows.Forms.CheckBox();
            this.flipHorizontal = new System.Windows.Forms.CheckBox();
            this.alphaRatio = new System.Windows.Forms.NumericUpDown();
            this.visible = new System.Windows.Forms.CheckBox();
            this.printable = new System.Windows.Forms.CheckBox();
            this.editable = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox4 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox6 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox5 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox7 = new System.Windows.Forms.GroupBox();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.locationY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.locationX)).BeginInit();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sizeHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeWidth)).BeginInit();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skewAngleY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skewAngleX)).BeginInit();
            groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rotateAngle)).BeginInit();
            groupBox6.SuspendLayout();
            groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alphaRatio)).BeginInit();
            groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 45);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(17, 12);
            label2.TabIndex = 3;
            label2.Text = "上";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 20);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(17, 12);
            label1.TabIndex = 0;
            label1.Text = "左";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.locationY);
            groupBox1.Controls.Add(this.unitLocationY);
            groupBox1.Controls.Add(this.unitLocationX);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(this.locationX);
            groupBox1.Location = new System.Drawing.Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(145, 68);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "位置";
            // 
            // locationY
            // 
            this.locationY.DecimalPlaces = 1;
            this.locationY.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.locationY.Location = new System.Drawing.Point(50, 43);
            this.locationY.Name = "locationY";
            this.locationY.Size = new System.Drawing.Size(60, 19);
            this.locationY.TabIndex = 4;
            this.locationY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.locationY.ValueChanged += new System.EventHandler(this.blockInfo_ValueChanged);
            // 
            // unitLocationY
            // 
            this.unitLocationY.AutoSize = true;
            this.unitLocationY.Location = new System.Drawing.Point(116, 50);
            this.unitLocationY.Name = "unitLocationY";
            this.unitLocationY.Size = new System.Drawing.Size(23, 12);
            this.unitLocationY.TabIndex = 5;
            this.unitLocationY.Text = "mm";
            // 
            // unitLocationX
            // 
            this.unitLocationX.AutoSize = true;
            this.unitLocationX.Location = new System.Drawing.Point(116, 25);
            this.unitLocationX.Name = "unitLocationX";
            this.unitLocationX.Size = new System.Drawing.Size(23, 12);
            this.unitLocationX.TabIndex = 2;
            this.unitLocationX.Text = "mm";
            // 
            // locationX
            // 
            this.locationX.DecimalPlaces = 1;
            this.locationX.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.locationX.Location = new System.Drawing.Point(50, 18);
            this.locationX.Name = "locationX";
            this.locationX.Size = new System.Drawing.Size(60, 19);
            this.locationX.TabIndex = 1;
            this.locationX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.locationX.ValueChanged += new System.EventHandler(this.blockInfo_ValueChanged);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 20);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(17, 12);
            label3.TabIndex = 0;
            label3.Text = "幅";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 45);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(25, 12);
            label4.TabIndex = 3;
            label4.Text = "高さ";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(this.sizeHeight);
            groupBox2.Controls.Add(this.unitSizeHeight);
            groupBox2.Controls.Add(this.sizeWidth);
            groupBox2.Controls.Add(this.unitSizeWidth);
            groupBox2.Controls.Add(label4);
            groupBox2.Controls.Add(label3);
            groupBox2.Location = new System.Drawing.Point(3, 80);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(145, 68);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "サイズ";
            // 
            // sizeHeight
            // 
            this.sizeHeight.DecimalPlaces = 1;
            this.sizeHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.sizeHeight.Location = new System.Drawing.Point(50, 43);
            this.sizeHeight.Name = "sizeHeight";
            this.sizeHeight.Size = new System.Drawing.Size(60, 19);
            this.sizeHeight.TabIndex = 4;
            this.sizeHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.sizeHeight.ValueChanged += new System.EventHandler(this.blockInfo_ValueChanged);
            // 
            // unitSizeHeight
            // 
            this.unitSizeHeight.AutoSize = true;
            this.unitSizeHeight.Location = new System.Drawing.Point(116, 50);
            this.unitSizeHeight.Name = "unitSizeHeight";
            this.unitSizeHeight.Size = new System.Drawing.Size(23, 12);
            this.unitSizeHeight.TabIndex = 5;
            this.unitSizeHeight.Text = "mm";
            // 
            // sizeWidth
            // 
            this.sizeWidth.DecimalPlaces = 1;
            this.sizeWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.sizeWidth.Location = new System.Drawing.Point(50, 18);
            this.sizeWidth.Name = "sizeWidth";
            this.sizeWidth.Size = new System.Drawing.Size(60, 19);
            this.sizeWidth.TabIndex = 1;
            this.sizeWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.sizeWidth.ValueChanged += new System.EventHandler(this.blockInfo_ValueChanged);
            // 
            // unitSizeWidth
            // 
            this.unitSizeWidth.AutoSize = true;
            this.unitSizeWidth.Location = new System.Drawing.Point(116, 25);
            this.unitSizeWidth.Name = "unitSizeWidth";
            this.unitSizeWidth.Size = new System.Drawing.Size(23, 12);
            this.unitSizeWidth.TabIndex = 2;
            this.unitSizeWidth.Text = "mm";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(6, 20);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(36, 12);
            label5.TabIndex = 0;
            label5.Text = "X方向";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(6, 45);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(36, 12);
            label7.TabIndex = 3;
            label7.Text = "Y方向";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(116, 25);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(17, 12);
            label6.TabIndex = 2;
            label6.Text = "度";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(116, 50);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(17, 12);
            label8.TabIndex = 5;
            label8.Text = "度";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(this.skewAngleY);
            groupBox3.Controls.Add(label8);
            groupBox3.Controls.Add(this.skewAngleX);
            groupBox3.Controls.Add(label6);
            groupBox3.Controls.Add(label7);
            groupBox3.Controls.Add(label5);
            groupBox3.Location = new System.Drawing.Point(3, 154);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(145, 68);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "傾斜角度";
            // 
            // skewAngleY
            // 
            this.skewAngleY.DecimalPlaces = 1;
            this.skewAngleY.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.skewAngleY.Location = new System.Drawing.Point(50, 43);
            this.skewAngleY.Maximum = new decimal(new int[] { 359, 0, 0, 0 });
            this.skewAngleY.Name = "skewAngleY";
            this.skewAngleY.Size = new System.Drawing.Size(60, 19);
            this.skewAngleY.TabIndex = 4;
            this.skewAngleY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.skewAngleY.ValueChanged += new System.EventHandler(this.blockInfo_ValueChanged);
            // 
            // skewAngleX
            // 
            this.skewAngleX.DecimalPlaces = 1;
            this.skewAngleX.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.skewAngleX.Location = new System.Drawing.Point(50, 18);
            this.skewAngleX.Maximum = new decimal(new int[] { 359, 0, 0, 0 });
            this.skewAngleX.Name = "skewAngleX";
            this.skewAngleX.Size = new System.Drawing.Size(60, 19);
            this.skewAngleX.TabIndex = 1;
            this.skewAngleX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.skewAngleX.ValueChanged += new System.EventHandler(this.blockInfo_ValueChanged);
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(62, 50);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(17, 12);
            label10.TabIndex = 2;
            label10.Text = "度";
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(this.rotateAngle);
            groupBox4.Controls.Add(label10);
            groupBox4.Controls.Add(label9);
            groupBox4.Location = new System.Drawing.Point(155, 3);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(85, 68);
            groupBox4.TabIndex = 3;
            groupBox4.TabStop = false;
            groupBox4.Text = "回転角度";
            // 
            // rotateAngle
            // 
            this.rotateAngle.DecimalPlaces = 1;
            this.rotateAngle.Increment = new decimal(new int[] { 900, 0, 0, 65536 });
            this.rotateAngle.Location = new System.Drawing.Point(6, 43);
            this.rotateAngle.Maximum = new decimal(new int[] { 3599, 0, 0, 65536 });
            this.rotateAngle.Name = "rotateAngle";
            this.rotateAngle.Size = new System.Drawing.Size(50, 19);
            this.rotateAngle.TabIndex = 1;
            this.rotateAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.rotateAngle.ValueChanged += new System.EventHandler(this.blockInfo_ValueChanged);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(6, 20);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(29, 12);
            label9.TabIndex = 0;
            label9.Text = "角度";
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(this.flipVertical);
            groupBox6.Controls.Add(this.flipHorizontal);
            groupBox6.Location = new System.Drawing.Point(155, 154);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new System.Drawing.Size(85, 68);
            groupBox6.TabIndex = 5;
            groupBox6.TabStop = false;
            groupBox6.Text = "反転";
            // 
            // flipVertical
            // 
            this.flipVertical.AutoSize = true;
            this.flipVertical.Location = new System.Drawing.Point(15, 44);
            this.flipVertical.Name = "flipVertical";
            this.flipVertical.Size = new System.Drawing.Size(48, 16);
            this.flipVertical.TabIndex = 1;
            this.flipVertical.Text = "垂直";
            this.flipVertical.UseVisualStyleBackColor = true;
            this.flipVertical.CheckedChanged += new System.EventHandler(this.blockFlip_CheckedChanged);
            // 
            // flipHorizontal
            // 
            this.flipHorizontal.AutoSize = true;
            this.flipHorizontal.Location = new System.Drawing.Point(15, 19);
            this.flipHorizontal.Name = "flipHorizontal";
            this.flipHorizontal.Size = new System.Drawing.Size(48, 16);
            this.flipHorizontal.TabIndex = 0;
            this.flipHorizontal.Text = "水平";
            this.flipHorizontal.UseVisualStyleBackColor = true;
            this.flipHorizontal.CheckedChanged += new System.EventHandler(this.blockFlip_CheckedChanged);
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Enabled = false;
            label11.Location = new System.Drawing.Point(6, 20);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(41, 12);
            label11.TabIndex = 0;
            label11.Text = "透過率";
            label11.Visible = false;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Enabled = false;
            label12.Location = new System.Drawing.Point(62, 50);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(11, 12);
            label12.TabIndex = 2;
            label12.Text = "%";
            label12.Visible = false;
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(this.alphaRatio);
            groupBox5.Controls.Add(label12);
            groupBox5.Controls.Add(label11);
            groupBox5.Enabled = false;
            groupBox5.Location = new System.Drawing.Point(155, 80);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(85, 68);
            groupBox5.TabIndex = 4;
            groupBox5.TabStop = false;
            groupBox5.Text = "透過率";
            groupBox5.Visible = false;
            // 
            // alphaRatio
            // 
            this.alphaRatio.DecimalPlaces = 1;
            this.alphaRatio.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.alphaRatio.Location = new System.Drawing.Point(6, 43);
            this.alphaRatio.Name = "alphaRatio";
            this.alphaRatio.Size = new System.Drawing.Size(50, 19);
            this.alphaRatio.TabIndex = 1;
            this.alphaRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.alphaRatio.Visible = false;
            this.alphaRatio.ValueChanged += new System.EventHandler(this.blockInfo_ValueChanged);
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(this.visible);
            groupBox7.Controls.Add(this.printable);
            groupBox7.Controls.Add(this.editable);
            groupBox7.Enabled = false;
            groupBox7.Location = new System.Drawing.Point(3, 228);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new System.Drawing.Size(237, 39);
            groupBox7.TabIndex = 6;
            groupBox7.TabStop = false;
            groupBox7.Text = "対象";
            groupBox7.Visible = false;
            // 
            // visible
            // 
            this.visible.AutoSize = true;
            this.visible.Enabled = false;
            this.visible.Location = new System.Drawing.Point(156, 18);
            this.visible.Name = "visible";
            this.visible.Size = new System.Drawing.Size(72, 16);
            this.visible.TabIndex = 2;
            this.visible.Text = "表示対象";
            this.visible.UseVisualStyleBackColor = true;
            this.visible.Visible = false;
            this.visible.CheckedChanged += new System.EventHandler(this.blockTarget_CheckedChanged);
            // 
            // printable
            // 
            this.printable.AutoSize = true;
            this.printable.Enabled = false;
            this.printable.Location = new System.Drawing.Point(81, 18);
            this.printable.Name = "printable";
            this.printable.Size = new System.Drawing.Size(72, 16);
            this.printable.TabIndex = 1;
            this.printable.Text = "印刷対象";
            this.printable.UseVisualStyleBackColor = true;
            this.printable.Visible = false;
            this.printable.CheckedChanged += new System.EventHandler(this.blockTarget_CheckedChanged);
            // 
            // editable
            // 
            this.editable.AutoSize = true;
            this.editable.Enabled = false;
            this.editable.Location = new System.Drawing.Point(6, 18);
            this.editable.Name = "editable";
            this.editable.Size = new System.Drawing.Size(72, 16);
            this.editable.TabIndex = 0;
            this.editable.Text = "編集対象";
            this.editable.UseVisualStyleBackColor = true;
            this.editable.Visible = false;
            this.editable.CheckedChanged += new System.EventHandler(this.blockTarget_CheckedChanged);
            // 
            // BlockPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(groupBox5);
            this.Controls.Add(groupBox7);
            this.Controls.Add(groupBox6);
            this.Controls.Add(groupBox4);
            this.Controls.Add(groupBox3);
            this.Controls.Add(groupBox2);
            this.Controls.Add(groupBox1);
            this.Name = "BlockPanel";
            this.Size = new System.Drawing.Size(245, 450);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.locationY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.locationX)).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sizeHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeWidth)).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.skewAngleY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skewAngleX)).EndInit();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rotateAngle)).EndInit();
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alphaRatio)).EndInit();
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.NumericUpDown locationX;
        private System.Windows.Forms.Label unitLocationX;
        private System.Windows.Forms.Label unitLocationY;
        private System.Windows.Forms.NumericUpDown locationY;
        private System.Windows.Forms.Label unitSizeWidth;
        private System.Windows.Forms.NumericUpDown sizeWidth;
        private System.Windows.Forms.Label unitSizeHeight;
        private System.Windows.Forms.NumericUpDown sizeHeight;
        private System.Windows.Forms.NumericUpDown skewAngleX;
        private System.Windows.Forms.NumericUpDown skewAngleY;
        private System.Windows.Forms.NumericUpDown rotateAngle;
        private System.Windows.Forms.CheckBox flipHorizontal;
        private System.Windows.Forms.CheckBox flipVertical;
        private System.Windows.Forms.NumericUpDown alphaRatio;
        private System.Windows.Forms.CheckBox printable;
        private System.Windows.Forms.CheckBox editable;
        private System.Windows.Forms.CheckBox visible;
    }
}

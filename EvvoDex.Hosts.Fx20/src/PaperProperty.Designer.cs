namespace EvvoDex.Hosts.Fx20
{
    partial class PaperProperty
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナの生成コード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.fromPrinter = new System.Windows.Forms.Button();
            this.paperSizeFree = new System.Windows.Forms.CheckBox();
            this.paperSizeHeight = new System.Windows.Forms.NumericUpDown();
            this.unitHeight = new System.Windows.Forms.Label();
            this.paperSizeWidth = new System.Windows.Forms.NumericUpDown();
            this.unitWidth = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            this.paperOrientationLandscape = new System.Windows.Forms.RadioButton();
            this.paperOrientationPortrait = new System.Windows.Forms.RadioButton();
            this.paperNameList = new System.Windows.Forms.ListBox();
            System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.paperPage = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.partsRelocation = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.deletePaper = new System.Windows.Forms.Button();
            this.registPaper = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paperSizeHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paperSizeWidth)).BeginInit();
            groupBox3.SuspendLayout();
            groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.paperPage.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(this.fromPrinter);
            groupBox2.Controls.Add(this.paperSizeFree);
            groupBox2.Controls.Add(this.paperSizeHeight);
            groupBox2.Controls.Add(this.unitHeight);
            groupBox2.Controls.Add(this.paperSizeWidth);
            groupBox2.Controls.Add(this.unitWidth);
            groupBox2.Controls.Add(label5);
            groupBox2.Controls.Add(label4);
            groupBox2.Location = new System.Drawing.Point(6, 151);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(237, 74);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "サイズ";
            // 
            // fromPrinter
            // 
            this.fromPrinter.Location = new System.Drawing.Point(134, 40);
            this.fromPrinter.Name = "fromPrinter";
            this.fromPrinter.Size = new System.Drawing.Size(93, 23);
            this.fromPrinter.TabIndex = 7;
            this.fromPrinter.Text = "プリンタから取得";
            this.fromPrinter.UseVisualStyleBackColor = true;
            this.fromPrinter.Click += new System.EventHandler(this.fromPrinter_Click);
            // 
            // paperSizeFree
            // 
            this.paperSizeFree.AutoSize = true;
            this.paperSizeFree.Checked = true;
            this.paperSizeFree.CheckState = System.Windows.Forms.CheckState.Checked;
            this.paperSizeFree.Location = new System.Drawing.Point(135, 18);
            this.paperSizeFree.Name = "paperSizeFree";
            this.paperSizeFree.Size = new System.Drawing.Size(72, 16);
            this.paperSizeFree.TabIndex = 6;
            this.paperSizeFree.Text = "任意指定";
            this.paperSizeFree.UseVisualStyleBackColor = true;
            this.paperSizeFree.CheckedChanged += new System.EventHandler(this.paperSizeFree_CheckedChanged);
            // 
            // paperSizeHeight
            // 
            this.paperSizeHeight.DecimalPlaces = 1;
            this.paperSizeHeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.paperSizeHeight.Location = new System.Drawing.Point(40, 43);
            this.paperSizeHeight.Name = "paperSizeHeight";
            this.paperSizeHeight.Size = new System.Drawing.Size(60, 19);
            this.paperSizeHeight.TabIndex = 4;
            this.paperSizeHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.paperSizeHeight.ValueChanged += new System.EventHandler(this.paperSizes_ValueChanged);
            // 
            // unitHeight
            // 
            this.unitHeight.AutoSize = true;
            this.unitHeight.Location = new System.Drawing.Point(105, 50);
            this.unitHeight.Name = "unitHeight";
            this.unitHeight.Size = new System.Drawing.Size(23, 12);
            this.unitHeight.TabIndex = 5;
            this.unitHeight.Text = "mm";
            // 
            // paperSizeWidth
            // 
            this.paperSizeWidth.DecimalPlaces = 1;
            this.paperSizeWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.paperSizeWidth.Location = new System.Drawing.Point(40, 18);
            this.paperSizeWidth.Name = "paperSizeWidth";
            this.paperSizeWidth.Size = new System.Drawing.Size(60, 19);
            this.paperSizeWidth.TabIndex = 1;
            this.paperSizeWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.paperSizeWidth.ValueChanged += new System.EventHandler(this.paperSizes_ValueChanged);
            // 
            // unitWidth
            // 
            this.unitWidth.AutoSize = true;
            this.unitWidth.Location = new System.Drawing.Point(105, 25);
            this.unitWidth.Name = "unitWidth";
            this.unitWidth.Size = new System.Drawing.Size(23, 12);
            this.unitWidth.TabIndex = 2;
            this.unitWidth.Text = "mm";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(6, 45);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(25, 12);
            label5.TabIndex = 3;
            label5.Text = "高さ";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 20);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(17, 12);
            label4.TabIndex = 0;
            label4.Text = "幅";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(this.paperOrientationLandscape);
            groupBox3.Controls.Add(this.paperOrientationPortrait);
            groupBox3.Location = new System.Drawing.Point(6, 231);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(237, 40);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "置き方";
            // 
            // paperOrientationLandscape
            // 
            this.paperOrientationLandscape.AutoSize = true;
            this.paperOrientationLandscape.Location = new System.Drawing.Point(145, 18);
            this.paperOrientationLandscape.Name = "paperOrientationLandscape";
            this.paperOrientationLandscape.Size = new System.Drawing.Size(56, 16);
            this.paperOrientationLandscape.TabIndex = 1;
            this.paperOrientationLandscape.TabStop = true;
            this.paperOrientationLandscape.Text = "横置き";
            this.paperOrientationLandscape.UseVisualStyleBackColor = true;
            this.paperOrientationLandscape.CheckedChanged += new System.EventHandler(this.paperOrientations_CheckedChanged);
            // 
            // paperOrientationPortrait
            // 
            this.paperOrientationPortrait.AutoSize = true;
            this.paperOrientationPortrait.Location = new System.Drawing.Point(35, 18);
            this.paperOrientationPortrait.Name = "paperOrientationPortrait";
            this.paperOrientationPortrait.Size = new System.Drawing.Size(56, 16);
            this.paperOrientationPortrait.TabIndex = 0;
            this.paperOrientationPortrait.TabStop = true;
            this.paperOrientationPortrait.Text = "縦置き";
            this.paperOrientationPortrait.UseVisualStyleBackColor = true;
            this.paperOrientationPortrait.CheckedChanged += new System.EventHandler(this.paperOrientations_CheckedChanged);
            // 
            // paperNameList
            // 
            this.paperNameList.FormattingEnabled = true;
            this.paperNameList.ItemHeight = 12;
            this.paperNameList.Location = new System.Drawing.Point(8, 17);
            this.paperNameList.Name = "paperNameList";
            this.paperNameList.Size = new System.Drawing.Size(219, 112);
            this.paperNameList.TabIndex = 5;
            this.paperNameList.SelectedIndexChanged += new System.EventHandler(this.paperNameList_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.paperNameList);
            groupBox1.Location = new System.Drawing.Point(6, 6);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(237, 140);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "用紙";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.paperPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider1.SetHelpNavigator(this.tabControl1, System.Windows.Forms.HelpNavigator.Topic);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider1.SetShowHelp(this.tabControl1, true);
            this.tabControl1.Size = new System.Drawing.Size(258, 475);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tabControl1_HelpRequested);
            // 
            // paperPage
            // 
            this.paperPage.Controls.Add(this.groupBox5);
            this.paperPage.Controls.Add(this.groupBox4);
            this.paperPage.Controls.Add(groupBox1);
            this.paperPage.Controls.Add(groupBox3);
            this.paperPage.Controls.Add(groupBox2);
            this.helpProvider1.SetHelpKeyword(this.paperPage, "html/hidd_page.htm");
            this.helpProvider1.SetHelpNavigator(this.paperPage, System.Windows.Forms.HelpNavigator.Topic);
            this.paperPage.Location = new System.Drawing.Point(4, 21);
            this.paperPage.Name = "paperPage";
            this.paperPage.Padding = new System.Windows.Forms.Padding(3);
            this.helpProvider1.SetShowHelp(this.paperPage, true);
            this.paperPage.Size = new System.Drawing.Size(250, 450);
            this.paperPage.TabIndex = 2;
            this.paperPage.Text = "用紙";
            this.paperPage.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.partsRelocation);
            this.groupBox5.Location = new System.Drawing.Point(9, 341);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(232, 49);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "部品再配置";
            // 
            // partsRelocation
            // 
            this.partsRelocation.AutoSize = true;
            this.partsRelocation.Location = new System.Drawing.Point(17, 20);
            this.partsRelocation.Name = "partsRelocation";
            this.partsRelocation.Size = new System.Drawing.Size(191, 16);
            this.partsRelocation.TabIndex = 0;
            this.partsRelocation.Text = "用紙変更時に部品の再配置を行う";
            this.partsRelocation.UseVisualStyleBackColor = true;
            this.partsRelocation.CheckedChanged += new System.EventHandler(this.partsRelocation_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.deletePaper);
            this.groupBox4.Controls.Add(this.registPaper);
            this.groupBox4.Location = new System.Drawing.Point(6, 279);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(236, 54);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "用紙登録・編集";
            // 
            // deletePaper
            // 
            this.deletePaper.Location = new System.Drawing.Point(135, 19);
            this.deletePaper.Name = "deletePaper";
            this.deletePaper.Size = new System.Drawing.Size(93, 23);
            this.deletePaper.TabIndex = 0;
            this.deletePaper.Text = "用紙削除";
            this.deletePaper.UseVisualStyleBackColor = true;
            this.deletePaper.Click += new System.EventHandler(this.deletePaper_Click);
            // 
            // registPaper
            // 
            this.registPaper.Location = new System.Drawing.Point(35, 19);
            this.registPaper.Name = "registPaper";
            this.registPaper.Size = new System.Drawing.Size(93, 23);
            this.registPaper.TabIndex = 0;
            this.registPaper.Text = "用紙登録";
            this.registPaper.UseVisualStyleBackColor = true;
            this.registPaper.Click += new System.EventHandler(this.registPaper_Click);
            // 
            // PaperProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "PaperProperty";
            this.Size = new System.Drawing.Size(258, 475);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paperSizeHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paperSizeWidth)).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.paperPage.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage paperPage;
        private System.Windows.Forms.NumericUpDown paperSizeHeight;
        private System.Windows.Forms.Label unitHeight;
        private System.Windows.Forms.NumericUpDown paperSizeWidth;
        private System.Windows.Forms.Label unitWidth;
        private System.Windows.Forms.RadioButton paperOrientationLandscape;
        private System.Windows.Forms.RadioButton paperOrientationPortrait;
        private System.Windows.Forms.CheckBox paperSizeFree;
        private System.Windows.Forms.ListBox paperNameList;
        private System.Windows.Forms.Button fromPrinter;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button registPaper;
        private System.Windows.Forms.Button deletePaper;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox partsRelocation;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}

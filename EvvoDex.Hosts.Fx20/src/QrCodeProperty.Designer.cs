namespace EvvoDex.Hosts.Fx20
{
    partial class QrCodeProperty
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.qrPage = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox = new System.Windows.Forms.TextBox();
            this.blockPage = new System.Windows.Forms.TabPage();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.tabControl1.SuspendLayout();
            this.qrPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.qrPage);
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
            // qrPage
            // 
            this.qrPage.Controls.Add(this.groupBox1);
            this.helpProvider1.SetHelpKeyword(this.qrPage, "html/hidd_qrcode.htm");
            this.helpProvider1.SetHelpNavigator(this.qrPage, System.Windows.Forms.HelpNavigator.Topic);
            this.qrPage.Location = new System.Drawing.Point(4, 21);
            this.qrPage.Name = "qrPage";
            this.helpProvider1.SetShowHelp(this.qrPage, true);
            this.qrPage.Size = new System.Drawing.Size(250, 450);
            this.qrPage.TabIndex = 5;
            this.qrPage.Text = "QRコード";
            this.qrPage.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox);
            this.groupBox1.Location = new System.Drawing.Point(10, 13);
            this.groupBox1.Name = "groupBox1";
            this.helpProvider1.SetShowHelp(this.groupBox1, true);
            this.groupBox1.Size = new System.Drawing.Size(230, 157);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "コード";
            // 
            // textBox
            // 
            this.textBox.Location = new System.Drawing.Point(6, 18);
            this.textBox.MaxLength = 3706;
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.helpProvider1.SetShowHelp(this.textBox, true);
            this.textBox.Size = new System.Drawing.Size(218, 124);
            this.textBox.TabIndex = 0;
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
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
            this.blockPage.TabIndex = 4;
            this.blockPage.Text = "ブロック";
            this.blockPage.UseVisualStyleBackColor = true;
            // 
            // QrCodeProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "QrCodeProperty";
            this.helpProvider1.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(258, 475);
            this.tabControl1.ResumeLayout(false);
            this.qrPage.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage blockPage;
        private System.Windows.Forms.TabPage qrPage;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBox;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private BlockPanel _blockPanel;
    }
}

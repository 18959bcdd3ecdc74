/*
 * A fixed-size version dialog. After laying out its controls, it fills the product, version and
 * company labels from the attributes of its own assembly.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace WidePrint
{
    /// <summary>
    /// バージョン情報ダイアログ
    /// </summary>
    public class AboutBox : Form
    {
        #region コンポーネント

        // 製品画像
        private PictureBox pictureVersion;
        // 製品名
        private Label labelProduct;
        // バージョン
        private Label labelVersion;
        // 会社名
        private Label labelCompany;
        // OKボタン
        private Button buttonOK;

        private void InitializeComponent()
        {
            this.pictureVersion = new PictureBox();
            this.labelProduct = new Label();
            this.labelVersion = new Label();
            this.labelCompany = new Label();
            this.buttonOK = new Button();
            this.SuspendLayout();
            // 
            // pictureVersion
            // 
            this.pictureVersion.Image = global::WidePrint.Properties.Resources.Version;
            this.pictureVersion.Location = new Point(12, 12);
            this.pictureVersion.Name = "pictureVersion";
            this.pictureVersion.Size = new Size(64, 64);
            this.pictureVersion.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // labelProduct
            // 
            this.labelProduct.AutoSize = true;
            this.labelProduct.Location = new Point(88, 12);
            this.labelProduct.Name = "labelProduct";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new Point(88, 36);
            this.labelVersion.Name = "labelVersion";
            // 
            // labelCompany
            // 
            this.labelCompany.AutoSize = true;
            this.labelCompany.Location = new Point(88, 60);
            this.labelCompany.Name = "labelCompany";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(207, 88);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.Text = "OK";
            // 
            // AboutBox
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new Size(294, 123);
            this.Controls.Add(this.pictureVersion);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelCompany);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public AboutBox()
        {
            InitializeComponent();

            // 製品名，バージョン，会社名をこのアセンブリの属性から表示する．
            Assembly asm = typeof(AboutBox).Assembly;
            // Requires the assembly to declare its product and company attributes, because the
            // results are cast and read without a check.
            labelProduct.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyProductAttribute))).Product;
            labelVersion.Text = "バージョン " + asm.GetName().Version.ToString();
            labelCompany.Text = ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyCompanyAttribute))).Company;
        }
    }
}

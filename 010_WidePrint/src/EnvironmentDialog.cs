using System;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Documents;

namespace WidePrint
{
    /// <summary>
    /// 環境設定ダイアログ
    /// <para>用紙サイズの制限範囲（mm）をプロファイル「Config」の「PaperSizeRange」へ保存する．</para>
    /// </summary>
    public class EnvironmentDialog : Form
    {
        #region コンポーネント

        // 用紙サイズの制限範囲のグループ
        private GroupBox groupRange;
        // 「幅」
        private Label labelWidth;
        // 「長さ」
        private Label labelHeight;
        // 「～」
        private Label labelWidthTo;
        private Label labelHeightTo;
        // 幅の最小値，最大値
        private NumericUpDown minWidth;
        private NumericUpDown maxWidth;
        // 長さの最小値，最大値
        private NumericUpDown minHeight;
        private NumericUpDown maxHeight;
        // OK，キャンセルボタン
        private Button buttonOK;
        private Button buttonCancel;

        private void InitializeComponent()
        {
            this.groupRange = new GroupBox();
            this.labelWidth = new Label();
            this.labelHeight = new Label();
            this.labelWidthTo = new Label();
            this.labelHeightTo = new Label();
            this.minWidth = new NumericUpDown();
            this.maxWidth = new NumericUpDown();
            this.minHeight = new NumericUpDown();
            this.maxHeight = new NumericUpDown();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.groupRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupRange
            // 
            this.groupRange.Controls.Add(this.labelWidth);
            this.groupRange.Controls.Add(this.minWidth);
            this.groupRange.Controls.Add(this.labelWidthTo);
            this.groupRange.Controls.Add(this.maxWidth);
            this.groupRange.Controls.Add(this.labelHeight);
            this.groupRange.Controls.Add(this.minHeight);
            this.groupRange.Controls.Add(this.labelHeightTo);
            this.groupRange.Controls.Add(this.maxHeight);
            this.groupRange.Location = new Point(12, 12);
            this.groupRange.Name = "groupRange";
            this.groupRange.Size = new Size(260, 84);
            this.groupRange.Text = "用紙サイズの制限範囲（mm）";
            // 
            // labelWidth, minWidth, labelWidthTo, maxWidth
            // 
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new Point(12, 26);
            this.labelWidth.Text = "幅：";
            this.minWidth.Location = new Point(60, 24);
            this.minWidth.Name = "minWidth";
            this.minWidth.Size = new Size(80, 19);
            this.labelWidthTo.AutoSize = true;
            this.labelWidthTo.Location = new Point(146, 26);
            this.labelWidthTo.Text = "～";
            this.maxWidth.Location = new Point(168, 24);
            this.maxWidth.Name = "maxWidth";
            this.maxWidth.Size = new Size(80, 19);
            // 
            // labelHeight, minHeight, labelHeightTo, maxHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new Point(12, 54);
            this.labelHeight.Text = "長さ：";
            this.minHeight.Location = new Point(60, 52);
            this.minHeight.Name = "minHeight";
            this.minHeight.Size = new Size(80, 19);
            this.labelHeightTo.AutoSize = true;
            this.labelHeightTo.Location = new Point(146, 54);
            this.labelHeightTo.Text = "～";
            this.maxHeight.Location = new Point(168, 52);
            this.maxHeight.Name = "maxHeight";
            this.maxHeight.Size = new Size(80, 19);
            foreach (NumericUpDown n in new NumericUpDown[] { minWidth, maxWidth, minHeight, maxHeight })
            {
                n.Minimum = 1;
                n.Maximum = 100000;
            }
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(116, 106);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(197, 106);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = "キャンセル";
            // 
            // EnvironmentDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(284, 141);
            this.Controls.Add(this.groupRange);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnvironmentDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "環境設定";
            this.groupRange.ResumeLayout(false);
            this.groupRange.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public EnvironmentDialog()
        {
            InitializeComponent();

            // 用紙サイズの制限範囲 {最小幅, 最小長さ, 最大幅, 最大長さ} を読み込む．
            // PaperPropertyと同じく，文字列配列で保存され，既定値は {50, 50, 2000, 20000}．
            string[] range = RegistryTool.GetProfileObject("Config", "PaperSizeRange",
                new string[] { "50", "50", "2000", "20000" }) as string[];
            minWidth.Value = Convert.ToDecimal(range[0]);
            minHeight.Value = Convert.ToDecimal(range[1]);
            maxWidth.Value = Convert.ToDecimal(range[2]);
            maxHeight.Value = Convert.ToDecimal(range[3]);
        }

        /// <summary>
        /// 「OK」：用紙サイズの制限範囲を保存する（最小と最大が逆なら入れ替える）．
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            string[] range = {
                Decimal.ToInt32(Math.Min(minWidth.Value, maxWidth.Value)).ToString(),
                Decimal.ToInt32(Math.Min(minHeight.Value, maxHeight.Value)).ToString(),
                Decimal.ToInt32(Math.Max(minWidth.Value, maxWidth.Value)).ToString(),
                Decimal.ToInt32(Math.Max(minHeight.Value, maxHeight.Value)).ToString() };
            RegistryTool.WriteProfileObject("Config", "PaperSizeRange", range);
        }
    }
}

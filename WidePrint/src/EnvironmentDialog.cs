/*
 * A small dialog that lists the available paper units, preselects the stored one, and writes the
 * choice back only when OK is pressed. Cancel leaves the stored unit as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Hosts.Fx20;

namespace WidePrint
{
    /// <summary>
    /// 環境設定ダイアログ
    /// <para>用紙の単位（mm／inch）を選び，プロファイル「Config」の「PaperUnit」へ保存する．</para>
    /// </summary>
    public class EnvironmentDialog : Form
    {
        #region コンポーネント

        // 「用紙の単位」
        private Label labelUnit;
        // 用紙の単位の一覧
        private ComboBox paperUnit;
        // OK，キャンセルボタン
        private Button buttonOK;
        private Button buttonCancel;

        private void InitializeComponent()
        {
            this.labelUnit = new Label();
            this.paperUnit = new ComboBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelUnit
            // 
            this.labelUnit.AutoSize = true;
            this.labelUnit.Location = new Point(12, 15);
            this.labelUnit.Text = "用紙の単位：";
            // 
            // paperUnit
            // 
            this.paperUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.paperUnit.Location = new Point(100, 12);
            this.paperUnit.Name = "paperUnit";
            this.paperUnit.Size = new Size(91, 20);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(35, 46);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(116, 46);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Text = "キャンセル";
            // 
            // EnvironmentDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(203, 81);
            this.Controls.Add(this.labelUnit);
            this.Controls.Add(this.paperUnit);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnvironmentDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "環境設定";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public EnvironmentDialog()
        {
            InitializeComponent();

            // 単位の一覧（mm，inch）を並べ，保存されている単位を選ぶ．
            foreach (PaperUnit.Unit unit in PaperUnit.PaperUnits)
            {
                paperUnit.Items.Add(unit);
            }
            // If the stored unit is not among the listed ones, nothing starts selected.
            paperUnit.SelectedItem = PaperUnit.Selected;
        }

        /// <summary>
        /// 「OK」：選ばれた用紙の単位を保存する（以後の新規作成と用紙の選択に使われる）．
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // This runs before the dialog closes with OK, so the choice is saved before the caller
            // sees the result.
            PaperUnit.Selected = (PaperUnit.Unit)paperUnit.SelectedItem;
        }
    }
}

/*
 * Asks for a paper name in a dialog built entirely in code. Before showing it, the caller sets
 * bRegist, paperName and the two paper collections. OnLoad applies the mode's title and the
 * initial name. The OK handler validates the trimmed name and sets DialogResult.OK, with paperName
 * updated, only when every check passes. Cancel closes the dialog through the button's
 * DialogResult and leaves paperName untouched.
 */
using System;
using System.Windows.Forms;
using EvvoDex.Core.Papers;

namespace EvvoDex.Hosts.Fx20
{
    /// <summary>
    /// ユーザー用紙の登録（bRegist = true）または用紙名の変更（false）で、用紙名を入力するダイアログ
    /// </summary>
    public class RegistPaper : Form
    {
        /// <summary>true なら新規登録、false なら用紙名の変更</summary>
        public bool bRegist = true;
        /// <summary>用紙名（変更のときは元の名前を設定し、OK のあと新しい名前を読み出す）</summary>
        public string paperName = string.Empty;
        /// <summary>システム用紙（この名前は使えません）</summary>
        public PaperCollection systemPapers;
        /// <summary>ユーザー用紙</summary>
        public PaperCollection userPapers;

        private TextBox textBoxName;

        public RegistPaper()
        {
            Label label = new Label();
            label.Text = "用紙名";
            label.SetBounds(12, 15, 60, 12);
            textBoxName = new TextBox();
            textBoxName.SetBounds(75, 12, 200, 19);
            Button buttonOK = new Button();
            buttonOK.Text = "OK";
            buttonOK.SetBounds(119, 45, 75, 23);
            // The OK button has no DialogResult of its own, so a failed check keeps the dialog
            // open. Only buttonOK_Click closes it, by setting the form's DialogResult.
            buttonOK.Click += new EventHandler(buttonOK_Click);
            Button buttonCancel = new Button();
            buttonCancel.Text = "キャンセル";
            buttonCancel.SetBounds(200, 45, 75, 23);
            buttonCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(label);
            this.Controls.Add(textBoxName);
            this.Controls.Add(buttonOK);
            this.Controls.Add(buttonCancel);
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.ClientSize = new System.Drawing.Size(287, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This is done here rather than in the constructor because the caller can assign
            // bRegist and paperName only after construction.
            this.Text = bRegist ? "用紙の登録" : "用紙名の変更";
            textBoxName.Text = paperName;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string name = textBoxName.Text.Trim();
            string message = null;
            if (name.Length == 0)
            {
                message = "用紙名を入力してください。";
            }
            else if (Contains(systemPapers, name))
            {
                message = "定形の用紙と同じ名前は使えません。";
            }
            else if (!bRegist && name != paperName && Contains(userPapers, name))
            {
                message = "同じ名前の用紙がすでに登録されています。";
            }
            if (message != null)
            {
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBoxName.Focus();
                return;
            }
            paperName = name;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Compares ProductName with ordinal, case-sensitive equality. A null collection counts as
        /// containing nothing.
        /// </summary>
        private static bool Contains(PaperCollection papers, string name)
        {
            if (papers != null)
            {
                foreach (Paper paper in papers)
                {
                    if (paper.ProductName == name)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}

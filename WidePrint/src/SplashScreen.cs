/*
 * A borderless startup window sized to its background image, with a label docked at the bottom
 * whose text ProgressMsg sets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WidePrint
{
    /// <summary>
    /// 起動時に表示するスプラッシュ画面
    /// </summary>
    public class SplashScreen : Form
    {
        #region コンポーネント

        // 進行状況メッセージのラベル
        private Label labelProgress;

        private void InitializeComponent()
        {
            this.labelProgress = new Label();
            this.SuspendLayout();
            // 
            // labelProgress
            // 
            this.labelProgress.BackColor = Color.Transparent;
            this.labelProgress.Dock = DockStyle.Bottom;
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new Size(400, 24);
            this.labelProgress.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // SplashScreen
            // 
            this.BackgroundImage = global::WidePrint.Properties.Resources.Splash;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = this.BackgroundImage.Size;
            this.Controls.Add(this.labelProgress);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
        }

        #endregion

        public SplashScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 進行状況メッセージ
        /// </summary>
        public string ProgressMsg
        {
            set
            {
                // Skips the repaint when the message has not changed.
                if (labelProgress.Text != value)
                {
                    labelProgress.Text = value;
                    // Forces an immediate repaint, so the message appears even while the UI thread
                    // is busy with startup work and not handling paint messages.
                    labelProgress.Update();
                }
            }
        }
    }
}

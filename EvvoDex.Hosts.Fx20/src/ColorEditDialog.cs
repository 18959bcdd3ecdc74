using System;

namespace EvvoDex.Hosts.Fx20
{
    /// <summary>
    /// パレットの色を一色編集するダイアログ（Color を設定して ShowDialog し、OK なら Color を読み出す）
    /// </summary>
    public class ColorEditDialog : System.Windows.Forms.ColorDialog
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ColorEditDialog()
        {
            // 色の作成欄を最初から開いておく
            this.FullOpen = true;
            this.AnyColor = true;
        }
    }
}

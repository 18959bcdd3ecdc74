/*
 * Shows a modal open-file dialog filtered by default to common image extensions and returns the
 * chosen path, or an empty string when the user cancels. A non-empty initial path that names an
 * existing folder opens the dialog there; any other non-empty path is split into a folder and a
 * prefilled file name.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace EvvoDex.Hosts.Fx20
{
    /// <summary>
    /// 共通ダイアログ
    /// </summary>
    public static class Dialogs
    {
        /// <summary>
        /// 画像ファイルを開くダイアログを表示します。
        /// </summary>
        /// <param name="initialPath">最初に表示するフォルダまたはファイル（空なら指定なし）</param>
        /// <returns>選ばれたファイルのパス。キャンセルされた場合は空文字列</returns>
        public static string OpenImageFileDialog(string initialPath)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "画像ファイルを開く";
                dlg.Filter = "画像ファイル (*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff)|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff|すべてのファイル (*.*)|*.*";
                // The dialog itself refuses a typed name of a file that does not exist, so an OK
                // result always carries an existing path.
                dlg.CheckFileExists = true;
                if (!string.IsNullOrEmpty(initialPath))
                {
                    if (Directory.Exists(initialPath))
                    {
                        dlg.InitialDirectory = initialPath;
                    }
                    else
                    {
                        // For example "pics/a.png", which is not a folder, opens in "pics" with
                        // "a.png" already filled in.
                        dlg.InitialDirectory = Path.GetDirectoryName(initialPath);
                        dlg.FileName = Path.GetFileName(initialPath);
                    }
                }
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return dlg.FileName;
                }
            }
            return string.Empty;
        }
    }
}

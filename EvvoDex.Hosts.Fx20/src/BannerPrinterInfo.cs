/*
 * Reads a list of printer names from a data file once, when the object is constructed, and exposes
 * them through BannerPrinters. The user application data folder is searched first and then the
 * application startup folder. In each folder the plain file "Wprinter.dat" is tried before
 * "Wprinter_SJIS.dat", and only the second one is decoded as Shift_JIS. Each line's text before
 * its first comma becomes one entry. The list is empty when no file is found or reading it fails.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Documents;


namespace EvvoDex.Hosts.Fx20
{
    /// <summary>
    ///  情報取得
    /// </summary>
    public class BannerPrinterInfo : IDisposable
    {
        /// <summary>
        /// Filled once by the constructor and emptied by Dispose; the property hands out this same
        /// instance.
        /// </summary>
        private CollectionBase<string> _bannerPrinters;

        public CollectionBase<string> BannerPrinters
        {
            get
            {
                return _bannerPrinters;
            }
        }

        public BannerPrinterInfo()
        {
            if (_bannerPrinters != null)
            {
                _bannerPrinters.Clear();
            }
            
            // The list is built in the constructor, so a file added later is picked up only by a
            // new instance.
            _bannerPrinters = LoadBannerPrinters();
        }

        public void Dispose()
        {
            _bannerPrinters.Clear();
        }

        /// <summary>
        /// Always returns a new collection, never null; it is empty when no candidate file exists
        /// or reading throws.
        /// </summary>
        private CollectionBase<string> LoadBannerPrinters()
        {
            CollectionBase<string> banners = new CollectionBase<string>();

            //注意：SJISのファイルを明示的にSjisで開くためのフラグ。
            bool isSjis = false;

            //1.ユーザーデータフォルダー、そしてアプリケーションのパスから配置ファイルがあるかどうか探す、2.Shift-JISのファイルがあるかどうか探す
            // ユーザデータフォルダから検索して存在しなかったらアプリケーションの直下を見にいく。
            string fileName = RegistryTool.GetUserAppDataPath();
            fileName += Path.DirectorySeparatorChar;
            string newFileName = fileName + "Wprinter.dat";
            if (File.Exists(newFileName) == false)
            {
                // ユーザデータフォルダからシフトジスのファイルを見つけた場合は要フラグ。
                newFileName = fileName + "Wprinter_" + "SJIS" + ".dat";
                if (File.Exists(newFileName))
                {
                    // Only the fallback file needs the flag; "Wprinter.dat" is read with the
                    // default encoding.
                    isSjis = true;
                }
                else
                {
                    // ユーザ空間で見つからなかったので、大元のアプリケーションパスから見つからないか探す
                    fileName = Application.StartupPath;
                    fileName += Path.DirectorySeparatorChar;
                    newFileName = fileName + "Wprinter.dat";
                    if (File.Exists(newFileName) == false)
                    {
                        // この場合もシフトジス対応
                        newFileName = fileName + "Wprinter_" + "SJIS" + ".dat";
                        if (File.Exists(newFileName))
                        {
                            isSjis = true;
                        }
                        else
                        {
                            // Neither name exists in either folder, so nothing is read.
                            return banners;
                        }
                    }
                }
            }

            string[] lines = null;

            try
            {
                    if (isSjis)
                    {
                        // シフトジスフラグが入っていたら、明示的にそう宣言する。
                        lines = File.ReadAllLines(newFileName, Encoding.GetEncoding("Shift_JIS"));
                    }
                    else
                    {
                        // なければそのまま
                        lines = File.ReadAllLines(newFileName);
                    }
            }
            catch(Exception ee)
            {
                // The exception is only written to the console; lines stays null and the empty
                // collection is returned.
                Console.WriteLine(ee.GetType().FullName + "の例外が発生しました。");
            }

            if (lines != null)
            {
                foreach (string line in lines)
                {
                    // For "PrinterA,x,y" the entry is "PrinterA"; a line with no comma is skipped,
                    // and ",x" adds an empty string.
                    int index = line.IndexOf(",");
                    if (index >= 0)
                    {
                        string printerName = line.Substring(0, index);
                        banners.Add(printerName);
                    }
                }
            }

            return banners;
        }
    }
}

/*
 * Starts the application by enabling visual styles and running MainForm on the single-threaded
 * apartment.
 */
using System;
using System.Windows.Forms;

namespace WidePrint
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}

/*
 * Serves as the entry point. Before any window opens, it asks jyHelper.IsUpdateApp whether a newer
 * version exists. If one is reported and the user answers Yes, the program opens the returned url
 * and exits without showing Index; otherwise it runs the Index form.
 */
using jianyingHelper.Helper;
using System;
using System.Windows.Forms;

namespace jianyingHelper
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string url = "";
            if (jyHelper.IsUpdateApp(ref url) && MessageBox.Show("发现新版本，是否现在更新?", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                jyHelper.OpenUrl(url);
                Application.Exit();
            }
            else
            {
                Application.Run(new Index());
            }
        }
    }
}

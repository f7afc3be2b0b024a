/*
 * Starts the WinForms application: sets the thread culture, then picks the first form from the
 * command line, either the configuration form or an import manager for the given argument,
 * defaulting to "BSoft".
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using LorreRoManager;
using BrasaLor;

namespace LorreRo
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Names like "zh_CN" become "zh-CN", the form CultureInfo accepts.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(MulUtilty.GetCurrentCulture().Replace('_', '-'));
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            if (args.Length == 0)
            {
                Application.Run(new FrmImportManagerForFile("BSoft"));
                return;
            }

            // Case-insensitive, so "CONFIG" also opens the configuration form.
            if (args[0].ToLower() == "config")
            {
                Application.Run(new FrmConfig());
                return;
            }
            else
            {
                // If building or running the form for args[0] throws, a "BSoft" form is run
                // instead.
                try
                {
                    Form f = new FrmImportManagerForFile(args[0]);
                    Application.Run(f);
                }
                catch (Exception)
                {
                    Application.Run(new FrmImportManagerForFile("BSoft"));
                }
            }


        }
    }
}

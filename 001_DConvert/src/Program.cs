using System;
using System.Windows.Forms;

namespace D.Convert
{
    internal static class Program
    {
        /// <summary>
        /// Starts the main window. The DBridge plug-in starts the program with its working folder as the only
        /// argument.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                Common.Settings.PathToInputDir = args[0];
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}

using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using D.Convert.Common;
using D.Convert.Data;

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
                // The caller's parameters lie in its working folder. Until a conversion ends the exit code stays
                // negative, which an error (520) or closing the window (610) turns into the program's own code.
                Environment.ExitCode = -1;
                Common.Settings.OutputParams = new OutputParamsCType();
                var inParams = Path.Combine(args[0], "inParams.xml");
                if (File.Exists(inParams))
                {
                    try
                    {
                        using (var reader = File.OpenRead(inParams))
                        {
                            Common.Settings.InputParams = (InputParamsCType)new XmlSerializer(typeof(InputParamsCType)).Deserialize(reader);
                        }
                    }
                    catch (InvalidOperationException ex)
                    {
                        ErrorForm.Show("Vstupné parametre (inParams.xml) nie je možné načítať.", ex);
                        ErrorForm.WriteErrorToOutput(args[0]);
                        return;
                    }
                }
            }

            // An exception that a window's handler leaves is shown, and the program goes on.
            Application.ThreadException += (sender, e) => ErrorForm.Show(e.Exception.Message, e.Exception);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}

/*
 * Shows error messages through one lazily created modal dialog that is reused for every call. Show
 * stores the message, detail and info flag in static fields, may write a full report to Error.txt,
 * and may set the process exit code. Only then does it open the dialog, whose Load handler copies
 * the stored fields onto the label and the Detail button. The Detail button builds either a short
 * text or a long one with application and system information, and shows it in an XmlView window.
 * WriteErrorToOutput and the Detail view both read the fields left by the latest Show call.
 */
using D.Convert.Common.Properties;
using D.Convert.Data;
using Org.BouncyCastle.Utilities;
using System;
using System.IO;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace D.Convert.Common
{
    public sealed partial class ErrorForm : Form
    {
        /// <summary>
        /// The single dialog. It is created once and never reset, so each Show reuses the same
        /// form.
        /// </summary>
        private static ErrorForm _instance;
        private static readonly object _lockObject = new object();

        /// <summary>
        /// Set by Show before the dialog opens, and read later by the Load and click handlers and
        /// by WriteErrorToOutput.
        /// </summary>
        private static string _message;
        private static string _detail;
        private static bool _showInfo;

        private ErrorForm()
        {
            InitializeComponent();
        }

        private static void GetInstance()
        {
            if (_instance != null)
            {
                return;
            }

            // The second null check inside the lock keeps two first callers from each creating a
            // form.
            lock (_lockObject)
            {
                Thread.MemoryBarrier();
                if (_instance == null)
                {
                    _instance = new ErrorForm();
                }
            }
        }

        public static DialogResult Show(string message, Exception error)
        {
            // Passes the exception's full ToString text, stack trace included, and turns on
            // application and system info for the detail view.
            return Show(message, error.ToString(), true);
        }

        public static DialogResult Show(string message, string detail = null, bool showInfo = false)
        {
            return Show(null, message, detail, showInfo);
        }

        public static DialogResult Show(IWin32Window owner, string message, string detail = null, bool showInfo = false)
        {
            GetInstance();

            // These fields must be set before ShowDialog, because ErrorForm_Load reads them rather
            // than taking parameters.
            _message = message;
            _detail = detail;
            _showInfo = showInfo;

            // A report file is written only when input parameters are present.
            if (Settings.InputParams != null)
            {
                WriteErrorToOutput();
            }

            // Only a negative exit code is replaced; zero or a positive code is left as it is.
            if (Environment.ExitCode < 0) // neexistuje chybový kód
            {
                Environment.ExitCode = 520;
            }

            // Without an owner, ShowDialog uses the currently active window as the owner.
            return owner != null ? _instance.ShowDialog(owner) : _instance.ShowDialog();
        }

        private void ErrorForm_Load(object sender, EventArgs e)
        {
            lblMessage.Text = _message;
            // The Detail button appears only when there is non-blank detail text.
            btnDetail.Visible = !string.IsNullOrWhiteSpace(_detail);
        }

        private void btnDetail_Click(object sender, EventArgs e)
        {
            string errorText;
            // With showInfo set, the text uses the same layout as Error.txt; otherwise it is just
            // the message and the detail.
            if (_showInfo)
            {
                errorText = $"{_message}{Environment.NewLine}{Environment.NewLine}Error detail:{Environment.NewLine}{_detail}{Environment.NewLine}{Environment.NewLine}Application info:{Environment.NewLine}{GetAppInfo()}{Environment.NewLine}{Environment.NewLine}System info:{Environment.NewLine}{GetSystemInfo()}";
            }
            else

            {
                errorText = $"{_message}{Environment.NewLine}{Environment.NewLine}{_detail}";
            }

            var frm = new XmlView
            {
                DisplayText = errorText,
                Text = @"Detail chyby"
            };

            // The viewer is modal, so Dispose runs only after it closes.
            frm.ShowDialog(this);
            frm.Dispose();
        }

        private static string GetSystemInfo()
        {
            string systemInfo = string.Empty;

            // Queries the operating system through WMI and lists every returned property as a
            // "Name: Value" line.
            var sComputerInfo = new ManagementObjectSearcher("SELECT Caption, OSArchitecture, Version, ServicePackMajorVersion, ServicePackMinorVersion, LocalDateTime, Status FROM Win32_OperatingSystem");
            ManagementObjectCollection operatingSystems;
            try
            {
                operatingSystems = sComputerInfo.Get();
            }
            catch (NotImplementedException)
            {
                // Mono has no WMI: the system as the runtime reports it.
                return $"{Environment.OSVersion.VersionString}{Environment.NewLine}64-bit: {Environment.Is64BitOperatingSystem}";
            }

            foreach (var mo in operatingSystems)
            {
                foreach (var prop in mo.Properties)
                {
                    systemInfo += $"{prop.Name}: {prop.Value}{Environment.NewLine}";
                }
            }

            // TrimEnd drops the newline after the last property. If no rows come back, the result
            // is an empty string.
            return systemInfo.TrimEnd();
        }

        private static string GetAppInfo()
        {
            string info = $"AppVersion: {Application.ProductVersion}{Environment.NewLine}InstallPath: {Settings.PathToExeFolder}{Environment.NewLine}DataPath: {Settings.PathToAppData}{Environment.NewLine}DatabaseFile: {Settings.PathToDbFile}";
            // Proxy details come from the first settings row only. The port is added only when a
            // proxy URI is present.
            if (Settings.Konfiguracia?.Nastavenia != null && Settings.Konfiguracia.Nastavenia.Rows.Count > 0)
            {
                var nast = Settings.Konfiguracia.Nastavenia[0];
                if (!nast.IsWebProxyUriNull() && !string.IsNullOrWhiteSpace(nast.WebProxyUri))
                {
                    info += Environment.NewLine + "Proxy URI: " + nast.WebProxyUri;
                    if (!nast.IsWebProxyPortNull() && !string.IsNullOrWhiteSpace(nast.WebProxyPort))
                    {
                        info += Environment.NewLine + "Proxy Port: " + nast.WebProxyPort;
                    }
                }
            }
            info += Environment.NewLine + Tools.GetFramework45PlusFromRegistry();
            
            // The user line needs both a default user ID and loaded user data, and is left out
            // when the ID is not found.
            if (Settings.DefaultUser != null && Settings.Pouzivatel != null)
            {
                if (Settings.Pouzivatel.User.FindById(Settings.DefaultUser.Value) != null)
                {
                    var user = Settings.Pouzivatel.User.FindById(Settings.DefaultUser.Value);
                    info += Environment.NewLine + "EZZK user name: " + user.EzzkUserName + " (" + user.OpravnenaOsobaIco + ")";
                }
            }

            return info;
        }

        /// <summary>
        /// Writes the full report for the latest Show call to Error.txt, overwriting any existing
        /// file.
        /// </summary>
        public static void WriteErrorToOutput(string pathToDir = null)
        {
            if (pathToDir == null)
            {
                // Without an explicit path, the configured output directory is used, falling back
                // to the input directory when it is blank.
                pathToDir = string.IsNullOrWhiteSpace(Settings.InputParams?.ExpectedOutput?.OutputDirectory) ? Settings.PathToInputDir : Settings.InputParams.ExpectedOutput.OutputDirectory;
            }

            // If no usable directory is found, nothing is written.
            if (string.IsNullOrEmpty(pathToDir))
            {
                return;
            }

            try
            {
                if (!Directory.Exists(pathToDir))
                {
                    Directory.CreateDirectory(pathToDir);
                }

                var errorText = $"{_message}{Environment.NewLine}{Environment.NewLine}Error detail:{Environment.NewLine}{_detail}{Environment.NewLine}{Environment.NewLine}Application info:{Environment.NewLine}{GetAppInfo()}{Environment.NewLine}{Environment.NewLine}System info:{Environment.NewLine}{GetSystemInfo()}";
                File.WriteAllText(Path.Combine(pathToDir, "Error.txt"), errorText);
            }
            catch
            {
                // Any failure, including one while gathering the report text, is shown in a
                // message box rather than thrown.
                MessageBox.Show(@"Nie je možné vytvoriť súbor " + Path.Combine(pathToDir ?? string.Empty, "Error.txt") + ".", @"Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

/*
 * Main window of the desktop program: a tabbed form whose constructor prepares the environment
 * before the user sees it. Construction builds the controls and records the program and data paths
 * in the current user's registry. On first start, or when the settings file is missing, it runs
 * OnFirstRun, which seeds the per-user data folder from template files beside the executable and
 * logs each step to Update.log. It then hides the signing settings tab, fills the About page from
 * the executable's version information and makes sure the database exists. InitializeUsersCombo
 * binds the user picker to the stored users and picks a starting user from input parameters, the
 * default user or the first entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using D.Convert.Common;
using D.Convert.Data;
using D.Convert.Data.KonfiguraciaV31;
using D.Convert.E2LConversion;
using D.Convert.L2EConversion;
using Lorbenia.Licensing.Client;
using Microsoft.Win32;
using Konfiguracia = D.Convert.Data.KonfiguraciaV31.Konfiguracia;

namespace D.Convert
{
    public sealed partial class MainForm : Form
    {
        #region ---------- Properties ------------

        private DotNetLicenseBox _licenseBox;

        private Common.Settings.OperationType _typOperacie;

        private int _idTypFormulara;

        private WizardControl Wizard { get; set; }

        private Common.Settings.LicenseAccess LicenseAccessTo { get; set; }

        #endregion ---------- Properties ------------

        #region ---------- Controls ------------

        private IContainer components;
        private TabControl tabControlMenu;
        private TabPage tabKonverzia;
        private TabPage tabZaznamy;
        private Label lblCaption1;
        private ComboBox cmbUserSelect;
        private Label lblUserSelect;
        private Button btnL2EWizardStart;
        private Button btnE2LWizardStart;
        private Label lblUserNotice;
        private D.Convert.Data.Pouzivatel pouzivatel;
        private TabPage tabCiselniky;
        private TableLayoutPanel tableSpravaCiselnikov;
        private GroupBox groupCiselnikyImportExport;
        private Panel panel2;
        private CheckBox chkImportujTypyFormularov;
        private RadioButton rbMerge;
        private RadioButton rbOverwrite;
        private Button btnExport;
        private Button btnImport;
        private Label lblExport;
        private Label lblImport;
        private GroupBox groupCiselnikyEdit;
        private Panel panel1;
        private Button btnCiselnikySave;
        private DataGridView gridCiselnik;
        private ComboBox cmbCiselnik;
        private Label lblCiselnik;
        private D.Convert.Data.Ciselniky ciselniky;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private TabPage tabTypyFormularov;
        private TabPage tabKonfiguracia;
        private TabPage tabAbout;
        private TableLayoutPanel tableAbout;
        private Label lblAboutNazov;
        private TextBox tbAboutNazov;
        private Label lblAboutVerzia;
        private TextBox tbAboutVerzia;
        private TextBox tbAboutAutor;
        private Label lblAboutAutor;
        private Label lblAboutCopyright;
        private TextBox tbAboutCopyright;
        private Label lblAbout;
        private Button btnShowHelp;
        private TabControl tabControlConfig;
        private TabPage tabNastavenia;
        private TableLayoutPanel tableNastavenia;
        private GroupBox groupOstatne;
        private TableLayoutPanel tableLayoutPanel4;
        private Label lblPouzityProstriedok;
        private TextBox tbPouzityProstriedok;
        private CheckBox chkAutUkladatSubor;
        private Label lblAutUkladatSubor;
        private Button btnAdresarPreVystup;
        private Label lblAdresarPreVystup;
        private TextBox tbAdresarPreVstup;
        private Button btnAdresarPreVstup;
        private CheckBox chkAutNacitatVstupneSubory;
        private Label lblAdresarPreVstup;
        private Label lblAutNacitatVstupneSubory;
        private TabPage tabPouzivatelia;
        private TableLayoutPanel tablePouzivatelia;
        private Panel pnlUserGrid;
        private DataGridView gridUsers;
        private FlowLayoutPanel flowLayoutPanel3;
        private Button btnUsersDel;
        private Button btnUserChange;
        private Button btnUsersAdd;
        private TabPage tabPodpisovanie;
        private TableLayoutPanel tablePodpisovanie;
        private GroupBox groupPodpisovaniePdfPlugin;
        private TableLayoutPanel tablePodpisovaniePdfPlugin;
        private Label lblPodpisovaniePdfObjectDescription;
        private TextBox tbPodpisovaniePdfObjectDescription;
        private Label lblPodpisovanieReqLevel;
        private Label lblPodpisovanieObjectFormatIdentifier;
        private TextBox tbPodpisovanieObjectFormatIdentifier;
        private ComboBox cmbPodpisovanieReqLevel;
        private Label lblPodpisovanieConvert;
        private CheckBox chkPodpisovanieConvert;
        private GroupBox groupPodpisovanieXmlPlugin;
        private TableLayoutPanel tablePodpisovanieXmlPlugin;
        private Label lblPodpisovanieXmlObjecDescription;
        private Label lblPodpisovanieXsltData;
        private TextBox tbPodpisovanieXsltData;
        private Button btnPodpisovanieXsltView;
        private Button btnPodpisovanieXsltChange;
        private Label lblPodpisovanieXsltUri;
        private TextBox tbPodpisovanieXsltUri;
        private Label lblPodpisovanieXsdData;
        private TextBox tbPodpisovanieXsdData;
        private Button btnPodpisovanieXsdView;
        private Button btnPodpisovanieXsdChange;
        private Label lblPodpisovanieXsdNsUri;
        private TextBox tbPodpisovanieXsdNsUri;
        private Label lblPodpisovanieXsdUri;
        private TextBox tbPodpisovanieXsdUri;
        private TextBox tbPodpisovanieXmlObjecDescription;
        private BindingSource bsNastavenia;
        private BindingSource bsPodpisovanie;
        private BindingSource bsZaznamOKonverzii;
        private BindingSource bsPdfPluginReqLevel;
        private BindingSource bsPouzivatel;
        private FlowLayoutPanel flowButtons;
        private Button btnKonfiguraciaSave;
        private Button btnKonfiguraciaExport;
        private Button btnKonfiguraciaImport;
        private FolderBrowserDialog folderBrowserDialog;
        private Panel pnlSearch;
        private TableLayoutPanel tableSearch;
        private Label lblSearchDateFrom;
        private DateTimePicker dateFrom;
        private Label lblSearchDateTo;
        private DateTimePicker dateTo;
        private Label lblSearchEvidencneCislo;
        private TextBox tbSearchEvidencneCislo;
        private Label lblSearchDruhDokumentu;
        private ComboBox cmbSearchDruhDokumentu;
        private Label lblSearchMeno;
        private TextBox tbSearchMeno;
        private Label lblSearchPriezvisko;
        private TextBox tbSearchPriezvisko;
        private Label lblSearchPodpisal;
        private TextBox tbSearchPodpisal;
        private Button btnSearch;
        private FlowLayoutPanel flowZaznamyButtons;
        private Button btnZaznamyExportCsv;
        private Button btnZaznamyImportDB;
        private Button btnZaznamyExportDB;
        private DataGridView gridZaznamy;
        private D.Convert.Data.Konverzia konverzia;
        private BindingSource bsZaznamyOkonverzii;
        private FlowLayoutPanel flowTypFormularaButtons;
        private Button btnTypFormDelete;
        private Button btnTypFormChange;
        private Button btnTypFormNew;
        private Button btnPredvolit;
        private TableLayoutPanel tableTypFormulara;
        private Label lblNazov;
        private Label lblTypKonverzie;
        private ComboBox cmbTypKonverzie;
        private ComboBox cmbNazov;
        private Label lblTypFormAdresarPreVystup;
        private TextBox tbTypFormAdresarPreVystup;
        private Label lblTypFormAutUkladatSubor;
        private CheckBox chkTypFormAutUkladatSubor;
        private Label lblFormatPovodnehoDokumentu;
        private ComboBox cmbFormatPovodnehoDokumentu;
        private Label lblNazovPovodnehoDokumentu;
        private TextBox tbNazovPovodnehoDokumentu;
        private Button btnTypFormAdresarPreVystup;
        private Button btnTypFormularaCancel;
        private Button btnTypFormularaSave;
        private Label lblDruhPovodnehoDokumentu;
        private ComboBox cmbDruhPovodnehoDokumentu;
        private ComboBox cmbFormatNovehoDokumentu;
        private Label lblFormatNovehoDokumentu;
        private BindingSource bsDruhDokumentu;
        private GroupBox groupCasovaPeciatkaProxy;
        private TableLayoutPanel tableProxy;
        private Label lblProxyUrl;
        private TextBox tbProxyUrl;
        private Label lblProxyMeno;
        private TextBox tbProxyMeno;
        private Label lblProxyHeslo;
        private TextBox tbProxyHeslo;
        private Label lblProxyDomena;
        private TextBox tbProxyDomena;
        private GroupBox groupCertFilter;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblPodpisovanieFilter;
        private TextBox tbPodpisovanieFilter;
        private Button btnFilterView;
        /// <summary>
        /// Form-level typed dataset field; OnFirstRun declares a local variable with the same name,
        /// which hides this field inside its timestamp update block.
        /// </summary>
        private Konfiguracia konfiguracia;
        private Label lblProxyPort;
        private TextBox tbProxyPort;
        private BindingSource bsFormatPodpisu;
        private TextBox tbAdresarPreVystup;
        private TableLayoutPanel tableWizardButtons;
        private DataGridViewTextBoxColumn valueDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn extCodeDataGridViewTextBoxColumn;
        private GroupBox groupFormatPodpisu;
        private TableLayoutPanel tablePodpisovanieFormatPodpisu;
        private Label lblPodpisovanieFormatPodpisu;
        private ComboBox cmbPodpisovanieFormatPodpisu;
        private Label lblAcceptInvalidSsl;
        private CheckBox chkAcceptInvalidSsl;
        private BindingSource bsTimestampAuthority;
        private Button btnLicenseInfo;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label lblLicenseNotice;
        private Panel pnlPager;
        private TableLayoutPanel tablePager;
        private Button btnFirstPage;
        private Label lblCurrentPage;
        private Label lblTotalPages;
        private Button btnNextPage;
        private Button btnLastPage;
        private Button btnPreviousPage;
        private Label lblRecordsPerPage;
        private ComboBox cmbRecordsPerPage;
        private Label lblTotalRecords;
        private Label lblTotalRecordsCount;
        private Label lblTotalPagesCount;
        private NumericUpDown numCurrentPage;
        private Button btnFrameworkVersion;
        private FlowLayoutPanel flowLayoutPanel2;
        private LinkLabel lnkEzzkZipTool;
        private D.Convert.L2EConversion.ucBezpecnostnePrvky ucBezpecnostnePrvky;
        private Label lblPocetListov;
        private TextBox tbPocetListov;
        private Label lblPocetStran;
        private TextBox tbPocetStran;
        private D.Convert.Common.ucFormatPapiera ucFormatyPapiera;
        private DataGridViewTextBoxColumn fyzickaOsobaMenoColumn;
        private DataGridViewTextBoxColumn idColumn;
        private DataGridViewTextBoxColumn fyzickaOsobaPriezviskoColumn;
        private DataGridViewTextBoxColumn fyzickaOsobaFunkciaColumn;
        private DataGridViewTextBoxColumn opravnenaOsobaNazovColumn;
        private DataGridViewTextBoxColumn opravnenaOsobaIcoColumn;
        private DataGridViewTextBoxColumn signCertColumn;
        private DataGridViewTextBoxColumn signCertNameColumn;
        private DataGridViewTextBoxColumn signCertIssuerColumn;
        private DataGridViewTextBoxColumn signCertSerialColumn;
        private DataGridViewTextBoxColumn signCertLocationColumn;
        private DataGridViewTextBoxColumn signaturePolicyIdColumn;
        private DataGridViewTextBoxColumn digestAlgUriColumn;
        private DataGridViewTextBoxColumn tsSslCertColumn;
        private DataGridViewTextBoxColumn tsSslCertNameColumn;
        private DataGridViewTextBoxColumn tsSslCertIssuerColumn;
        private DataGridViewTextBoxColumn tsSslCertSerialColumn;
        private DataGridViewTextBoxColumn tsSslCertLocationColumn;
        private DataGridViewTextBoxColumn verifyCertColumn;
        private DataGridViewTextBoxColumn verifyCertNameColumn;
        private DataGridViewTextBoxColumn verifyCertIssuerColumn;
        private DataGridViewTextBoxColumn verifyCertSerialColumn;
        private DataGridViewTextBoxColumn verifyCertLocationColumn;
        private DataGridViewButtonColumn colSubor;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colEvidencneCislo;
        private DataGridViewTextBoxColumn colDatumVykonaniaKonverzie;
        private DataGridViewTextBoxColumn colTypKonverzie;
        private DataGridViewTextBoxColumn colFormatPovodnehoDokumentu;
        private DataGridViewTextBoxColumn colFormatNovovzniknutehoDokumentu;
        private DataGridViewTextBoxColumn colFormatPapiera;
        private DataGridViewTextBoxColumn colInyFormat;
        private DataGridViewTextBoxColumn colDruhPovodnehoDokumentu;
        private DataGridViewTextBoxColumn colNazovPovodnehoDokumentu;
        private DataGridViewTextBoxColumn colPocetListov;
        private DataGridViewTextBoxColumn colPocetStran;
        private DataGridViewTextBoxColumn colFyzickaOsobaMeno;
        private DataGridViewTextBoxColumn colFyzickaOsobaPriezvisko;
        private DataGridViewTextBoxColumn colFyzickaOsobaFunkcia;
        private DataGridViewTextBoxColumn colOpravnenaOsobaNazov;
        private DataGridViewTextBoxColumn colOpravnenaOsobaIcoPravnickejOsoby;
        private DataGridViewTextBoxColumn colPouzityProstriedok;
        private DataGridViewTextBoxColumn colAutorizacneUdajePovodnehoDokumentu;
        private DataGridViewButtonColumn colVysledokOvereniaPlatnostiAutorizacie;
        private DataGridViewTextBoxColumn colBezpecnostnePrvkyDokumentu;
        private DataGridViewTextBoxColumn colHashDokumentu;
        private DataGridViewTextBoxColumn colFunkciaPreHash;
        private DataGridViewTextBoxColumn colPodpisal;

        #endregion ---------- Controls ------------

        #region ---------- Configure ------------

        /// <summary>
        /// Order matters here: controls must exist before anything touches them, and registry and
        /// first-run setup run before the signing tab is removed and the About page filled.
        /// Database creation runs last, after first-run setup may already have attempted it.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            gridCiselnik.AsOnWindows();

            ConfigureRegistry();

            // A window saved as minimized is reopened as Normal, so the form never starts hidden
            // in the taskbar; Maximized and Normal are restored as saved.
            WindowState = D.Convert.Properties.Settings.Default.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : D.Convert.Properties.Settings.Default.WindowState;

            // Setup runs when the settings file is absent from the versioned folder under the app
            // data path, or when the saved flag is still true. The flag is cleared and persisted
            // right after OnFirstRun returns, so the flag cannot trigger setup a second time,
            // though the file check still can.
            if (!File.Exists(Path.Combine(Common.Settings.PathToAppData, "1.0.0.0", "user.config")) || D.Convert.Properties.Settings.Default.FirstRunV3324121001)
            {
                OnFirstRun();
                D.Convert.Properties.Settings.Default.FirstRunV3324121001 = false;
                D.Convert.Properties.Settings.Default.Save();
            }

            // The signing settings page is taken out of the configuration tabs at start, so its
            // controls still exist but cannot be reached through that tab control.
            tabControlConfig.TabPages.Remove(tabPodpisovanie);

            #region autor, vydavatel
            // The About fields come from the version resource of the running executable, so they
            // follow the build metadata and not any saved settings.
            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
            tbAboutNazov.Text = myFileVersionInfo.ProductName;
            tbAboutVerzia.Text = myFileVersionInfo.ProductVersion;
            tbAboutAutor.Text = myFileVersionInfo.CompanyName;
            tbAboutCopyright.Text = myFileVersionInfo.LegalCopyright;
            #endregion autor, vydavatel

            #region UI fixes
            // Both calls only adjust how controls look and behave. Any exception is swallowed
            // after a forced collection, so a failure here never stops the form from opening.
            try
            {
                this.SetActiveControlColor(Color.LightCyan);
                tbProxyHeslo.SetPasswordTextboxOnFocus();
            }
            catch
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            #endregion

            // Runs on every start, whichever way the first-run branch went; that branch also calls
            // it when the database file is missing.
            Tools.CreateDatabase();
        }

        /// <summary>
        /// Keeps the current-user registry in step with where the program and its data live. Each
        /// value is written only when it is missing or differs from the current path, so once the
        /// registry matches, repeated starts leave it untouched.
        /// </summary>
        private static void ConfigureRegistry()
        {
            #region Registr
            const string keyLorbenia = @"SOFTWARE\Lorbenia\DConvert";
            // Opened writable; when the key is missing it is created, so reg is non-null for the
            // reads and writes below.
            RegistryKey reg = Registry.CurrentUser.OpenSubKey(keyLorbenia, true)
                              ?? Registry.CurrentUser.CreateSubKey(keyLorbenia, true);

            // ReSharper disable once PossibleNullReferenceException
            object appPath = reg.GetValue("ApplicationPath");
            // The comparison is an exact, case-sensitive match on the full path, so moving the
            // executable, or even a change in letter case in its path, triggers a rewrite.
            if (appPath == null || !appPath.ToString().Equals(Application.ExecutablePath))
            {
                reg.SetValue("ApplicationPath", Application.ExecutablePath);
            }

            object dataPath = reg.GetValue("DataPath");
            if (dataPath == null || !dataPath.ToString().Equals(Common.Settings.PathToAppData))
            {
                reg.SetValue("DataPath", Common.Settings.PathToAppData);
            }
            reg.Close();
            #endregion

            #region DLauncher
            const string keyDLauncher = @"SOFTWARE\Lorbenia\DLauncher2";
            // Opened read-only, only to test whether the launcher key exists; nothing under it is
            // written unless it does.
            reg = Registry.CurrentUser.OpenSubKey(keyDLauncher);
            if (reg != null)
            {
                // The probe handle is closed before reg is reassigned to the product key, so it is
                // not left open.
                reg.Close();
                const string keyLorbeniaProducts = @"SOFTWARE\Lorbenia\DLauncher2\Products\sk.lorbenia.dconvert.dotnet";
                reg = Registry.CurrentUser.OpenSubKey(keyLorbeniaProducts, true)
                      ?? Registry.CurrentUser.CreateSubKey(keyLorbeniaProducts, true);

                // ReSharper disable once PossibleNullReferenceException
                object dlPath = reg.GetValue("");
                // The value with an empty name is the key's default value; it must hold the full
                // path of the XML file that sits beside the executable.
                if (dlPath == null || !dlPath.ToString().Equals(Path.Combine(Application.StartupPath, @"sk.lorbenia.dconvert.dotnet.xml")))
                {
                    reg.SetValue("", Path.Combine(Application.StartupPath, @"sk.lorbenia.dconvert.dotnet.xml"));
                }
                reg.Close();
            }
            #endregion
        }

        /// <summary>
        /// One-time preparation of the per-user data folder. It creates the folder if needed,
        /// deletes the settings file, copies template files from the program folder when they are
        /// missing, refreshes two timestamp URLs in an existing configuration and makes sure the
        /// database exists. Every step adds a line to updateDetails, which is written to Update.log
        /// at the end.
        /// </summary>
        private void OnFirstRun()
        {
            // The first log line carries the UTC start time, so each setup run can be told apart
            // in the log.
            List<string> updateDetails = new List<string>
            {
                string.Format("First Run started at {0} UTC", DateTime.UtcNow)
            };

            // Created only when missing, so the copies below have a target folder.
            if (!Directory.Exists(Common.Settings.PathToAppData))
            {
                Directory.CreateDirectory(Common.Settings.PathToAppData);
                updateDetails.Add("Directory '" + Common.Settings.PathToAppData + "' created.");
            }
            else
            {
                updateDetails.Add("Directory '" + Common.Settings.PathToAppData + "' found.");
            }

            // This is the same file the constructor tests; it is deleted if present and the
            // outcome is logged either way. The constructor saves settings again after this method
            // returns.
            string configFile = Path.Combine(Common.Settings.PathToAppData, "1.0.0.0", "user.config");
            if (File.Exists(configFile))
            {
                File.Delete(configFile);
                updateDetails.Add(configFile+ " file found and deleted");
            }
            else
            {
                updateDetails.Add(configFile + " file not found");
            }

            #region vzor Konfiguracia.xml
            // An existing configuration is never overwritten by the template; only a missing one
            // is copied.
            string xmlFileName = Path.Combine(Common.Settings.PathToAppData, "Konfiguracia.xml");
            if (!File.Exists(xmlFileName))
            {
                try
                {
                    File.Copy(Path.Combine(Common.Settings.PathToExeFolder, "Konfiguracia.xml"), xmlFileName);
                    updateDetails.Add("File '" + xmlFileName + "' created.");
                }
                catch (Exception e)
                {
                    // A copy failure, such as a missing template, is logged with the full
                    // exception, and setup goes on with the next file.
                    updateDetails.Add($"File '{xmlFileName}' was not created. Exception:{Environment.NewLine}{e}");
                }
            }
            else
            {
                updateDetails.Add("File '" + xmlFileName + "' found.");
                // Rows 1 and 5 are brought back to the addresses of the template beside the
                // program. Without the template, or without such a row in it, they stay as they are.
                var template = new Konfiguracia();
                // If the template is absent, template stays empty, both URLs below are null and no
                // row is changed.
                if (File.Exists(Path.Combine(Common.Settings.PathToExeFolder, "Konfiguracia.xml")))
                    template.ReadXml(Path.Combine(Common.Settings.PathToExeFolder, "Konfiguracia.xml"));
                // The ?. yields null when the template has no row with that Id, which turns off
                // the update for that row.
                string tsaUrl1 = template.TimestampAuthority.FirstOrDefault(a => a.Id == 1)?.TimestampUrl;
                string tsaUrl5 = template.TimestampAuthority.FirstOrDefault(a => a.Id == 5)?.TimestampUrl;
                // && binds tighter than ||, so this is true when row 1 differs from a non-null
                // template URL, or when row 5 does. Example: template row 1 holds A and has no row
                // 5, and configuration row 1 holds B; the test is true and only row 1 is rewritten
                // to A. ToList takes a snapshot of the rows before they are checked.
                if (Common.Settings.Konfiguracia.TimestampAuthority.ToList().Any(a =>
                        a.Id == 1 && tsaUrl1 != null && !a.TimestampUrl.Equals(
                            tsaUrl1) ||
                        a.Id == 5 && tsaUrl5 != null && !a.TimestampUrl.Equals(tsaUrl5)))
                {
                    
                    // The edits go to the object returned by Common.Settings.Konfiguracia, which
                    // is assigned back through the setter below.
                    Konfiguracia konfiguracia = Common.Settings.Konfiguracia;
                    // The same tests as the Any above, applied row by row, so rows other than 1
                    // and 5, and rows that already match, are left alone.
                    foreach (Konfiguracia.TimestampAuthorityRow timestampAuthorityRow in konfiguracia.TimestampAuthority)
                    {
                        if (timestampAuthorityRow.Id == 1 && tsaUrl1 != null && !timestampAuthorityRow.TimestampUrl.Equals(tsaUrl1))
                        {
                            timestampAuthorityRow.TimestampUrl = tsaUrl1;
                        }
                        if (timestampAuthorityRow.Id == 5 && tsaUrl5 != null && !timestampAuthorityRow.TimestampUrl.Equals(tsaUrl5))
                        {
                            timestampAuthorityRow.TimestampUrl = tsaUrl5;
                        }
                    }
                    // AcceptChanges marks the edited rows as unchanged in the dataset before it is
                    // handed back through the setter.
                    konfiguracia.AcceptChanges();
                    Common.Settings.Konfiguracia = konfiguracia;
                    updateDetails.Add("TimestampAuthority.TimestampUrl updated.");
                }
            }
            #endregion

            #region vzor Ciselniky.xml
            // The same copy-if-missing rule as for the configuration, but an existing file is not
            // refreshed in any way.
            xmlFileName = Path.Combine(Common.Settings.PathToAppData, "Ciselniky.xml");
            if (!File.Exists(xmlFileName))
            {
                try
                {
                    File.Copy(Path.Combine(Common.Settings.PathToExeFolder, "Ciselniky.xml"), xmlFileName);
                    updateDetails.Add("File '" + xmlFileName + "' created.");
                }
                catch (Exception e)
                {
                    updateDetails.Add($"File '{xmlFileName}' was not created. Exception:{Environment.NewLine}{e}");
                }
            }
            else
            {
                updateDetails.Add("File '" + xmlFileName + "' found.");
            }
            #endregion

            #region vzor DB
            string dbFileName = Common.Settings.PathToDbFile;
            // The database is created only when its file is missing; an existing file is only
            // logged.
            if (!File.Exists(dbFileName))
            {
                try
                {
                    Tools.CreateDatabase();
                    updateDetails.Add("File '" + dbFileName + "' created.");
                }
                catch (Exception e)
                {
                    updateDetails.Add($"File '{dbFileName}' was not created. Exception:{Environment.NewLine}{e}");
                }
            }
            else
            {
                updateDetails.Add("File '" + dbFileName + "' found.");
            }
            #endregion

            // A failure to write the log is ignored, so setup never fails on logging alone.
            try
            {
                File.WriteAllLines(Path.Combine(Common.Settings.PathToAppData, "Update.log"), updateDetails);
            }
            catch
            {
                // nothing
            }
        }

        /// <summary>
        /// Binds the user picker and chooses its starting selection. If input parameters name a
        /// user by first name and surname, and at least one stored user matches both exactly, the
        /// list is narrowed to those users; otherwise the default user is selected when one is set.
        /// The first item is the fallback, and the notice and conversion buttons are then updated
        /// from the result.
        /// </summary>
        private void InitializeUsersCombo()
        {
            // Items show the SignCert column and carry Id as their value, so SelectedValue and
            // DefaultUser are compared as user Ids.
            cmbUserSelect.DataSource = bsPouzivatel;
            cmbUserSelect.DisplayMember = "SignCert";
            cmbUserSelect.ValueMember = "Id";

            #region predvoleny pouzivatel
            // Both name and surname must be non-blank to reach the narrowing branch. A blank one,
            // or missing input parameters or profile (the ?. yields null), falls through to the
            // default user.
            if (!string.IsNullOrWhiteSpace(Common.Settings.InputParams?.UserProfile?.Name))
            {
                if (!string.IsNullOrWhiteSpace(Common.Settings.InputParams?.UserProfile?.Surname))
                {
                    // The match is exact and case-sensitive on both fields. For example, name A
                    // and surname B match only a stored row holding exactly A and B, and not a row
                    // with a b.
                    if (Common.Settings.Pouzivatel.User.Any(u => u.FyzickaOsobaMeno.Equals(Common.Settings.InputParams.UserProfile.Name) && u.FyzickaOsobaPriezvisko.Equals(Common.Settings.InputParams.UserProfile.Surname)))
                    {
                        var dataSource = Common.Settings.Pouzivatel
                                                        .User
                                                        .Where(u => u.FyzickaOsobaMeno.Equals(Common.Settings.InputParams.UserProfile.Name) &&
                                                                    u.FyzickaOsobaPriezvisko.Equals(Common.Settings.InputParams.UserProfile.Surname))
                                                        .ToList();
                        // Replacing DataSource with the filtered list limits the picker to the
                        // matching users; bsPouzivatel is no longer its source, and DefaultUser is
                        // not applied in this branch.
                        cmbUserSelect.DataSource = dataSource;
                    }
                    else
                    {
                        // No stored user matches the input profile, so the picker keeps the full
                        // list and falls back to the default user.
                        if (Common.Settings.DefaultUser != null) cmbUserSelect.SelectedValue = Common.Settings.DefaultUser.Value;
                    }
                }
                else
                {
                    if (Common.Settings.DefaultUser != null) cmbUserSelect.SelectedValue = Common.Settings.DefaultUser.Value;
                }
            }
            else
            {
                if (Common.Settings.DefaultUser != null) cmbUserSelect.SelectedValue = Common.Settings.DefaultUser.Value;
            }

            // Catches a default user that is unset or not in the list, and any branch that left
            // nothing selected; with an empty list nothing is selected.
            if (cmbUserSelect.SelectedValue == null && cmbUserSelect.Items.Count > 0)
            {
                cmbUserSelect.SelectedItem = cmbUserSelect.Items[0];
            }
            #endregion

            // The notice is shown only when there are no users to pick.
            lblUserNotice.Visible = cmbUserSelect.Items.Count <= 0;
            // Called last, after the selection and the notice are settled.
            SetAccessToConversionButtons();
        }
    }
    #endregion
}

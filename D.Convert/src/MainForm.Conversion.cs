/*
 * Decides which conversion wizards the main window offers, and starts them. On load it validates
 * the license and turns each valid license's user data into access flags. It then loads users,
 * code lists and configuration into binding sources and fills the combo boxes. Each wizard button
 * checks its flag again, along with the selected user's settings and certificates; SetWizard then
 * checks the signing components and the registry login before docking a new wizard in the
 * conversion tab. GetLicense must run before ChceckLicenseExpiration, which does nothing while no
 * license box exists. On closing, the temp folder named after the product is removed and the
 * window state is saved.
 */
using Lorbenia.Commerce.Tools;
using Lorbenia.Licensing.Client;
using D.Convert.Common;
using D.Convert.Data;
using D.Convert.E2LConversion;
using D.Convert.L2EConversion;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Environment = System.Environment;
using ProductDefinition = Lorbenia.Licensing.Client.Dol.ProductDefinition;
using LicenseBoxConfiguration = Lorbenia.Licensing.Client.Dol.LicenseBoxConfiguration;
using LicenseParameters = Lorbenia.Licensing.Client.Dol.LicenseParameters;
using LicenseAccess = D.Convert.Common.Settings.LicenseAccess;
using System.Collections.Generic;

namespace D.Convert
{
    public sealed partial class MainForm : Form
    {
        private void SetAccessToConversionButtons()
        {
            // The pattern fails for a null or non-int SelectedValue, and ids of zero or less are
            // rejected, so with no real user chosen both buttons are disabled whatever the license
            // grants.
            var userValid = cmbUserSelect.SelectedValue is int id && id > 0;
            btnE2LWizardStart.Enabled = userValid && LicenseAccessTo.HasFlag(LicenseAccess.EtoL);
            btnL2EWizardStart.Enabled = userValid && LicenseAccessTo.HasFlag(LicenseAccess.LtoE);

            // LicenseInfo is set only by a valid license with empty user data; without it, the
            // notice label is shown as a clickable invitation to add a license.
            if (LicenseAccessTo.HasFlag(LicenseAccess.LicenseInfo))
            {
                lblLicenseNotice.Visible = false;
            }
            else
            {
                lblLicenseNotice.Text = "Sprístupniť ďalší typ konverzie môžete pridaním licencie, kliknutím na tento odkaz";
                lblLicenseNotice.Visible = true;
            }

            // When input parameters were supplied, each button's visibility follows the requested
            // conversion type, so at most one stays visible; the enabled state set above is left
            // as it is.
            if (Settings.InputParams != null)
            {
                btnE2LWizardStart.Visible = Settings.InputParams.ConversionType == InputParamsCTypeConversionType.LocalToExternal;
                btnL2EWizardStart.Visible = Settings.InputParams.ConversionType == InputParamsCTypeConversionType.ExternalToLocal;
            }
        }

        /// <summary>
        /// Inicializuje riadiace prvky v podokne pre zadávanie
        /// parametrov pretransformácie.
        /// </summary>
        private void InitializeComboBoxes()
        {
            #region Predvolena inicializacia UI pre sablony

            
            // Sorting the shared DefaultView affects every control bound to that same view.
            ciselniky.TypFormulara.DefaultView.Sort = "Nazov ASC";
            cmbNazov.DataSource = ciselniky.TypFormulara.DefaultView;
            cmbNazov.ValueMember = "Id";
            cmbNazov.DisplayMember = "Nazov";

            ciselniky.TypKonverzie.DefaultView.Sort = "Value ASC";
            cmbTypKonverzie.DataSource = ciselniky.TypKonverzie.DefaultView;
            cmbTypKonverzie.ValueMember = "Id";
            cmbTypKonverzie.DisplayMember = "Value";

            ciselniky.FormatDokumentu.DefaultView.Sort = "Value ASC";
            cmbFormatPovodnehoDokumentu.DataSource = ciselniky.FormatDokumentu.DefaultView;
            cmbFormatPovodnehoDokumentu.ValueMember = "Id";
            cmbFormatPovodnehoDokumentu.DisplayMember = "Value";

            // Clone copies only the schema and ImportRow copies the rows. The separate table keeps
            // this combo's selection independent of the source-format combo, because WinForms
            // controls bound to the same data source on one form share a current position.
            var wrkCiselnikDocFormats = (Ciselniky.FormatDokumentuDataTable)ciselniky.FormatDokumentu.Clone();
            foreach (Ciselniky.FormatDokumentuRow row in ciselniky.FormatDokumentu.Rows)
            {
                wrkCiselnikDocFormats.ImportRow(row);
            }
            wrkCiselnikDocFormats.DefaultView.Sort = "Value ASC";
            cmbFormatNovehoDokumentu.DataSource = wrkCiselnikDocFormats.DefaultView;
            cmbFormatNovehoDokumentu.ValueMember = "Id";
            cmbFormatNovehoDokumentu.DisplayMember = "Value";

            ciselniky.DruhPovodnehoDokumentu.DefaultView.Sort = "Value ASC";
            cmbDruhPovodnehoDokumentu.DataSource = ciselniky.DruhPovodnehoDokumentu.DefaultView;
            cmbDruhPovodnehoDokumentu.ValueMember = "Id";
            cmbDruhPovodnehoDokumentu.DisplayMember = "Value";

            var wrkCiselnikDocType = (Ciselniky.DruhPovodnehoDokumentuDataTable)ciselniky.DruhPovodnehoDokumentu.Clone();
            foreach (Ciselniky.DruhPovodnehoDokumentuRow row in ciselniky.DruhPovodnehoDokumentu.Rows)
            {
                wrkCiselnikDocType.ImportRow(row);
            }
            // Rows.Add takes values in column order, Id then Value; this extra row with id -1 is
            // the search filter's choice for all kinds, and it exists only in the copy, not in the
            // shared code list.
            wrkCiselnikDocType.Rows.Add("-1", "(všetky)");

            wrkCiselnikDocType.DefaultView.Sort = "Value ASC";
            cmbSearchDruhDokumentu.DataSource = wrkCiselnikDocType.DefaultView;
            cmbSearchDruhDokumentu.ValueMember = "Id";
            cmbSearchDruhDokumentu.DisplayMember = "Value";
            // Selecting -1 works because the extra row was added before binding, so the search
            // starts on the all-kinds entry.
            cmbSearchDruhDokumentu.SelectedValue = -1;

            #endregion
            
            // The code-list selector is set to its first item before the form-type values are
            // filled in.
            cmbCiselnik.SelectedIndex = 0;
            SetTypFormularaValues();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The license is resolved before anything else, so every later step sees final
            // LicenseAccessTo flags, and ChceckLicenseExpiration needs the _licenseBox that
            // GetLicense creates.
            GetLicense();
            ChceckLicenseExpiration();

            // A load failure is only reported; the method continues with whatever was assigned
            // before the exception.
            try
            {
                pouzivatel = Settings.Pouzivatel;
                bsPouzivatel.DataSource = pouzivatel;
                bsPouzivatel.Sort = "Id";

                Tools.NacitajZoradCiselniky(ref ciselniky);
                konfiguracia = Settings.Konfiguracia;

                // These binding sources all share one configuration object, so an edit through any
                // of them changes the same data.
                bsFormatPodpisu.DataSource = konfiguracia;
                bsPdfPluginReqLevel.DataSource = konfiguracia;
                bsNastavenia.DataSource = konfiguracia;
                bsPodpisovanie.DataSource = konfiguracia;
                bsZaznamOKonverzii.DataSource = konfiguracia;
            }
            catch (Exception exc)
            {
                ErrorForm.Show("Načítanie konfiguračných dát zlyhalo.", exc);
            }

            // Only the first settings row is read; with no rows the else branch runs. Assigning
            // null removes every validation handler in the process, including one added on an
            // earlier load, while += only appends this form's handler.
            if (konfiguracia.Nastavenia.Count > 0 && konfiguracia.Nastavenia[0].AcceptInvalidSsl)
            {
                ServicePointManager.ServerCertificateValidationCallback += ServerCertificateValidationCallback;
            }
            else
            {
                ServicePointManager.ServerCertificateValidationCallback = null;
                GC.Collect();
            }

            // The combos are filled only after the data above has been loaded, because they bind
            // to those tables.
            InitializeUsersCombo();
            InitializeComboBoxes();
            SetStatusTypFormularaControls(false);
        }

        private void GetLicense()
        {
            try
            {
                // Configuration for the license library: product identity and keys, the license
                // folder from Settings, Slovak UI texts, and offline mode turned off.
                var configuration = new LicenseBoxConfiguration
                {
                    DaysLeftToShowWarning = 30,
                    Product = new ProductDefinition
                    {
                        ID = 5,
                        Name = "D.Convert",
                        MajorVersion = 2,
                        MinorVersion = 0,
                        EncryptionKey = "YOUR_ENCRYPTION_KEY",
                        PersistenceKey = "{00000000-0000-0000-0000-000000000000}"
                    },
                    PublicKey = "<RSAKeyValue><Modulus>YOUR_PUBLIC_KEY_MODULUS</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>",
                    CommunicationEncryptionKey = "{00000000-0000-0000-0000-000000000000}",
                    EshopUrl = "https://www.eshop.example/web/login",
                    LicenseFilesPath = Settings.PathToLicense,
                    Language = Lorbenia.Licensing.Localization.SupportedLanguages.sk,
                    OfflineModeDisabled = true
                };
                
                // ??= creates the license box only on the first call, so later calls reuse the
                // same instance and owner window.
                _licenseBox ??= new DotNetLicenseBox(configuration) { Owner = this };

                // Fallback chain: when validation fails, migration is tried first; activation is
                // offered only if migration returns false. Either success validates again, which
                // refreshes licenseParameters.
                var valid = _licenseBox.ValidateLicense(out List<LicenseParameters> licenseParameters);

                if (!valid)
                {
                    if (_licenseBox.MigrateLicense())
                    {
                        valid = _licenseBox.ValidateLicense(out licenseParameters);
                    }
                    else if (_licenseBox.ActivateLicense(null, NotificationTools.LicenseActivationText))
                    {
                        valid = _licenseBox.ValidateLicense(out licenseParameters);
                    }
                }

                if (valid)
                {
                    // Flags are OR-ed, so several licenses add up and flags set earlier are kept.
                    // Example: user data "e2l;L2E" grants both EtoL and LtoE, since IndexOf
                    // ignores case, while a license with empty user data grants only LicenseInfo.
                    foreach (var license in licenseParameters.Where(license => license.IsValid()))
                    {
                        if (string.IsNullOrEmpty(license.UserData))
                            LicenseAccessTo |= LicenseAccess.LicenseInfo;
                        else
                        {
                            if (license.UserData.IndexOf("L2E", StringComparison.OrdinalIgnoreCase) >= 0)
                                LicenseAccessTo |= LicenseAccess.LtoE;
                            if (license.UserData.IndexOf("E2L", StringComparison.OrdinalIgnoreCase) >= 0)
                                LicenseAccessTo |= LicenseAccess.EtoL;
                        }
                    }
                }
                else
                {
                    // Resetting to None leaves both wizard buttons disabled and the license notice
                    // visible.
                    LicenseAccessTo = LicenseAccess.None;
                    MessageBox.Show("Aplikáciu nie je možné využívať bez platnej licencie.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception exc)
            {
                // After an exception, LicenseAccessTo keeps whatever flags it already had.
                ErrorForm.Show("Pri získavaní/overovaní licencie nastala chyba", exc);
            }
        }

        private void ChceckLicenseExpiration()
        {
            // The box is null when GetLicense threw before creating it.
            if (_licenseBox == null)
                return;

            try
            {
                var (showNotification, days) = _licenseBox.DaysUntilLicenseExpiredNotify();

                if (!_licenseBox.IsValid)
                {
                    // The expired dialog appears only for a negative day count; a null or
                    // non-negative value skips it, but an invalid license still gets the
                    // activation prompt.
                    if (days is < 0)
                        NotificationTools.ShowLicenseExpiredModal(_licenseBox.GetMostRecentLicenseExpirationDate(), this);

                    _licenseBox.ActivateLicense(null, NotificationTools.LicenseActivationText);
                }
                else
                {
                    if (showNotification)
                        NotificationTools.ShowLicenseExpiringModal(days, this);
                }
            }
            catch { }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Confirmation is asked only while a wizard exists and is not silently resetting; any
            // answer other than Yes cancels the close and skips the cleanup below.
            if (Wizard != null && !Wizard.DoSilentReset && MessageBox.Show(this, "Chcete skutočne ukončiť aplikáciu?", "Ukončenie aplikácie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                e.Cancel = true;
            else
            {
                if (Directory.Exists(Path.Combine(Path.GetTempPath(), Application.ProductName)))
                {
                    try
                    {
                        // The recursive delete removes the application's temp files; failures are
                        // ignored so closing is never blocked.
                        Directory.Delete(Path.Combine(Path.GetTempPath(), Application.ProductName), true);
                    }
                    catch
                    {
                    } //byva problem s mazanim obsahu
                }
                // Saving the window state lets the next start restore it.
                Properties.Settings.Default.WindowState = WindowState;
                Properties.Settings.Default.Save();
                // Only a negative exit code is replaced; zero and positive codes are kept
                // unchanged.
                if (Environment.ExitCode < 0)
                    Environment.ExitCode = 610;
            }
        }

        private void cmbUserSelect_Leave(object sender, EventArgs e)
        {
            // Nothing happens when the selection is not an int or already equals the stored
            // default.
            if (cmbUserSelect.SelectedValue is int result && Settings.DefaultUser != result)
            {
                Settings.DefaultUser = result;
                // The window takes the stored copy, which holds the new default.
                bsPouzivatel.DataSource = pouzivatel = Settings.Pouzivatel;
                // The user combo is rebuilt from the reloaded copy so it matches the new default.
                InitializeUsersCombo();
            }
        }

        /// <summary>
        /// Returns default, which is null for these wizard classes, when the signing components or
        /// the registry login are missing, or when the wizard gets no evidence number; callers
        /// assign the result to Wizard, so a failed start clears it and closing then skips the
        /// confirmation.
        /// </summary>
        private T SetWizard<T>(int userId)
            where T : WizardControl, new()
        {
            if (!CheckDSigner())
            {
                ErrorForm.Show("Pre vykonanie zaručenej konverzie musíte disponovať klientskymi aplikáciami D.Suite/eIDAS" +
                               $" pre vyhotovenie kvalifikovaného elektronického podpisu." +
                               $" Po nainštalovaní aplikácií môžete pokračovať v procese konverzie.", showInfo: false);
                return default;
            }

            if (!CheckEzzkLogin(userId))
            {
                MessageBox.Show("Vybraný používateľ nemá zadané prihlasovacie údaje pre prístup do centrálnej" +
                                " evidencie záznamov o konverzii." +
                                Environment.NewLine + "Môžete ich zadať v nastaveniach aplikácie na záložke" +
                                " Používatelia.", "Upozornenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return default;
            }

            var wizard = new T();
            wizard.SetUser(pouzivatel.User.FindById(userId));

            // SetUser is expected to produce an evidence number; without one the new wizard is
            // dropped and never added to the tab.
            if (string.IsNullOrEmpty(wizard.ConversionEvidenceNumber))
            {
                return default;
            }

            // The wizard is docked to fill the tab and brought to the front, so it covers the
            // tab's other controls.
            tabKonverzia.Controls.Add(wizard);
            wizard.Dock = DockStyle.Fill;
            wizard.Show();
            wizard.BringToFront();

            return wizard;
        }

        private void btnL2EWizardStart_Click(object sender, EventArgs e)
        {
            // The flag is checked here as well as in the button's enabled state, so the wizard
            // cannot start without the license.
            if (!LicenseAccessTo.HasFlag(LicenseAccess.LtoE))
                return;

            // Checking the row count first keeps the [0] index from throwing on an empty table;
            // the field must be non-null and non-empty.
            if (Settings.Konfiguracia.Nastavenia.Rows.Count == 0 || Settings.Konfiguracia.Nastavenia[0].IsPouzityProstriedokNull() || String.IsNullOrEmpty(Settings.Konfiguracia.Nastavenia[0].PouzityProstriedok))
            {
                MessageBox.Show("Vyplňte prosím položku Použitý prostriedok v nastaveniach aplikácie.", "Upozornenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The cast relies on SetAccessToConversionButtons enabling the button only while
            // SelectedValue is a positive int.
            var user = pouzivatel.User.FindById((int)cmbUserSelect.SelectedValue);
            // Passing false skips the verification-service certificate, which only the E2L path
            // needs.
            if (!CheckCertificates(user, false))
                return;

            Wizard = SetWizard<L2EConversion.Wizard>(user.Id);
        }

        private void btnE2LWizardStart_Click(object sender, EventArgs e)
        {
            if (!LicenseAccessTo.HasFlag(LicenseAccess.EtoL))
                return;

            var user = pouzivatel.User.FindById((int)cmbUserSelect.SelectedValue);
            // E2L needs either a verification certificate or a verification login name. When both
            // are null or blank, a legal notice offers to open the e-shop, and the wizard does not
            // start whatever the answer.
            if ((user.IsVerifyCertNull() || string.IsNullOrWhiteSpace(user.VerifyCert))
                && (user.IsVerifyLoginNameNull() || string.IsNullOrWhiteSpace(user.VerifyLoginName)))
            {
                if (MessageBox.Show("Osoba vykonávajúca konverziu v zmysle § 3 ods. 4 Vyhlášky č. 70/2021 Z. z. Ministerstva investícií, regionálneho rozvoja a informatizácie Slovenskej republiky z 12. februára 2021 o zaručenej konverzii je od 1. marca 2022 povinná použiť pre kontrolu platnosti elektronických podpisov/pečatí kvalifikovanú službu validácie kvalifikovaných elektronických podpisov/elektronických pečatí.\r\n\r\nPrejsť do elektronického obchodu?", "Upozornenie",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    Process.Start("https://www.eshop.example/shop/product/sluzba-overenia-elektronickeho-podpisu-675?category=21#attr=692");
                }
                return;
            }

            // Passing true also checks the verification-service certificate.
            if (!CheckCertificates(user, true))
                return;

            Wizard = SetWizard<E2LConversion.Wizard>(user.Id);
        }

        /// <summary>
        /// Skontroluje, či je k dispozícií DSigner.
        /// </summary>
        private static bool CheckDSigner()
        {
            try
            {
                // Only the first signing row is read. Each of the two formats requires its three
                // ProgIDs to resolve, and any other format passes without checks; an exception,
                // such as a missing row, also counts as unavailable.
                if (Settings.Konfiguracia.Podpisovanie[0].VystupnyFormatPodpisu == (int)Settings.SignatureType.XAdES_ZEP)
                {
                    if (Tools.GetTypeFromProgID("DSig.XmlPlugin") == null)
                    {
                        return false;
                    }

                    if (Tools.GetTypeFromProgID("DSig.PdfPlugin") == null)
                    {
                        return false;
                    }

                    if (Tools.GetTypeFromProgID("DSig.XadesSig") == null)
                    {
                        return false;
                    }
                }
                else if (Settings.Konfiguracia.Podpisovanie[0].VystupnyFormatPodpisu == (int)Settings.SignatureType.ASiC)
                {
                    if (Tools.GetTypeFromProgID("DSig.XmlBpPlugin") == null)
                    {
                        return false;
                    }

                    if (Tools.GetTypeFromProgID("DSig.PdfBpPlugin") == null)
                    {
                        return false;
                    }

                    if (Tools.GetTypeFromProgID("Dsig.XadesBpSig") == null)
                    {
                        return false;
                    }
                }
            }
            catch
            {
                // Ak nastala chyba pri získavaní typu z programID,
                // tak DSigner pravdepodobne nie je k dispozícií.
                return false;
            }

            return true;
        }

        private static bool CheckEzzkLogin(int userId)
        {
            // Both the registry user name and the password must be non-null and non-blank for the
            // login to count as present.
            var user = Settings.Pouzivatel.User.FindById(userId);
            return !user.IsEzzkUserNameNull() &&
                   !string.IsNullOrWhiteSpace(user.EzzkUserName.Trim()) &&
                   !user.IsEzzkPasswordNull() &&
                   !string.IsNullOrWhiteSpace(user.EzzkPassword);
        }

        /// <summary>
        /// Skontroluje platný zadaný certifikát v aktuálnom certifikačnom úložisku.
        /// </summary>
        private bool CheckCertificates(Pouzivatel.UserRow user, bool verifyCert)
        {
            // predvolený certifikát
            try
            {
                // Certificates are looked up in the current user's personal store. The signing
                // certificate is always required, while the time-stamp and verification
                // certificates are checked only when both their issuer and serial are filled in.
                // The first failure shows only the exception message and returns false, so later
                // certificates are not checked.
                Tools.GetCertificateFromStore(user.SignCertIssuer, user.SignCertSerial, true, StoreName.My, StoreLocation.CurrentUser);
            }
            catch (Exception exc)
            {
                ErrorForm.Show("Pri kontrole predvoleného podpisového certifikátu sa našla chyba.", exc.Message, showInfo: false);
                return false;
            }
            // predvolený certifikát časových pečiatok

            if (!user.IsTsSslCertIssuerNull() && !string.IsNullOrEmpty(user.TsSslCertIssuer)
                && !user.IsTsSslCertSerialNull() && !string.IsNullOrEmpty(user.TsSslCertSerial))
            {
                try
                {
                    Tools.GetCertificateFromStore(user.TsSslCertIssuer, user.TsSslCertSerial, true, StoreName.My, StoreLocation.CurrentUser);
                }
                catch (Exception exc)
                {
                    ErrorForm.Show("Pri kontrole predvoleného certifikátu pre časové pečiatky sa našla chyba.", exc.Message, showInfo: false);
                    return false;
                }
            }

            // predvolený certifikát pre EŠOČP
            if (verifyCert && !user.IsVerifyCertIssuerNull() && !string.IsNullOrEmpty(user.VerifyCertIssuer)
                && !user.IsVerifyCertSerialNull() && !string.IsNullOrEmpty(user.VerifyCertSerial))
            {
                try
                {
                    Tools.GetCertificateFromStore(user.VerifyCertIssuer, user.VerifyCertSerial, true, StoreName.My, StoreLocation.CurrentUser);
                }
                catch (Exception exc)
                {
                    ErrorForm.Show("Pri kontrole predvoleného certifikátu pre službu overenia sa našla chyba.", exc.Message, showInfo: false);
                    return false;
                }
            }

            return true;
        }

        private void lblLicenseNotice_Click(object sender, EventArgs e)
        {
            LicenseInfo();
        }

        private void lblLicenseNotice_MouseMove(object sender, MouseEventArgs e)
        {
            // The form's cursor changes to a hand over the notice to mark it as a link; MouseLeave
            // restores the default cursor.
            Cursor = System.Windows.Forms.Cursors.Hand;
        }

        private void lblLicenseNotice_MouseLeave(object sender, EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.Default;
        }
    }
}

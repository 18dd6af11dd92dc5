/*
 * Backs the part of the main form that edits form types (the "Typ formuláru" region) and the
 * handlers for the configuration and user tabs. Picking a name in cmbNazov calls
 * SetTypFormularaValues, which copies the matching row from the ciselniky dataset into the
 * controls and the two user controls. ValidateTypFormulara checks those controls and marks each
 * bad label in red. The save, import and add-user handlers first refuse to act while the wizard
 * has a conversion in progress. They then hand the konfiguracia or pouzivatel datasets to Settings
 * and rebuild the users combo.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using Lorbenia.Common;

using static D.Convert.Common.Settings;
using System.Security.Cryptography.X509Certificates;
using D.Convert.Common;
using Lorbenia.Licensing.Client;
using Lorbenia.Commerce.Tools;
using Lorbenia.Licensing.Common;

namespace D.Convert
{
    public sealed partial class MainForm : Form
    {
        #region Typ formuláru       

        /// <summary>
        /// Collects the text of every label whose field is missing or invalid into validateErrors
        /// and paints that label Firebrick, resetting valid ones to the default colour. It returns
        /// true only when nothing was collected. Each label after the first is prefixed with a
        /// newline, so an empty name plus an unset target format gives the name label's text, a
        /// newline, then the target-format label's text.
        /// </summary>
        private bool ValidateTypFormulara(out string validateErrors)
        {
            validateErrors = string.Empty;


            Color defaultLabelColor = DefaultForeColor;
            Color errLabelColor = Color.Firebrick;

            if (string.IsNullOrWhiteSpace(cmbNazov.Text))
            {
                validateErrors += lblNazov.Text;
                lblNazov.ForeColor = errLabelColor;
            }
            else
            {
                lblNazov.ForeColor = defaultLabelColor;
            }

            // A combo counts as unset when nothing is selected or its value is negative;
            // SetTypFormularaValues uses -1 to mean "no selection".
            if (cmbTypKonverzie.SelectedValue == null || (int)cmbTypKonverzie.SelectedValue < 0)
            {
                validateErrors += Environment.NewLine + lblTypKonverzie.Text;
                lblTypKonverzie.ForeColor = errLabelColor;
            }
            else
            {
                lblTypKonverzie.ForeColor = defaultLabelColor;
            }

            if (cmbFormatPovodnehoDokumentu.SelectedValue == null || (int)cmbFormatPovodnehoDokumentu.SelectedValue < 0)
            {
                validateErrors += Environment.NewLine + lblFormatPovodnehoDokumentu.Text;
                lblFormatPovodnehoDokumentu.ForeColor = errLabelColor;
            }
            else
            {
                lblFormatPovodnehoDokumentu.ForeColor = defaultLabelColor;
            }

            if (cmbFormatNovehoDokumentu.SelectedValue == null || (int)cmbFormatNovehoDokumentu.SelectedValue < 0)
            {
                validateErrors += Environment.NewLine + lblFormatNovehoDokumentu.Text;
                lblFormatNovehoDokumentu.ForeColor = errLabelColor;
            }
            else
            {
                lblFormatNovehoDokumentu.ForeColor = defaultLabelColor;
            }

            if (string.IsNullOrWhiteSpace(tbNazovPovodnehoDokumentu.Text))
            {
                validateErrors += Environment.NewLine + lblNazovPovodnehoDokumentu.Text;
                lblNazovPovodnehoDokumentu.ForeColor = errLabelColor;
            }
            else
            {
                lblNazovPovodnehoDokumentu.ForeColor = defaultLabelColor;
            }

            if (cmbDruhPovodnehoDokumentu.SelectedValue == null || (int)cmbDruhPovodnehoDokumentu.SelectedValue < 0)
            {
                validateErrors += Environment.NewLine + lblDruhPovodnehoDokumentu.Text;
                lblDruhPovodnehoDokumentu.ForeColor = errLabelColor;
            }
            else
            {
                lblDruhPovodnehoDokumentu.ForeColor = defaultLabelColor;
            }

            // An empty box means no value and passes. A value that is present must be at least 1; one
            // that is no number (or too large for one) counts as 0.
            int? pocetListov = !String.IsNullOrEmpty(tbPocetListov.Text) ? (int?)(int.TryParse(tbPocetListov.Text, out int listy) ? listy : 0) : null;
            // Traced: "" gives null and passes, "5" gives 5 and passes, "-3" gives -3 and fails,
            // "abc" gives 0 and fails.
            if (pocetListov.HasValue && pocetListov <= 0)
            {
                validateErrors += Environment.NewLine + lblPocetListov.Text + " musí byť väčší ako 0";
                lblPocetListov.ForeColor = errLabelColor;
            }
            else
            {
                lblPocetListov.ForeColor = defaultLabelColor;
            }

            int? pocetStran = !String.IsNullOrEmpty(tbPocetStran.Text) ? (int?)(int.TryParse(tbPocetStran.Text, out int strany) ? strany : 0) : null;
            if (pocetStran.HasValue && pocetStran <= 0)
            {
                validateErrors += Environment.NewLine + lblPocetStran.Text + " musí byť väčší ako 0";
                lblPocetStran.ForeColor = errLabelColor;
            }
            else
            {
                lblPocetStran.ForeColor = defaultLabelColor;
            }

            // The two user controls run their own validation here with null arguments; what they
            // find does not enter validateErrors or the return value.
            ucFormatyPapiera.ValidateFormData(null);
            ucBezpecnostnePrvky.ValidateFormData(null, null);

            return string.IsNullOrEmpty(validateErrors);
        }

        /// <summary>
        /// Switches the form-type detail controls between editable and read-only. cmbTypKonverzie
        /// is disabled in both states; every other control listed follows enabled.
        /// </summary>
        private void SetStatusTypFormularaControls(bool enabled)
        {
            cmbTypKonverzie.Enabled = false;
            tbNazovPovodnehoDokumentu.ReadOnly = !enabled;
            cmbDruhPovodnehoDokumentu.Enabled = enabled;
            tbPocetListov.ReadOnly = !enabled;
            tbPocetStran.ReadOnly = !enabled;
            btnTypFormAdresarPreVystup.Enabled = enabled;
            chkTypFormAutUkladatSubor.Enabled = enabled;
            ucFormatyPapiera.Enabled = enabled;
            ucBezpecnostnePrvky.Enabled = enabled;
        }

        /// <summary>
        /// Fills the form-type controls from the ciselniky row whose Id is cmbNazov's selected
        /// value. With no selection it first clears the controls. It stops early when the value is
        /// not an int or the operation type is not Konverzia, so the button text and button states
        /// at the end change only in that case.
        /// </summary>
        private void SetTypFormularaValues()
        {
            if (cmbNazov.SelectedValue == null)
            {
                cmbFormatPovodnehoDokumentu.SelectedValue = -1;
                cmbFormatNovehoDokumentu.SelectedValue = -1;
                cmbDruhPovodnehoDokumentu.SelectedValue = -1;
                tbNazovPovodnehoDokumentu.Clear();
                tbPocetListov.Clear();
                tbPocetStran.Clear();

                chkTypFormAutUkladatSubor.Checked = false;
                tbTypFormAdresarPreVystup.Clear();
            }

            // A null SelectedValue also fails this test, so the cleared state from the block above
            // is left as it is.
            if (!(cmbNazov.SelectedValue is int))
                return;

            if (_typOperacie != OperationType.Konverzia)
                return;

            // FirstOrDefault yields null when no row has this Id; the controls then keep their
            // previous values and only the buttons below are refreshed.
            var tfRow = ciselniky.TypFormulara
                                              .FirstOrDefault(tf => tf.Id == (int)cmbNazov.SelectedValue);

            if (tfRow != null)
            {
                cmbTypKonverzie.SelectedValue = tfRow.TypKonverzie;
                cmbFormatPovodnehoDokumentu.SelectedValue = tfRow.FormatPovodnehoDokumentu;
                cmbFormatNovehoDokumentu.SelectedValue = tfRow.FormatNovehoDokumentu;
                // Nullable columns are checked with their Is…Null methods before being read,
                // because a typed DataRow throws when a DBNull column is read. Missing values
                // become -1 for combos, null for text boxes and false for the check box.
                cmbDruhPovodnehoDokumentu.SelectedValue = tfRow.IsDruhPovodnehoDokumentuNull() ? -1 : tfRow.DruhPovodnehoDokumentu;
                tbNazovPovodnehoDokumentu.Text = tfRow.IsNazovPovodnehoDokumentuNull() ? null : tfRow.NazovPovodnehoDokumentu;
                tbPocetListov.Text = tfRow.IsPocetListovPovodnehoDokumentuNull() ? null : tfRow.PocetListovPovodnehoDokumentu;
                tbPocetStran.Text = tfRow.IsPocetStranPovodnehoDokumentuNull() ? null : tfRow.PocetStranPovodnehoDokumentu;

                tbTypFormAdresarPreVystup.Text = tfRow.IsAdresarPreVystupNull() ? null : tfRow.AdresarPreVystup;
                chkTypFormAutUkladatSubor.Checked = tfRow.IsAutomatickyUkladatVystupNull() ? false : tfRow.AutomatickyUkladatVystup;

                // Paper formats linked to this form type are sorted by the text of their format
                // (rows with no format or an unknown Id sort by null), then by InyFormat, then by
                // Id, so the list order is stable.
                var uniqueFormatyPapiera = ciselniky.FormatyPapiera
                                                    .Where(fp => fp.TypFormulara == tfRow.Id)
                                                    .OrderBy(fp => fp.IsFormatPapieraNull() ? null :
                                                                   ciselniky.FormatPapiera.FindById(fp.FormatPapiera)?.Value)
                                                    .ThenBy(fp => fp.InyFormat)
                                                    .ThenBy(fp => fp.Id)
                                                    .ToList();

                // The form-type row can carry its own paper format as well. It is appended as an
                // extra row built on a new, separate FormatyPapiera table, so it is not added to
                // ciselniky, and it comes after the sorted entries.
                if (!tfRow.IsFormatPapieraNull())
                {
                    var fpRow = new Data.Ciselniky.FormatyPapieraDataTable().NewFormatyPapieraRow();
                    fpRow.FormatPapiera = tfRow.FormatPapiera;

                    if (!tfRow.IsInyFormatNull())
                        fpRow.InyFormat = tfRow.InyFormat;

                    uniqueFormatyPapiera.Add(fpRow);
                }

                ucFormatyPapiera.SetData(uniqueFormatyPapiera);

                // Security elements are ordered by sheet, then by page. A missing value maps to
                // Int32.MaxValue, so for example rows with sheet 1, sheet 3 and no sheet come out
                // in that order. Ties are broken by the placement text, then the description text,
                // then Id.
                var uniqueBezpecnostnePrvky = ciselniky.BezpecnostnePrvky
                                                       .Where(bp => bp.TypFormulara == tfRow.Id)
                                                       .OrderBy(bp => bp.IsVyskytNaListeNull() ? Int32.MaxValue : bp.VyskytNaListe)
                                                       .ThenBy(bp => bp.IsVyskytNaStraneNull() ? Int32.MaxValue : bp.VyskytNaStrane)
                                                       .ThenBy(bp => bp.IsMiestoUmiestneniaNull() ? null : ciselniky.MiestoUmiestnenia.FindById(bp.MiestoUmiestnenia)?.Value)
                                                       .ThenBy(bp => bp.IsSlovnyOpisNull() ? null : ciselniky.SlovnyOpis.FindById(bp.SlovnyOpis)?.Value)
                                                       .ThenBy(bp => bp.Id);

                ucBezpecnostnePrvky.SetData(uniqueBezpecnostnePrvky.ToList());
            }


            // The button offers to clear the default when this form type is already
            // Settings.DefaultTypFormulara, and to set it otherwise.
            btnPredvolit.Text = Settings.DefaultTypFormulara == (int)cmbNazov.SelectedValue ? "Zrušiť &predvolený" : "Nastaviť ako &predvolený";

            btnTypFormChange.Enabled = btnTypFormDelete.Enabled = btnPredvolit.Enabled = cmbNazov.Items.Count > 0;
        }

        private void cmbNazov_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetTypFormularaValues();
        }

        /// <summary>
        /// Checking the box with no output folder opens the folder dialog by calling its click
        /// handler with null arguments. Unchecking it clears the folder, so a saved folder is tied
        /// to the box being checked.
        /// </summary>
        private void chkTypFormAutUkladatSubor_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTypFormAutUkladatSubor.Checked)
            {
                if (string.IsNullOrWhiteSpace(tbTypFormAdresarPreVystup.Text))
                {
                    btnTypFormAdresarPreVystup_Click(null, null);
                }
            }
            else
            {
                tbTypFormAdresarPreVystup.Clear();
            }
        }

        /// <summary>
        /// Lets a click on the label toggle the check box, but only while the box itself is
        /// enabled, so read-only mode is respected.
        /// </summary>
        private void lblTypFormAutUkladatSubor_Click(object sender, EventArgs e)
        {
            if (chkTypFormAutUkladatSubor.Enabled)
                chkTypFormAutUkladatSubor.Checked = !chkTypFormAutUkladatSubor.Checked;
        }

		#endregion Typ formuláru

        /// <summary>
        /// Saves the configuration tab. The button is disabled for the duration, and the finally
        /// block re-enables it on every path, including the early returns.
        /// </summary>
        private void btnKonfiguraciaSave_Click(object sender, EventArgs e)
        {
            try
            {
                btnKonfiguraciaSave.Enabled = false;

                // While a conversion is running, pending edits are thrown away. Each binding
                // source is reset so the controls show the reverted values instead of the rejected
                // ones.
                if (Wizard != null && !Wizard.IsDisposed && Wizard.IsInProcess)
                {
                    MessageBox.Show(
                        "Kým nedokončíte alebo nezrušíte začatý proces konverzie, nastavenia aplikácie nemôžete meniť.",
                        "Upozornenie",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );

                    this.konfiguracia.RejectChanges();

                    bsNastavenia.ResetBindings(false);
                    bsPdfPluginReqLevel.ResetBindings(false);
                    bsFormatPodpisu.ResetBindings(false);
                    bsZaznamOKonverzii.ResetBindings(false);
                    return;
                }

                string validateErrors;

                // On failed validation the edits are rejected as well, so a later save starts from
                // the last accepted state.
                if (!ValidateKonfiguracia(out validateErrors))
                {
                    ErrorForm.Show("Vyplňte správne všetky povinné položky.", validateErrors);

                    this.konfiguracia.RejectChanges();
                    return;
                }

                // Creates the application data folder if it does not exist yet.
                if (!Directory.Exists(Settings.PathToAppData))
                {
                    Directory.CreateDirectory(Settings.PathToAppData);
                }

                // AcceptChanges runs only after the assignment returns. If handing the dataset to
                // Settings throws, the rows keep their pending changes and the catch shows the
                // error.
                Settings.Konfiguracia = this.konfiguracia;
                this.konfiguracia.AcceptChanges();

                // Rebuilds the users combo from the freshly accepted configuration.
                InitializeUsersCombo();

                MessageBox.Show(this, "Nastavenia aplikácie boli uložené.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exception)
            {
                ErrorForm.Show("Pri ukladaní nastavení nastala chyba", exception);
            }
            finally
            {
                GC.Collect();
                btnKonfiguraciaSave.Enabled = true;
            }
        }

        /// <summary>
        /// Imports a configuration XML file. The steps run in order: wizard guard, file choice,
        /// namespace detection, schema check, user confirmation, then the import itself. Any
        /// failure before the confirmation returns without touching the current settings.
        /// </summary>
        private void btnKonfiguraciaImport_Click(object sender, EventArgs e)
        {
            if (Wizard != null && !Wizard.IsDisposed && Wizard.IsInProcess)
            {
                MessageBox.Show(
                    "Kým nedokončíte alebo nezrušíte začatý proces konverzie, nastavenia aplikácie nemôžete meniť.",
                    "Upozornenie",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );

                // Same guard as in the save handler, but it also resets the timestamp-authority
                // binding source.
                this.konfiguracia.RejectChanges();

                bsNastavenia.ResetBindings(false);
                bsPdfPluginReqLevel.ResetBindings(false);
                bsFormatPodpisu.ResetBindings(false);
                bsZaznamOKonverzii.ResetBindings(false);
                bsTimestampAuthority.ResetBindings(false);
                return;
            }

            openFileDialog.Filter = "xml|*.xml";
            openFileDialog.FileName = "Konfiguracia.xml";

            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            Type konfiguraciaType;
            string xsdError;
            try
            {
                // Tools.GetKonfiguraciaType picks the dataset type from the file. Any exception
                // here is reported as an unexpected namespace.
                konfiguraciaType = Tools.GetKonfiguraciaType(openFileDialog.FileName);
            }
            catch (Exception ex)
            {
                ErrorForm.Show("Načítavaný xml súbor neobsahuje očakávaný namespace.", ex);
                return;
            }

            // The file is checked against the schema of the detected dataset type. xsdError
            // carries the validator's message to the error form.
            if (!Tools.ValidateXmlAgainstDatasetSchema(openFileDialog.FileName, konfiguraciaType, out xsdError))
            {
                ErrorForm.Show("Načítavané xml nesedí voči schéme.", xsdError);
                return;
            }

            var result = MessageBox.Show("Chcete skutočne prepísať existujúce nastavenia aplikácie?", "Import nastavení", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes)
            {
                return;
            }

            // The button is disabled only around the actual import and is always re-enabled in
            // finally.
            btnKonfiguraciaImport.Enabled = false;
            try
            {
                ImportKonfiguraciaXml(openFileDialog.FileName, konfiguraciaType);
                MessageBox.Show("Import nastavení aplikácie bol dokončený.", "Import nastavení", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                ErrorForm.Show("Pri importe nastavení aplikácie nastala chyba.", ex);
            }
            finally
            {
                GC.Collect();
                btnKonfiguraciaImport.Enabled = true;
            }
        }

        /// <summary>
        /// Exports by copying Konfiguracia.xml from the application data folder to the chosen path,
        /// overwriting it. If the source file is missing, File.Copy throws and the catch reports
        /// it.
        /// </summary>
        private void btnKonfiguraciaExport_Click(object sender, EventArgs e)
        {
            try
            {
                saveFileDialog.Filter = "xml|*.xml";
                saveFileDialog.FileName = "Konfiguracia.xml";

                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                btnKonfiguraciaExport.Enabled = false;

                File.Copy(Path.Combine(Settings.PathToAppData, "Konfiguracia.xml"), saveFileDialog.FileName, true);

                // Pouzivatel.xml is copied only when it exists. It always keeps its own name and
                // goes into the same folder as the exported configuration, whatever name the user
                // typed.
                string pouzivatelFileDir = Path.GetDirectoryName(saveFileDialog.FileName);
                if (!string.IsNullOrWhiteSpace(pouzivatelFileDir) && File.Exists(Path.Combine(Settings.PathToAppData, "Pouzivatel.xml")))
                {
                    File.Copy(Path.Combine(Settings.PathToAppData, "Pouzivatel.xml"), Path.Combine(pouzivatelFileDir, "Pouzivatel.xml"), true);
                }

                MessageBox.Show("Export nastavení aplikácie bol dokončený.", "Export nastavení", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exception)
            {
                ErrorForm.Show("Pri exporte nastavení aplikácie nastala chyba.", exception);
            }
            finally
            {
                GC.Collect();
                btnKonfiguraciaExport.Enabled = true;
            }
        }

        /// <summary>
        /// After the dialog, the check box mirrors whether a folder is set. Cancelling keeps the
        /// previous text, so the box stays checked if a folder was already there.
        /// </summary>
        private void btnAdresarPreVystup_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                tbAdresarPreVystup.Text = folderBrowserDialog.SelectedPath;
            }

            chkAutUkladatSubor.Checked = !string.IsNullOrWhiteSpace(tbAdresarPreVystup.Text);
        }

        /// <summary>
        /// Same pattern for the input folder and its automatic-load check box.
        /// </summary>
        private void btnAdresarPreVstup_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                tbAdresarPreVstup.Text = folderBrowserDialog.SelectedPath;
            }

            chkAutNacitatVstupneSubory.Checked = !string.IsNullOrWhiteSpace(tbAdresarPreVstup.Text);
        }

        /// <summary>
        /// Adds a user through frmUser. Grid and buttons are disabled while the dialog is open, and
        /// the finally block turns them back on for every path.
        /// </summary>
        private void btnUsersAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (Wizard != null && !Wizard.IsDisposed && Wizard.IsInProcess)
                {
                    MessageBox.Show(
                        "Kým nedokončíte alebo nezrušíte začatý proces konverzie, údaje používateľov nemôžete meniť.",
                        "Upozornenie",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                    return;
                }

                btnUserChange.Enabled = btnUsersDel.Enabled = btnUsersAdd.Enabled = false;
                gridUsers.Enabled = false;

                var frm = new frmUser(null);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // A user counts as a duplicate when first name, surname, function, entity name
                    // and signing certificate all match the grid. The comparison uses the current
                    // culture and ignores case.
                    if (gridUsers.Rows.Cast<DataGridViewRow>().Any(
                        r => string.Equals(r.Cells["fyzickaOsobaMenoColumn"].Value.ToString(), frm.Pouzivatel.FyzickaOsobaMeno, StringComparison.CurrentCultureIgnoreCase)
                        && string.Equals(r.Cells["fyzickaOsobaPriezviskoColumn"].Value.ToString(), frm.Pouzivatel.FyzickaOsobaPriezvisko, StringComparison.CurrentCultureIgnoreCase)
                        && string.Equals(r.Cells["fyzickaOsobaFunkciaColumn"].Value.ToString(), frm.Pouzivatel.FyzickaOsobaFunkcia, StringComparison.CurrentCultureIgnoreCase)
                        && string.Equals(r.Cells["opravnenaOsobaNazovColumn"].Value.ToString(), frm.Pouzivatel.OpravnenaOsobaNazov, StringComparison.CurrentCultureIgnoreCase)
                        && string.Equals(r.Cells["signCertColumn"].Value.ToString(), frm.Pouzivatel.SignCert, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        ErrorForm.Show("Zadaný používateľ už existuje.");

                        gridUsers.Enabled = true;

                        btnUsersAdd.Enabled = true;
                        btnUserChange.Enabled = btnUsersDel.Enabled = gridUsers.SelectedRows.Count > 0;

                        return;
                    }

                    // The signing certificate must also be unique on its own. A new user with a
                    // different name but the same certificate is rejected here.
                    if (gridUsers.Rows.Cast<DataGridViewRow>().Any(r => String.Equals(r.Cells["signCertColumn"].Value.ToString(), frm.Pouzivatel.SignCert, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        ErrorForm.Show("Vybratý certifikát je už priradený inému používateľovi.");

                        gridUsers.Enabled = true;

                        btnUsersAdd.Enabled = true;
                        btnUserChange.Enabled = btnUsersDel.Enabled = true;

                        return;
                    }

                    // The user dataset is created lazily, because no users may exist yet.
                    if (this.pouzivatel == null)
                    {
                        this.pouzivatel = new Data.Pouzivatel();
                    }

                    // The arguments are positional and follow the column order of the User table,
                    // so a column change must be matched here.
                    this.pouzivatel.User.AddUserRow(
                        frm.Pouzivatel.FyzickaOsobaMeno,
                        frm.Pouzivatel.FyzickaOsobaPriezvisko,
                        frm.Pouzivatel.FyzickaOsobaFunkcia,
                        frm.Pouzivatel.OpravnenaOsobaNazov,
                        frm.Pouzivatel.OpravnenaOsobaIco,
                        frm.Pouzivatel.UriSchranky,
                        frm.Pouzivatel.SignCert,
                        frm.Pouzivatel.SignCertName,
                        frm.Pouzivatel.SignCertIssuer,
                        frm.Pouzivatel.SignCertSerial,
                        frm.Pouzivatel.SignCertLocation,
                        frm.Pouzivatel.SignaturePolicyId,
                        frm.Pouzivatel.DigestAlgUri,
                        frm.Pouzivatel.TsSslCert,
                        frm.Pouzivatel.TsSslCertName,
                        frm.Pouzivatel.TsSslCertIssuer,
                        frm.Pouzivatel.TsSslCertSerial,
                        frm.Pouzivatel.TsSslCertLocation,
                        frm.Pouzivatel.TsaId,
                        frm.Pouzivatel.TsaAuthType,
                        frm.Pouzivatel.TsaLoginName,
                        frm.Pouzivatel.TsaLoginPassword,
                        frm.Pouzivatel.VerifyAuthType,
                        frm.Pouzivatel.VerifyLoginName,
                        frm.Pouzivatel.VerifyLoginPassword,
                        frm.Pouzivatel.VerifyCert,
                        frm.Pouzivatel.VerifyCertName,
                        frm.Pouzivatel.VerifyCertIssuer,
                        frm.Pouzivatel.VerifyCertSerial,
                        frm.Pouzivatel.VerifyCertLocation,
                        frm.Pouzivatel.EzzkAppId,
                        frm.Pouzivatel.EzzkUserName,
                        frm.Pouzivatel.EzzkPassword
                    );
                    // The row is accepted at once, then the dataset is handed to Settings and
                    // rebound to bsPouzivatel so the grid and users combo show the new user.
                    this.pouzivatel.AcceptChanges();

                    Settings.Pouzivatel = this.pouzivatel;
                    bsPouzivatel.DataSource = this.pouzivatel;
                    InitializeUsersCombo();
                }
            }
            finally
            {
                gridUsers.Enabled = true;

                btnUsersAdd.Enabled = true;
                btnUserChange.Enabled = btnUsersDel.Enabled = true;
            }
        }
    }
}

/*
 * Backs the main form's code-list editor, help, license and about actions, and brings stored code
 * lists up to date. The code-list grid handlers share each row's ErrorText and the Save button's
 * enabled state. An edit marks the row, then Save follows the error state of every row. A delete
 * is refused while the item is still referenced. After a delete, Save is recomputed from
 * duplicates and empty-value errors. AddVersionChangesToCiselniky adds missing rows and moves
 * paper-format data, and a second run changes nothing more.
 */
namespace D.Convert
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using D.Convert;
    using D.Convert.Data;
    using Common;
    using DataRow = System.Data.DataRow;
    using Settings = Common.Settings;
    using Tools = Common.Tools;

    /// <summary>
    /// Hlavné formulár aplikácie.
    /// </summary>
    public sealed partial class MainForm : Form
    {
        #region Metódy

        #region Súborové systémy

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Import is enabled only while merge or overwrite is checked; with neither checked the
            // button stays disabled.
            btnImport.Enabled = rbMerge.Checked || rbOverwrite.Checked;
        }
        
        /// <summary>
        /// The error text of a code-list row with an empty value, which UserDeletedRow looks for again.
        /// </summary>
        private const string PrazdnaHodnota = "Nesmie byť prázdna hodnota";

        /// <summary>
        /// Kontroluje duplicitu hodnôt
        /// </summary>
        /// <param name="e"><see cref="DataGridViewCellEventArgs"/></param>
        private void gridCiselnik_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells raise this event with RowIndex -1, and returning here keeps Rows[-1]
            // from being indexed.
            if (e.RowIndex < 0)
                return;

            var bContainsError = false;
            // The duplicate message is the default; an empty value replaces it, so a cell that is
            // both empty and a duplicate shows only the empty-value text.
            var errorMessage = "Rovnaká hodnota už existuje";

            if (string.IsNullOrWhiteSpace(gridCiselnik.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())) 
            {
                bContainsError = true;
                errorMessage = PrazdnaHodnota;
            }
            if (cmbCiselnik.SelectedIndex == 0)
            {
                // The value is checked only while the first code list is selected, against the other rows (Mono has
                // already ended the edited row's edit). Quotes are doubled because the value is placed inside a
                // DataTable.Select filter literal.
                bContainsError |= ciselniky.DruhPovodnehoDokumentu.Select("Value = '" + (gridCiselnik.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString() ?? string.Empty).Replace("'", "''") + "'").Any(r => r != (gridCiselnik.Rows[e.RowIndex].DataBoundItem as DataRowView)?.Row);
            }

            // Assigning null clears the error marker, so a corrected value removes the row's
            // earlier error.
            gridCiselnik.Rows[e.RowIndex].ErrorText = bContainsError ? errorMessage : null;

            // Folds every row's ErrorText into the flag: if rows 2 and 5 both had errors, fixing
            // row 5 still leaves Save disabled because of row 2.
            bContainsError = gridCiselnik.Rows.Cast<DataGridViewRow>().Aggregate(bContainsError, (current, row) => current | !string.IsNullOrEmpty(row.ErrorText));

            btnCiselnikySave.Enabled = !bContainsError;
        }

        private void gridCiselnik_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            var isRelated = false;
            if (cmbCiselnik.SelectedIndex == 0)
            {
                // Column 1 of the row being deleted is looked up in TypFormulara's
                // DruhPovodnehoDokumentu column. For any other code list isRelated stays false and
                // the delete goes ahead.
                isRelated = ciselniky.TypFormulara.Select("DruhPovodnehoDokumentu = '" + (e.Row.Cells[1].Value?.ToString() ?? string.Empty).Replace("'", "''") + "'").Any();
            }

            if (!isRelated)
            {
                return;
            }

            // Cancelling keeps the row in the grid and its data, and the message is shown
            // afterwards.
            e.Cancel = true;

            ErrorForm.Show("Nie je možné vymazať položku, ktorá je priradená typu formulára");
        }

        private void gridCiselnik_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Save is recomputed from scratch because the deleted row may have held the only
            // error. Apart from the empty-value text, ErrorText is ignored here, and duplicates
            // are found by comparing values again.
            var bContainsError = false;
            foreach (DataGridViewRow row in gridCiselnik.Rows)
            {
                if (row.IsNewRow)
                    continue;
                // Compares column 0 of each row with every later row. Duplicates are checked again,
                // and a row that still shows the empty-value error keeps Save disabled.
                if (row.ErrorText == PrazdnaHodnota)
                    bContainsError = true;
                // Starting after the current row compares each pair once. For example, with values
                // A, B, A, rows 0 and 2 match and Save is disabled.
                for (var index = row.Index + 1; index < gridCiselnik.Rows.Count; index++)
                {
                    if (Equals(row.Cells[0].Value, gridCiselnik.Rows[index].Cells[0].Value))
                    {
                        bContainsError = true;
                    }
                }
            }
            btnCiselnikySave.Enabled = !bContainsError;
        }

        #endregion

        private void lblAbout_DoubleClick(object sender, EventArgs e)
        {
            // A double-click reveals the signing tab and the framework version button, then opens
            // both folders (where the system has no explorer.exe, that fails after the reveal).
            tabControlConfig.TabPages.Add(tabPodpisovanie);
            // Its controls were bound while it was out of the window: they take the window's binding context now.
            tabPodpisovanie.BindingContext = BindingContext;
            // The framework version button stays hidden until this double-click.
            btnFrameworkVersion.Visible = true;
            Process.Start("explorer.exe", Settings.PathToExeFolder);
            Process.Start("explorer.exe", Settings.PathToAppData);
        }

        /// <summary>
        /// Spustí zobrazenie nápovedy.
        /// </summary>
        private void btnShowHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void btnLicenseInfo_Click(object sender, EventArgs e)
        {
            LicenseInfo();
        }

        private void tabControlMenu_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.F1)
            {
                return;
            }
            ShowHelp();
        }

        /// <summary>
        /// Zobrazí nápovedu aplikácie.
        /// </summary>
        private void ShowHelp()
        {
            // Concatenating with string.Empty turns a null directory name into "", and
            // Path.Combine then yields a path relative to the current directory.
            var pathToFile = string.Empty + Path.GetDirectoryName(Application.ExecutablePath);
            if (File.Exists(Path.Combine(pathToFile, "D.Convert.chm")))
            {
                // The help file is expected beside the executable.
                Help.ShowHelp(this, Path.Combine(pathToFile, "D.Convert.chm"));
            }
            else
            {
                ErrorForm.Show("Súbor D.Convert.chm nebol nájdený.");
            }
        }

        /// <summary>
        /// Zobrazí informácie o licenci
        /// </summary>
        private void LicenseInfo()
        {
            // Without a license box the license button does nothing.
            if (_licenseBox == null)
                return;

            try
            {
                // SetAccessToConversionButtons runs after GetLicense. An exception from any of the
                // three calls skips the rest and is shown in ErrorForm rather than thrown.
                _licenseBox.ShowLicenseStatus();
                GetLicense();
                SetAccessToConversionButtons();
            }
            catch (Exception exception)
            {
                ErrorForm.Show("Nepodarilo sa získať informácie o licencii", exception);
            }
        }

        private void btnFrameworkVersion_Click(object sender, EventArgs e)
        {
            // Shows the text that Tools.GetFramework45PlusFromRegistry returns in a plain message
            // box.
            MessageBox.Show(Tools.GetFramework45PlusFromRegistry());
        }

        private void lnkEzzkZipTool_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start with a web address goes through the shell, which opens it in the
            // default browser.
            Process.Start("https://downloads.example/zip_tool_install/setup.htm");
        }

        /// <summary>
        /// Kontroluje či úložisko obsahuje aktuálne informácie k verziám, ak nie tak ich vloží
        /// </summary>
        /// <param name="cis"></param>
        private static void AddVersionChangesToCiselniky(ref Ciselniky cis)
        {
            // A table with zero or one row counts as not yet filled, and all three states are
            // appended. A table that already had one row therefore ends with four.
            if (cis.StavAutorizacie.Rows.Count <= 1)
            {
                cis.StavAutorizacie.Rows.Add(new object[] { (int)Settings.StavAutorizacie.Platna, "Platná" });
                cis.StavAutorizacie.Rows.Add(new object[] { (int)Settings.StavAutorizacie.Neplatna, "Neplatná" });
                cis.StavAutorizacie.Rows.Add(new object[] { (int)Settings.StavAutorizacie.NieJeMozneZistit, "Nie je možné zistiť" });
            }

            if (cis.StavCasovejPeciatky.Rows.Count <= 1)
            {
                cis.StavCasovejPeciatky.Rows.Add(new object[] { (int)Settings.StavCasovejPeciatky.Platna, "Platná" });
                cis.StavCasovejPeciatky.Rows.Add(new object[] { (int)Settings.StavCasovejPeciatky.Neplatna, "Neplatná" });
                cis.StavCasovejPeciatky.Rows.Add(new object[] { (int)Settings.StavCasovejPeciatky.NieJeMozneZistit, "Nie je možné zistiť" });
            }

            // Each phrase is added only when no row has that Value, so repeated calls add nothing.
            // The ExtCode is the lower-case form of the Value.
            if (cis.SlovnyOpis.All(so => so.Value != "Pečiatka"))
                cis.SlovnyOpis.AddSlovnyOpisRow("Pečiatka", "pečiatka");

            if (cis.SlovnyOpis.All(so => so.Value != "Spinka"))
                cis.SlovnyOpis.AddSlovnyOpisRow("Spinka", "spinka");

            if (cis.SlovnyOpis.All(so => so.Value != "Lepiaci štítok"))
                cis.SlovnyOpis.AddSlovnyOpisRow("Lepiaci štítok", "lepiaci štítok");

            if (cis.SlovnyOpis.All(so => so.Value != "Nit - kovový"))
                cis.SlovnyOpis.AddSlovnyOpisRow("Nit - kovový", "nit - kovový");

            if (cis.SlovnyOpis.All(so => so.Value != "Lepiaci štítok"))
                cis.SlovnyOpis.AddSlovnyOpisRow("Lepiaci štítok", "lepiaci štítok");

            if (cis.SlovnyOpis.All(so => so.Value != "Trikolóra šnúrka"))
                cis.SlovnyOpis.AddSlovnyOpisRow("Trikolóra šnúrka", "trikolóra šnúrka");

            if (cis.SlovnyOpis.All(so => so.Value != "Trvalé spojenie dokumentu - iné"))
                cis.SlovnyOpis.AddSlovnyOpisRow("Trvalé spojenie dokumentu - iné", "trvalé spojenie dokumentu - iné");
            
            // Only the first "Iný" row is renamed in place. Once renamed, Any finds nothing, so
            // later calls skip this block.
            if (cis.SlovnyOpis.Any(so => so.Value == "Iný"))
            {
                var so = cis.SlovnyOpis.First(s => s.Value == "Iný");
                so.Value = "Iný manuálny vstup";
                so.ExtCode = "iný manuálny vstup";
            }

            // przu?ka - vloženie riadkov do novej tabu?ky a vynulovanie zlého parametra
            foreach (var tf in cis.TypFormulara.Where(tf => !tf.IsFormatPapieraNull()))
            {
                // Copies the form's paper format and other format into a new FormatyPapiera row
                // keyed by the form's Id, passing 0 as the fourth value and then setting the sheet
                // count to null. Clearing FormatPapiera on the source afterwards makes the Where
                // filter skip that form on the next run, so each form is moved once.
                cis.FormatyPapiera.AddFormatyPapieraRow(tf.Id, tf.FormatPapiera, tf.InyFormat, 0).SetPocetListovDanehoFormatuNull();
                tf.SetFormatPapieraNull();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not from a finalizer.
            // base.Dispose then releases the form itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}

/*
 * Imports and exports the typed Ciselniky dataset for the main form. Import checks a chosen XML
 * file against the dataset's schema. It then either replaces the in-memory ciselniky field or
 * merges the file into it, depending on which radio button is checked. Merging matches rows by
 * their Value text and builds maps from imported Ids to current Ids, which are then used to rewire
 * foreign keys on form types and their child rows. Both paths end by accepting changes, storing
 * the dataset in Settings.Ciselniky, and refreshing the combo boxes and the wizard's form. Export
 * copies the XML file from the application data folder to a path the user picks.
 */
using D.Convert.Common;
using D.Convert.Data;
using Lorbenia.Commerce.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace D.Convert {
    public sealed partial class MainForm : Form {
        /// <summary>
        /// Runs the import selected by rbOverwrite or rbMerge, and does nothing when neither is
        /// checked. Every failure after schema validation is caught and shown through ErrorForm, so
        /// the handler does not throw back to the UI loop.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e) {
            if (!rbOverwrite.Checked && !rbMerge.Checked) {
                return;
            }
            // IsInProcess is checked only for a wizard that exists and is not disposed, so a
            // closed wizard does not block the import. The check comes before the file dialog, so
            // the dataset is never replaced while a wizard conversion is running.
            if (Wizard != null && !Wizard.IsDisposed && Wizard.IsInProcess) {
                MessageBox.Show("Kým nedokončíte alebo nezrušíte začatý proces konverzie Číselníky nemôžete meniť.", "Upozornenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            openFileDialog.Filter = "xml|*.xml";
            openFileDialog.FileName = "Ciselniky.xml";
            if (openFileDialog.ShowDialog() != DialogResult.OK) {
                return;
            }
            string errorMessage;
            // Validation runs before any change to ciselniky, so a file that fails the schema
            // leaves the current dataset untouched in both modes.
            if (!Tools.ValidateXmlAgainstDatasetSchema(openFileDialog.FileName, typeof(Ciselniky), out errorMessage)) {
                ErrorForm.Show("Načítavané xml nesedí voči schéme", errorMessage, false);
                return;
            }
            if (rbOverwrite.Checked) {
                // The confirmation is asked only after validation, so the user is never asked
                // about a file that would be rejected anyway.
                if (MessageBox.Show("Chcete skutočne prepísať existujúce číselníky?", "Import číselníkov", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
                    return;
                }
                try {
                    // Loads the file straight into the live ciselniky field through ref. The
                    // returned count is only compared with 1 below, to decide whether to append
                    // the note about excluded blank values.
                    int pocetOdstranenychPrazdnychIdentifikatorov = Tools.NacitajZoradCiselniky(ref ciselniky, openFileDialog.FileName);
                    AddVersionChangesToCiselniky(ref ciselniky);
                    // With the checkbox unchecked, the four form-related tables from the file are
                    // emptied, DefaultValues included. An overwrite without form types therefore
                    // leaves no default form type and no security feature or paper format rows.
                    if (!chkImportujTypyFormularov.Checked) {
                        ciselniky.DefaultValues.Clear();
                        ciselniky.BezpecnostnePrvky.Clear();
                        ciselniky.FormatyPapiera.Clear();
                        ciselniky.TypFormulara.Clear();
                    }
                    // AcceptChanges marks every loaded row as unchanged before the dataset is
                    // handed to Settings. A later RejectChanges in merge mode rolls back only to
                    // this point.
                    ciselniky.AcceptChanges();
                    Settings.Ciselniky = ciselniky;
                    var sprava = "Import číselníkov úspešne dokončený";
                    if (pocetOdstranenychPrazdnychIdentifikatorov == 1) {
                        sprava += Environment.NewLine + "Prázdne hodnoty boli z importu vylúčené.";
                    }
                    MessageBox.Show(sprava, "Import", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The combo boxes and the wizard's form are rebuilt after the dataset changes,
                    // so they read from the new data.
                    InitializeComboBoxes();
                    if (Wizard != null && !Wizard.IsDisposed) {
                        Wizard.InitializeOsvedcovaciaDolozkaForm();
                    }
                }
                catch (Exception ex) {
                    ErrorForm.Show("Pri importe číselníkov nastala chyba", ex);
                }
            }
            else if (rbMerge.Checked) {
                // Merge keeps every existing row. Nothing below deletes or edits a current row,
                // except that the first DefaultValues row may get a form type when its
                // TypFormulara is null.
                if (MessageBox.Show("Chcete skutočne spojiť existujúce číselníky s importovanými?", "Import číselníkov", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
                    return;
                }
                try {
                    // Discards any unaccepted edits in ciselniky, including rows left behind by an
                    // earlier merge that threw before AcceptChanges. The merge therefore starts
                    // from the last accepted state.
                    ciselniky.RejectChanges();
                    var prazdnyIdentifikator = false;
                    // The file is loaded into a separate dataset. Its Ids are independent of the
                    // current ones and are translated through the maps built below.
                    var newCiselniky = new Ciselniky();
                    int pocetOdstranenychPrazdnychIdentifikatorov = Tools.NacitajZoradCiselniky(ref newCiselniky, openFileDialog.FileName);
                    // The default form type is remembered by name, because its imported Id has no
                    // meaning in ciselniky. It is read before AddVersionChangesToCiselniky runs on
                    // the imported set.
                    string defaultTypForm = null;
                    if (newCiselniky.DefaultValues != null && newCiselniky.DefaultValues.Rows.Count > 0) {
                        if (!newCiselniky.DefaultValues[0].IsTypFormularaNull()) {
                            defaultTypForm = newCiselniky.TypFormulara.FindById(newCiselniky.DefaultValues[0].TypFormulara).Nazov;
                        }
                    }
                    AddVersionChangesToCiselniky(ref newCiselniky);
                    // Each map takes an imported row Id to the Id of the matching or newly added
                    // row in ciselniky. Form types and their child rows use these maps to rewrite
                    // foreign keys. An Id missing from a map, such as one whose row had a blank
                    // Value, is copied through unchanged.
                    var novyIDTypKonverzie = new Dictionary<int, int>();
                    var novyIDDruhPovodnehoDokumentu = new Dictionary<int, int>();
                    var novyIDFormatDokumentu = new Dictionary<int, int>();
                    var novyIDFormatPapiera = new Dictionary<int, int>();
                    var novyIDSlovnyOpis = new Dictionary<int, int>();
                    var novyIDMiestoUmiestnenia = new Dictionary<int, int>();
                    // Rows match on exact, case-sensitive Value. Example: imported Id 3 with Value
                    // "A" and an existing row Id 7 with "A" give the map entry 3 → 7 and no new
                    // row. A Value not yet present is appended and mapped to its new Id. Blank or
                    // whitespace Values are skipped and only set the flag for the final message.
                    foreach (var tempRow in newCiselniky.TypKonverzie.Rows.Cast<Ciselniky.TypKonverzieRow>()) {
                        if (string.IsNullOrWhiteSpace(tempRow.Value)) {
                            prazdnyIdentifikator = true;
                            continue;
                        }
                        // The search also covers rows added earlier in this loop. Two imported
                        // rows with the same Value therefore both map to the single row added for
                        // the first of them.
                        var existujuci = ciselniky.TypKonverzie.Rows.Cast<Ciselniky.TypKonverzieRow>().FirstOrDefault(r => r.Value == tempRow.Value);
                        if (existujuci != null) {
                            novyIDTypKonverzie.Add(tempRow.Id, existujuci.Id);
                            continue;
                        }
                        ciselniky.TypKonverzie.AddTypKonverzieRow(tempRow.Value, tempRow.ExtCode);
                        // The row just added is the last one in the table, so its Id is read from
                        // the final index.
                        novyIDTypKonverzie.Add(tempRow.Id, ciselniky.TypKonverzie[ciselniky.TypKonverzie.Rows.Count - 1].Id);
                    }
                    foreach (var tempRow in newCiselniky.DruhPovodnehoDokumentu.Rows.Cast<Ciselniky.DruhPovodnehoDokumentuRow>()) {
                        if (string.IsNullOrWhiteSpace(tempRow.Value)) {
                            prazdnyIdentifikator = true;
                            continue;
                        }
                        var existujuci = ciselniky.DruhPovodnehoDokumentu.Rows.Cast<Ciselniky.DruhPovodnehoDokumentuRow>().FirstOrDefault(r => r.Value == tempRow.Value);
                        if (existujuci != null) {
                            novyIDDruhPovodnehoDokumentu.Add(tempRow.Id, existujuci.Id);
                            continue;
                        }
                        // ExtCode is tested for null before it is read, because a typed row
                        // property throws StrongTypingException when the column holds DBNull.
                        ciselniky.DruhPovodnehoDokumentu.AddDruhPovodnehoDokumentuRow(tempRow.Value, tempRow.IsExtCodeNull() ? null : tempRow.ExtCode);
                        if (tempRow.IsExtCodeNull()) {
                            // Sets the added row's ExtCode to DBNull explicitly, so it matches the
                            // imported null.
                            ciselniky.DruhPovodnehoDokumentu.Last().SetExtCodeNull();
                        }
                        novyIDDruhPovodnehoDokumentu.Add(tempRow.Id, ciselniky.DruhPovodnehoDokumentu[ciselniky.DruhPovodnehoDokumentu.Rows.Count - 1].Id);
                    }
                    foreach (var tempRow in newCiselniky.FormatDokumentu.Rows.Cast<Ciselniky.FormatDokumentuRow>()) {
                        if (string.IsNullOrWhiteSpace(tempRow.Value)) {
                            prazdnyIdentifikator = true;
                            continue;
                        }
                        var existujuci = ciselniky.FormatDokumentu.Rows.Cast<Ciselniky.FormatDokumentuRow>().FirstOrDefault(r => r.Value == tempRow.Value);
                        if (existujuci != null) {
                            novyIDFormatDokumentu.Add(tempRow.Id, existujuci.Id);
                            continue;
                        }
                        ciselniky.FormatDokumentu.AddFormatDokumentuRow(tempRow.Value, tempRow.ExtCode);
                        novyIDFormatDokumentu.Add(tempRow.Id, ciselniky.FormatDokumentu[ciselniky.FormatDokumentu.Rows.Count - 1].Id);
                    }
                    foreach (var tempRow in newCiselniky.FormatPapiera.Rows.Cast<Ciselniky.FormatPapieraRow>()) {
                        if (string.IsNullOrWhiteSpace(tempRow.Value)) {
                            prazdnyIdentifikator = true;
                            continue;
                        }
                        var existujuci = ciselniky.FormatPapiera.Rows.Cast<Ciselniky.FormatPapieraRow>().FirstOrDefault(r => r.Value == tempRow.Value);
                        if (existujuci != null) {
                            novyIDFormatPapiera.Add(tempRow.Id, existujuci.Id);
                            continue;
                        }
                        ciselniky.FormatPapiera.AddFormatPapieraRow(tempRow.Value, tempRow.ExtCode);
                        novyIDFormatPapiera.Add(tempRow.Id, ciselniky.FormatPapiera[ciselniky.FormatPapiera.Rows.Count - 1].Id);
                    }
                    // SlovnyOpis and MiestoUmiestnenia are enumerated as typed tables directly,
                    // which walks the same rows as the Rows.Cast form used above.
                    foreach (var tempRow in newCiselniky.SlovnyOpis) {
                        if (string.IsNullOrWhiteSpace(tempRow.Value)) {
                            prazdnyIdentifikator = true;
                            continue;
                        }
                        var existujuci = ciselniky.SlovnyOpis.FirstOrDefault(r => r.Value == tempRow.Value);
                        if (existujuci != null) {
                            novyIDSlovnyOpis.Add(tempRow.Id, existujuci.Id);
                            continue;
                        }
                        ciselniky.SlovnyOpis.AddSlovnyOpisRow(tempRow.Value, tempRow.ExtCode);
                        novyIDSlovnyOpis.Add(tempRow.Id, ciselniky.SlovnyOpis[ciselniky.SlovnyOpis.Rows.Count - 1].Id);
                    }
                    foreach (var tempRow in newCiselniky.MiestoUmiestnenia) {
                        if (string.IsNullOrWhiteSpace(tempRow.Value)) {
                            prazdnyIdentifikator = true;
                            continue;
                        }
                        var existujuci = ciselniky.MiestoUmiestnenia.FirstOrDefault(r => r.Value == tempRow.Value);
                        if (existujuci != null) {
                            novyIDMiestoUmiestnenia.Add(tempRow.Id, existujuci.Id);
                            continue;
                        }
                        ciselniky.MiestoUmiestnenia.AddMiestoUmiestneniaRow(tempRow.Value, tempRow.ExtCode);
                        novyIDMiestoUmiestnenia.Add(tempRow.Id, ciselniky.MiestoUmiestnenia[ciselniky.MiestoUmiestnenia.Rows.Count - 1].Id);
                    }
                    // StavAutorizacie and StavCasovejPeciatky get no Id map. Values already
                    // present are skipped, new ones are appended, and nothing in this merge refers
                    // to these rows.
                    foreach (var tempRow in newCiselniky.StavAutorizacie.Rows.Cast<Ciselniky.StavAutorizacieRow>()) {
                        if (string.IsNullOrWhiteSpace(tempRow.Value)) {
                            prazdnyIdentifikator = true;
                            continue;
                        }
                        var existujuci = ciselniky.StavAutorizacie.Rows.Cast<Ciselniky.StavAutorizacieRow>().FirstOrDefault(r => r.Value == tempRow.Value);
                        if (existujuci != null) {
                            continue;
                        }
                        ciselniky.StavAutorizacie.AddStavAutorizacieRow(tempRow.Value);
                    }
                    foreach (var tempRow in newCiselniky.StavCasovejPeciatky.Rows.Cast<Ciselniky.StavCasovejPeciatkyRow>()) {
                        if (string.IsNullOrWhiteSpace(tempRow.Value)) {
                            prazdnyIdentifikator = true;
                            continue;
                        }
                        var existujuci = ciselniky.StavCasovejPeciatky.Rows.Cast<Ciselniky.StavCasovejPeciatkyRow>().FirstOrDefault(r => r.Value == tempRow.Value);
                        if (existujuci != null) {
                            continue;
                        }
                        ciselniky.StavCasovejPeciatky.AddStavCasovejPeciatkyRow(tempRow.Value);
                    }
                    // Form types and their child rows are merged only when the checkbox is
                    // checked. The simpler tables above are merged either way.
                    if (chkImportujTypyFormularov.Checked) {
                        foreach (Ciselniky.TypFormularaRow typFormRow in newCiselniky.TypFormulara.Rows) {
                            // A form type is skipped if its name already exists. The
                            // single quote is doubled because DataTable.Select uses its own
                            // expression syntax, where a bare quote would end the string literal.
                            // A skipped form type also skips its security features and paper
                            // formats.
                            if (ciselniky.TypFormulara.Select($"Nazov = '{typFormRow.Nazov?.Replace("'", "''")}'").Length > 0) {
                                continue;
                            }

                            // Foreign keys to TypKonverzie, to FormatDokumentu (for both the old
                            // and the new document format) and to DruhPovodnehoDokumentu are
                            // translated through the maps. Example: if imported TypKonverzie Id 3
                            // was mapped to 7, the new form type gets 7, while an unmapped Id is
                            // passed through as it was. The literal 1 and null arguments are not
                            // taken from the imported row.
                            var newTypForm = ciselniky.TypFormulara.AddTypFormularaRow(typFormRow.Nazov,
                                                                                       novyIDTypKonverzie.ContainsKey(typFormRow.TypKonverzie) ? novyIDTypKonverzie[typFormRow.TypKonverzie] : typFormRow.TypKonverzie,
                                                                                       novyIDFormatDokumentu.ContainsKey(typFormRow.FormatPovodnehoDokumentu) ? novyIDFormatDokumentu[typFormRow.FormatPovodnehoDokumentu] : typFormRow.FormatPovodnehoDokumentu,
                                                                                       novyIDFormatDokumentu.ContainsKey(typFormRow.FormatNovehoDokumentu) ? novyIDFormatDokumentu[typFormRow.FormatNovehoDokumentu] : typFormRow.FormatNovehoDokumentu,
                                                                                       1, null, typFormRow.NazovPovodnehoDokumentu,
                                                                                       novyIDDruhPovodnehoDokumentu.ContainsKey(typFormRow.DruhPovodnehoDokumentu) ? novyIDDruhPovodnehoDokumentu[typFormRow.DruhPovodnehoDokumentu] : typFormRow.DruhPovodnehoDokumentu,
                                                                                       typFormRow.PocetListovPovodnehoDokumentu, typFormRow.PocetStranPovodnehoDokumentu, typFormRow.AutorizacneUdajePovodnehoDokumentu,
                                                                                       typFormRow.VysledokOvereniaPlatnostiAutorizacie, typFormRow.AutomatickyUkladatVystup, typFormRow.AdresarPreVystup);
                            // FormatPapiera and InyFormat on the new form type are set to DBNull
                            // rather than copied from the imported row.
                            newTypForm.SetFormatPapieraNull();
                            newTypForm.SetInyFormatNull();
                            // Child rows are selected by the imported form's Id and attached to
                            // the new form's Id. The form type is new, so none of them is there yet.
                            foreach (var bezpecnostnePrvkyRow in newCiselniky.BezpecnostnePrvky.Where(bpr => bpr.TypFormulara == typFormRow.Id)) {
                                // Each child row is built field by field. A typed getter throws on
                                // DBNull, so every nullable column is tested with its Is...Null
                                // method and then either set to DBNull or copied.
                                var newBezpecnostnePrvkyRow = ciselniky.BezpecnostnePrvky.NewBezpecnostnePrvkyRow();
                                if (bezpecnostnePrvkyRow.IsVyskytNaListeNull()) {
                                    newBezpecnostnePrvkyRow.SetVyskytNaListeNull();
                                }
                                else {
                                    newBezpecnostnePrvkyRow.VyskytNaListe = bezpecnostnePrvkyRow.VyskytNaListe;
                                }
                                if (bezpecnostnePrvkyRow.IsVyskytNaStraneNull()) {
                                    newBezpecnostnePrvkyRow.SetVyskytNaStraneNull();
                                }
                                else {
                                    newBezpecnostnePrvkyRow.VyskytNaStrane = bezpecnostnePrvkyRow.VyskytNaStrane;
                                }
                                if (bezpecnostnePrvkyRow.IsMiestoUmiestneniaNull()) {
                                    newBezpecnostnePrvkyRow.SetMiestoUmiestneniaNull();
                                }
                                else {
                                    // MiestoUmiestnenia and SlovnyOpis are foreign keys, so they
                                    // go through their maps. An unmapped Id is kept as it was.
                                    if (novyIDMiestoUmiestnenia.ContainsKey(bezpecnostnePrvkyRow.MiestoUmiestnenia)) {
                                        newBezpecnostnePrvkyRow.MiestoUmiestnenia = novyIDMiestoUmiestnenia[bezpecnostnePrvkyRow.MiestoUmiestnenia];
                                    }
                                    else {
                                        newBezpecnostnePrvkyRow.MiestoUmiestnenia = bezpecnostnePrvkyRow.MiestoUmiestnenia;
                                    }
                                }
                                if (bezpecnostnePrvkyRow.IsSlovnyOpisNull()) {
                                    newBezpecnostnePrvkyRow.SetSlovnyOpisNull();
                                }
                                else {
                                    if (novyIDSlovnyOpis.ContainsKey(bezpecnostnePrvkyRow.SlovnyOpis)) {
                                        newBezpecnostnePrvkyRow.SlovnyOpis = novyIDSlovnyOpis[bezpecnostnePrvkyRow.SlovnyOpis];
                                    }
                                    else {
                                        newBezpecnostnePrvkyRow.SlovnyOpis = bezpecnostnePrvkyRow.SlovnyOpis;
                                    }
                                }
                                if (bezpecnostnePrvkyRow.IsTextNull()) {
                                    newBezpecnostnePrvkyRow.SetTextNull();
                                }
                                else {
                                    newBezpecnostnePrvkyRow.Text = bezpecnostnePrvkyRow.Text;
                                }
                                if (bezpecnostnePrvkyRow.IsStranaNovehoDokumentuNull()) {
                                    newBezpecnostnePrvkyRow.SetStranaNovehoDokumentuNull();
                                }
                                else {
                                    newBezpecnostnePrvkyRow.StranaNovehoDokumentu = bezpecnostnePrvkyRow.StranaNovehoDokumentu;
                                }
                                // The parent key is set last, pointing the child at the form type
                                // just added instead of at its imported Id.
                                newBezpecnostnePrvkyRow.TypFormulara = newTypForm.Id;
                                ciselniky.BezpecnostnePrvky.AddBezpecnostnePrvkyRow(newBezpecnostnePrvkyRow);
                            }
                            // Paper format rows are copied the same way.
                            foreach (var formatyPapieraRow in newCiselniky.FormatyPapiera.Where(fpr => fpr.TypFormulara == typFormRow.Id)) {
                                var newFormatyPapieraRow = ciselniky.FormatyPapiera.NewFormatyPapieraRow();
                                if (formatyPapieraRow.IsFormatPapieraNull()) {
                                    newFormatyPapieraRow.SetFormatPapieraNull();
                                }
                                else {
                                    // FormatPapiera is the only translated key on a paper format
                                    // row. An unmapped Id is kept as it was.
                                    if (novyIDFormatPapiera.ContainsKey(formatyPapieraRow.FormatPapiera)) {
                                        newFormatyPapieraRow.FormatPapiera = novyIDFormatPapiera[formatyPapieraRow.FormatPapiera];
                                    }
                                    else {
                                        newFormatyPapieraRow.FormatPapiera = formatyPapieraRow.FormatPapiera;
                                    }
                                }
                                if (formatyPapieraRow.IsInyFormatNull()) {
                                    newFormatyPapieraRow.SetInyFormatNull();
                                }
                                else {
                                    newFormatyPapieraRow.InyFormat = formatyPapieraRow.InyFormat;
                                }
                                if (formatyPapieraRow.IsPocetListovDanehoFormatuNull()) {
                                    newFormatyPapieraRow.SetPocetListovDanehoFormatuNull();
                                }
                                else {
                                    newFormatyPapieraRow.PocetListovDanehoFormatu = formatyPapieraRow.PocetListovDanehoFormatu;
                                }
                                newFormatyPapieraRow.TypFormulara = newTypForm.Id;
                                ciselniky.FormatyPapiera.AddFormatyPapieraRow(newFormatyPapieraRow);
                            }
                        }
                    }
                    // No form type has this name when chkImportujTypyFormularov is unchecked and
                    // the imported default form is not already present: the default is then left
                    // as it is.
                    if (!string.IsNullOrEmpty(defaultTypForm) && ciselniky.TypFormulara.Any(r => r.Nazov == defaultTypForm)) {
                        // Any has just confirmed a match, so First finds one. With several form
                        // types of that name, the first in table order wins.
                        var defaultTypFormId = ciselniky.TypFormulara.First(r => r.Nazov == defaultTypForm).Id;
                        // An existing default is never replaced. The imported default is applied
                        // only when DefaultValues has no row, or when its first row has a null
                        // TypFormulara.
                        if (ciselniky.DefaultValues.Rows.Count == 0) {
                            ciselniky.DefaultValues.AddDefaultValuesRow(defaultTypFormId);
                        }
                        else {
                            if (ciselniky.DefaultValues[0].IsTypFormularaNull()) {
                                ciselniky.DefaultValues[0].TypFormulara = defaultTypFormId;
                            }
                        }
                    }
                    // All merged rows are accepted together here. An exception before this point
                    // leaves them as pending changes, which the next merge's RejectChanges
                    // discards.
                    ciselniky.AcceptChanges();
                    Settings.Ciselniky = ciselniky;
                    var sprava = "Import číselníkov úspešne dokončený";
                    // The note appears if the merge loops skipped a blank Value or if the loader's
                    // count is 1.
                    if (prazdnyIdentifikator || pocetOdstranenychPrazdnychIdentifikatorov == 1) {
                        sprava += Environment.NewLine + "Prázdne hodnoty boli z importu vylúčené.";
                    }
                    MessageBox.Show(sprava, "Import", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // As in the overwrite path, the combo boxes and the wizard form are refreshed
                    // only after success. The catch block skips them.
                    InitializeComboBoxes();
                    if (Wizard != null && !Wizard.IsDisposed) {
                        Wizard.InitializeOsvedcovaciaDolozkaForm();
                    }
                }
                catch (Exception ex) {
                    ErrorForm.Show("Pri importe číselníkov nastala chyba", ex);
                }
            }
        }

        /// <summary>
        /// Copies the Ciselniky.xml file in the application data folder, overwriting any file at
        /// the chosen path. It exports the file on disk, not the in-memory ciselniky dataset. Any
        /// exception from the dialog or the copy, such as a missing source file, is shown through
        /// ErrorForm.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e) {
            saveFileDialog.Filter = "xml|*.xml";
            saveFileDialog.FileName = "Ciselniky.xml";
            try {
                if (saveFileDialog.ShowDialog() != DialogResult.OK) {
                    return;
                }
                File.Copy(Path.Combine(Settings.PathToAppData, "Ciselniky.xml"), saveFileDialog.FileName, true);
                MessageBox.Show("Export číselníkov úspešne dokončený", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex) {
                ErrorForm.Show("Pri exporte číselníkov nastala chyba", ex);
            }
        }
    }
}

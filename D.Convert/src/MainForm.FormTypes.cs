/*
 * Event handlers of the main form that edit form types held in the ciselniky data set. A type can
 * be opened for editing, saved as a new or changed row together with its paper formats and
 * security features, cancelled, deleted, or toggled as the default. _typOperacie carries the mode
 * between clicks: the change handler sets Edit and remembers the type in _idTypFormulara, the save
 * handler reads both, and save and cancel set the mode back to Konverzia. Each committed change is
 * accepted in the data set and written back to Common.Settings.Ciselniky before the combo boxes
 * are initialized again. The remaining handlers pick the output folder and keep the sheet and page
 * count boxes to positive whole numbers.
 */
using D.Convert.Common;
using D.Convert.Data;
using System;
using System.Linq;
using static D.Convert.Common.Settings;
using D.Convert.L2EConversion;

namespace D.Convert
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        #region Event handlers
        /// <summary>
        /// Switches the selected form type into edit mode. The name combo box becomes Simple so its
        /// text can be typed over as the new name. The id is stored in _idTypFormulara because the
        /// Edit branch of the save handler reads it from there, not from the combo box.
        /// </summary>
        private void btnTypFormChange_Click(object sender, EventArgs e)
        {
            // With nothing selected, the int cast below would fail on null, so the click does
            // nothing.
            if (cmbNazov.SelectedValue == null)
                return;

            // The true call here is paired with the false call that save and cancel make when they
            // leave edit mode.
            SetStatusTypFormularaControls(true);

            _idTypFormulara = (int)cmbNazov.SelectedValue;
            cmbNazov.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            btnTypFormularaSave.Visible = true;
            btnTypFormularaCancel.Visible = true;
            _typOperacie = OperationType.Edit;
            // bezpecnostne prvky
            {
                // Security features of this type are sorted for display. They go by sheet, then by
                // page, and a missing number sorts last through Int32.MaxValue. Next come the
                // location text and the description text, looked up by id, where a null key sorts
                // first under the default string comparer. Id breaks the remaining ties, so equal
                // rows keep a fixed order. For example, sheet 2 comes before sheet 5, and both
                // come before a feature with no sheet.
                var bezpecnostnePrvky = ciselniky.BezpecnostnePrvky
                    .Where(bp => bp.TypFormulara == _idTypFormulara)
                    .OrderBy(bp => bp.IsVyskytNaListeNull() ? Int32.MaxValue : bp.VyskytNaListe)
                    .ThenBy(bp => bp.IsVyskytNaStraneNull() ? Int32.MaxValue : bp.VyskytNaStrane)
                    .ThenBy(bp => bp.IsMiestoUmiestneniaNull() ? null : ciselniky.MiestoUmiestnenia.FindById(bp.MiestoUmiestnenia)?.Value)
                    .ThenBy(bp => bp.IsSlovnyOpisNull() ? null : ciselniky.SlovnyOpis.FindById(bp.SlovnyOpis)?.Value)
                    .ThenBy(bp => bp.Id);

                // The control receives a list built once, so the display order is fixed at this
                // point.
                ucBezpecnostnePrvky.SetData(bezpecnostnePrvky.ToList());
            }
            // New, change, delete and default stay disabled until save or cancel enables them
            // again, so no second operation can start over this one.
            btnTypFormNew.Enabled = false;
            btnTypFormChange.Enabled = false;
            btnTypFormDelete.Enabled = false;
            btnPredvolit.Enabled = false;
        }

        /// <summary>
        /// Commits the Add or Edit started earlier. A validation failure or a duplicate name
        /// returns early and leaves the form in its current mode, so the user can correct the
        /// input. An exception is reported and also leaves the mode unchanged.
        /// </summary>
        private void btnTypFormularaSave_Click(object sender, EventArgs e)
        {
            try
            {
                // On failure nothing has been written to the data set yet, because every change
                // below comes after this check.
                if (!ValidateTypFormulara(out string error))
                {
                    ErrorForm.Show("Vyplňte správne všetky položky", error, false);
                    return;
                }

                // Pending changes that were never accepted are discarded first, so the later
                // AcceptChanges calls commit only what this save writes.
                ciselniky.RejectChanges();
                int? idTypFormulara = null;

                if (this._typOperacie == OperationType.Add)
                {
                    // DataTable.Select takes a filter expression in which strings are quoted with
                    // single quotes, so each quote in the name is doubled; the name A'B gives the
                    // filter Nazov = 'A''B'.
                    if (ciselniky.TypFormulara.Select("Nazov = '" + cmbNazov.Text.Replace("'", "''") + "'").Any())
                    {
                        ErrorForm.Show("Typ formulára s rovnakým názvom sa už nachádza v evidencii.");
                        return;
                    }
                    // Several of these columns can be null, and they are set to null right after
                    // the row is added, either from blank text boxes or by the fixed null setters
                    // below.
                    ciselniky.TypFormulara.AddTypFormularaRow(
                        cmbNazov.Text,
                        (int)this.cmbTypKonverzie.SelectedValue,
                        (int)this.cmbFormatPovodnehoDokumentu.SelectedValue,
                        (int)this.cmbFormatNovehoDokumentu.SelectedValue,
                        1,
                        null,
                        tbNazovPovodnehoDokumentu.Text,
                        1,
                        tbPocetListov.Text,
                        tbPocetStran.Text,
                        null,
                        null,
                        chkTypFormAutUkladatSubor.Checked,
                        tbTypFormAdresarPreVystup.Text);
                    // The new row is read back by index, on the assumption that AddTypFormularaRow
                    // placed it last in the table; with 4 rows before the add, it sits at index 4.
                    int typFormularaIdx = ciselniky.TypFormulara.Count - 1;
                    // A missing or negative selection stores null; in the Edit branch, only a
                    // missing selection does.
                    if (cmbDruhPovodnehoDokumentu.SelectedValue == null
                        || (int)cmbDruhPovodnehoDokumentu.SelectedValue < 0)
                    {
                        ciselniky.TypFormulara[typFormularaIdx].SetDruhPovodnehoDokumentuNull();
                    }
                    else
                    {
                        ciselniky.TypFormulara[typFormularaIdx].DruhPovodnehoDokumentu = (int)this.cmbDruhPovodnehoDokumentu.SelectedValue;
                    }
                    // These two columns are never filled from the form here, so a new type starts
                    // with them null; its paper formats go into FormatyPapiera rows instead.
                    ciselniky.TypFormulara[typFormularaIdx].SetFormatPapieraNull();
                    ciselniky.TypFormulara[typFormularaIdx].SetInyFormatNull();
                    if (string.IsNullOrWhiteSpace(tbNazovPovodnehoDokumentu.Text))
                        ciselniky.TypFormulara[typFormularaIdx].SetNazovPovodnehoDokumentuNull();
                    if (string.IsNullOrWhiteSpace(tbPocetListov.Text))
                        ciselniky.TypFormulara[typFormularaIdx].SetPocetListovPovodnehoDokumentuNull();
                    if (string.IsNullOrWhiteSpace(tbPocetStran.Text))
                        ciselniky.TypFormulara[typFormularaIdx].SetPocetStranPovodnehoDokumentuNull();
                    ciselniky.TypFormulara[typFormularaIdx].SetAutorizacneUdajePovodnehoDokumentuNull();
                    ciselniky.TypFormulara[typFormularaIdx].SetVysledokOvereniaPlatnostiAutorizacieNull();
                    if (string.IsNullOrWhiteSpace(tbTypFormAdresarPreVystup.Text))
                        ciselniky.TypFormulara[typFormularaIdx].SetAdresarPreVystupNull();
                    // Adds one FormatyPapiera row per paper format listed in the control, linked
                    // by the new type's Id. The values passed to AddFormatyPapieraRow only create
                    // the row; the format, the other format and the sheet count are then taken
                    // from the entry or set to null.
                    foreach (var format in ucFormatyPapiera.Formaty)
                    {
                        var formatyPapieraRow = ciselniky.FormatyPapiera.AddFormatyPapieraRow(
                            ciselniky.TypFormulara[typFormularaIdx].Id,
                            1,
                            null,
                            0);
                        if (format.FormatPapieraId != null)
                            formatyPapieraRow.FormatPapiera = format.FormatPapieraId.Value;
                        else
                            formatyPapieraRow.SetFormatPapieraNull();
                        if (string.IsNullOrWhiteSpace(format.InyFormat))
                            formatyPapieraRow.SetInyFormatNull();
                        else
                            formatyPapieraRow.InyFormat = format.InyFormat;
                        if (format.PocetListovaDanehoFormatu != null)
                            formatyPapieraRow.PocetListovDanehoFormatu = format.PocetListovaDanehoFormatu.Value;
                        else
                            formatyPapieraRow.SetPocetListovDanehoFormatuNull();
                    }
                    
                    // Adds one BezpecnostnePrvky row per security feature in the control, built
                    // the same way: the constructor values are replaced column by column, and a
                    // null or blank entry value is stored as null.
                    foreach (var bezPrvok in ucBezpecnostnePrvky.BezpecnostnePrvky)
                    {
                        var bezpecnostnePrvkyRow = ciselniky.BezpecnostnePrvky.AddBezpecnostnePrvkyRow(
                            ciselniky.TypFormulara[typFormularaIdx].Id,
                            0,
                            0,
                            1,
                            null,
                            1,
                            0
                            );
                        if (bezPrvok.VyskytNaListePovodnehoDokumentu != null)
                            bezpecnostnePrvkyRow.VyskytNaListe = bezPrvok.VyskytNaListePovodnehoDokumentu.Value;
                        else
                            bezpecnostnePrvkyRow.SetVyskytNaListeNull();
                        if (bezPrvok.VyskytNaStranePovodnehoDokumentu != null)
                            bezpecnostnePrvkyRow.VyskytNaStrane = bezPrvok.VyskytNaStranePovodnehoDokumentu.Value;
                        else
                            bezpecnostnePrvkyRow.SetVyskytNaStraneNull();
                        if (bezPrvok.MiestoUmiestneniaId != null)
                            bezpecnostnePrvkyRow.MiestoUmiestnenia = bezPrvok.MiestoUmiestneniaId.Value;
                        else
                            bezpecnostnePrvkyRow.SetMiestoUmiestneniaNull();
                        if (bezPrvok.SlovnyOpisId != null)
                            bezpecnostnePrvkyRow.SlovnyOpis = bezPrvok.SlovnyOpisId.Value;
                        else
                            bezpecnostnePrvkyRow.SetSlovnyOpisNull();
                        if (string.IsNullOrWhiteSpace(bezPrvok.Text))
                            bezpecnostnePrvkyRow.SetTextNull();
                        else
                            bezpecnostnePrvkyRow.Text = bezPrvok.Text;
                        // The feature's page in the converted document is stored in
                        // StranaNovehoDokumentu.
                        if (bezPrvok.VyskytNaStraneKonvertovanehoDokumentu != null)
                            bezpecnostnePrvkyRow.StranaNovehoDokumentu = bezPrvok.VyskytNaStraneKonvertovanehoDokumentu.Value;
                        else
                            bezpecnostnePrvkyRow.SetStranaNovehoDokumentuNull();
                    }
                    // The name box goes back to a fixed list now that the name no longer needs to
                    // be typed.
                    this.cmbNazov.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                    // Kept so that the saved type can be selected again after the combo boxes are
                    // initialized.
                    idTypFormulara = ciselniky.TypFormulara[typFormularaIdx].Id;
                }
                else if (this._typOperacie == OperationType.Edit)
                {
                    idTypFormulara = _idTypFormulara;
                    var typFormulara = ciselniky.TypFormulara.First(tf => tf.Id == _idTypFormulara);
                    // Runs the same duplicate check as for a new type, but excludes the row being
                    // edited by its Id, so keeping the old name is allowed.
                    if (ciselniky.TypFormulara.Select(string.Format("Nazov = '{0}' AND Id <> '{1}'", cmbNazov.Text.Replace("'", "''"), typFormulara.Id)).Any())
                    {
                        ErrorForm.Show("Typ formulára s rovnakým názvom sa už nachádza v evidencii.");
                        return;
                    }
                    typFormulara.Nazov = this.cmbNazov.Text;
                    // A combo box with no selection leaves the stored value unchanged rather than
                    // clearing it.
                    if (this.cmbTypKonverzie.SelectedValue != null)
                        typFormulara.TypKonverzie = (int)this.cmbTypKonverzie.SelectedValue;
                    if (this.cmbFormatPovodnehoDokumentu.SelectedValue != null)
                        typFormulara.FormatPovodnehoDokumentu = (int)this.cmbFormatPovodnehoDokumentu.SelectedValue;
                    if (this.cmbFormatNovehoDokumentu.SelectedValue != null)
                        typFormulara.FormatNovehoDokumentu = (int)this.cmbFormatNovehoDokumentu.SelectedValue;
                    if (string.IsNullOrWhiteSpace(tbNazovPovodnehoDokumentu.Text))
                        typFormulara.SetNazovPovodnehoDokumentuNull();
                    else
                        typFormulara.NazovPovodnehoDokumentu = tbNazovPovodnehoDokumentu.Text;
                    if (cmbDruhPovodnehoDokumentu.SelectedValue == null)
                        typFormulara.SetDruhPovodnehoDokumentuNull();
                    else
                        typFormulara.DruhPovodnehoDokumentu = (int)cmbDruhPovodnehoDokumentu.SelectedValue;
                    if (string.IsNullOrWhiteSpace(tbPocetListov.Text))
                        typFormulara.SetPocetListovPovodnehoDokumentuNull();
                    else
                        typFormulara.PocetListovPovodnehoDokumentu = tbPocetListov.Text;
                    if (string.IsNullOrWhiteSpace(tbPocetStran.Text))
                        typFormulara.SetPocetStranPovodnehoDokumentuNull();
                    else
                        typFormulara.PocetStranPovodnehoDokumentu = tbPocetStran.Text;
                    if (string.IsNullOrWhiteSpace(tbTypFormAdresarPreVystup.Text))
                        typFormulara.SetAdresarPreVystupNull();
                    else
                        typFormulara.AdresarPreVystup = tbTypFormAdresarPreVystup.Text;
                    typFormulara.AutomatickyUkladatVystup = chkTypFormAutUkladatSubor.Checked;
                    // The type's existing paper formats are deleted and then rebuilt from the
                    // control. ToList takes a snapshot first, so the deletes do not change the
                    // sequence being enumerated.
                    foreach (var fpRow in ciselniky.FormatyPapiera
                        .Where(fp => fp.TypFormulara == _idTypFormulara).ToList())
                        fpRow.Delete();
                    // Only the row with this Id matches. Its paper format columns are cleared, and
                    // AcceptChanges on the row also commits the field edits made above.
                    foreach (var tf in ciselniky.TypFormulara
                        .Where(tf => tf.Id == _idTypFormulara).ToList())
                    {
                        tf.SetFormatPapieraNull();
                        tf.SetInyFormatNull();
                        tf.AcceptChanges();
                    }

                    foreach (var format in ucFormatyPapiera.Formaty)
                    {
                        var formatyPapieraRow = ciselniky.FormatyPapiera.AddFormatyPapieraRow(
                           _idTypFormulara,
                           1,
                           null,
                           0);
                        if (format.FormatPapieraId != null)
                            formatyPapieraRow.FormatPapiera = format.FormatPapieraId.Value;
                        else
                            formatyPapieraRow.SetFormatPapieraNull();
                        if (string.IsNullOrWhiteSpace(format.InyFormat))
                            formatyPapieraRow.SetInyFormatNull();
                        else
                            formatyPapieraRow.InyFormat = format.InyFormat;
                        if (format.PocetListovaDanehoFormatu != null)
                            formatyPapieraRow.PocetListovDanehoFormatu = format.PocetListovaDanehoFormatu.Value;
                        else
                            formatyPapieraRow.SetPocetListovDanehoFormatuNull();
                    }

                    // Accepting here removes the deleted rows from the table and commits the new
                    // ones before the security features are rebuilt the same way.
                    this.ciselniky.FormatyPapiera.AcceptChanges();

                    // The same delete-and-rebuild as for the paper formats, again over a ToList
                    // snapshot.
                    foreach (var bpRow in ciselniky.BezpecnostnePrvky
                        .Where(bp => bp.TypFormulara == _idTypFormulara).ToList())
                        bpRow.Delete();
                    foreach (var bezPrvok in ucBezpecnostnePrvky.BezpecnostnePrvky)
                    {
                        var bezpecnostnePrvkyRow = ciselniky.BezpecnostnePrvky.AddBezpecnostnePrvkyRow(
                            _idTypFormulara,
                            0,
                            0,
                            1,
                            null,
                            1,
                            0
                            );
                        if (bezPrvok.VyskytNaListePovodnehoDokumentu != null)
                            bezpecnostnePrvkyRow.VyskytNaListe = bezPrvok.VyskytNaListePovodnehoDokumentu.Value;
                        else
                            bezpecnostnePrvkyRow.SetVyskytNaListeNull();
                        if (bezPrvok.VyskytNaStranePovodnehoDokumentu != null)
                            bezpecnostnePrvkyRow.VyskytNaStrane = bezPrvok.VyskytNaStranePovodnehoDokumentu.Value;
                        else
                            bezpecnostnePrvkyRow.SetVyskytNaStraneNull();
                        if (bezPrvok.MiestoUmiestneniaId != null)
                            bezpecnostnePrvkyRow.MiestoUmiestnenia = bezPrvok.MiestoUmiestneniaId.Value;
                        else
                            bezpecnostnePrvkyRow.SetMiestoUmiestneniaNull();
                        if (bezPrvok.SlovnyOpisId != null)
                            bezpecnostnePrvkyRow.SlovnyOpis = bezPrvok.SlovnyOpisId.Value;
                        else
                            bezpecnostnePrvkyRow.SetSlovnyOpisNull();
                        if (string.IsNullOrWhiteSpace(bezPrvok.Text))
                            bezpecnostnePrvkyRow.SetTextNull();
                        else
                            bezpecnostnePrvkyRow.Text = bezPrvok.Text;
                        if (bezPrvok.VyskytNaStraneKonvertovanehoDokumentu != null)
                            bezpecnostnePrvkyRow.StranaNovehoDokumentu = bezPrvok.VyskytNaStraneKonvertovanehoDokumentu.Value;
                        else
                            bezpecnostnePrvkyRow.SetStranaNovehoDokumentuNull();
                    }
                    this.ciselniky.BezpecnostnePrvky.AcceptChanges();
                    this.cmbNazov.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                }
                // Commits every table, so the RejectChanges at the start of a later save cannot
                // undo this one. The data set is then stored in Settings.
                ciselniky.AcceptChanges();
                Common.Settings.Ciselniky = ciselniky;
                _typOperacie = OperationType.Konverzia;
                SetStatusTypFormularaControls(false);
                btnTypFormularaSave.Visible = false;
                btnTypFormularaCancel.Visible = false;
                btnTypFormNew.Enabled = true;
                // Change, delete and default need a selected type, so they are enabled only when
                // the name list has entries.
                btnTypFormChange.Enabled = btnTypFormDelete.Enabled = btnPredvolit.Enabled = cmbNazov.Items.Count > 0;
                // An open wizard that has not been disposed runs InitializeOsvedcovaciaDolozkaForm
                // again after the types change.
                if (Wizard != null && !Wizard.IsDisposed)
                {
                    Wizard.InitializeOsvedcovaciaDolozkaForm();
                }
                // The combo boxes are initialized again from the saved data, and only then is the
                // saved type selected; for a new type, this uses the Id its row received.
                this.InitializeComboBoxes();
                if (idTypFormulara != null) cmbNazov.SelectedValue = idTypFormulara.Value;
            }
            catch (Exception ex)
            {
                ErrorForm.Show("Pri ukladaní typu formulára nastala chyba", ex);
            }
        }

        /// <summary>
        /// Leaves Add or Edit without saving. This handler writes nothing to the data set.
        /// </summary>
        private void btnTypFormularaCancel_Click(object sender, EventArgs e)
        {
            btnTypFormularaSave.Visible = false;
            btnTypFormularaCancel.Visible = false;
            SetStatusTypFormularaControls(false);
            this.cmbNazov.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNazov.Enabled = true;
            this._typOperacie = OperationType.Konverzia;
            SetTypFormularaValues();
            btnTypFormNew.Enabled = true;
            btnTypFormChange.Enabled = btnTypFormDelete.Enabled = btnPredvolit.Enabled = cmbNazov.Items.Count > 0;
            // Label colours return to the default, which undoes any colour set on them during
            // editing, such as a mark from validation.
            this.lblNazov.ForeColor = this.lblTypKonverzie.ForeColor = this.lblFormatNovehoDokumentu.ForeColor
                = this.lblFormatPovodnehoDokumentu.ForeColor = this.lblNazovPovodnehoDokumentu.ForeColor
                = this.lblDruhPovodnehoDokumentu.ForeColor = System.Windows.Forms.Control.DefaultForeColor;
        }

        /// <summary>
        /// Deletes the selected type, with its paper formats and security features, after the user
        /// confirms. The buttons are disabled while the question is open and are restored
        /// afterwards, whether or not the user confirmed.
        /// </summary>
        private void btnTypFormDelete_Click(object sender, EventArgs e)
        {
            if (cmbNazov.SelectedValue == null)
                return;

            this.btnTypFormNew.Enabled = false;
            this.btnTypFormChange.Enabled = false;
            this.btnTypFormDelete.Enabled = false;
            this.btnPredvolit.Enabled = false;

            // Cancel is the default button, so pressing Enter does not delete.
            if (System.Windows.Forms.MessageBox.Show(this, "Naozaj chcete vymazať vybratý typ formulára?", "Zmazať Typ formulára",
                System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question,
                System.Windows.Forms.MessageBoxDefaultButton.Button2) ==
                System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Unaccepted changes are dropped so that the accept calls below commit only
                    // the deletion.
                    this.ciselniky.RejectChanges();
                    // Deleting the default type clears the default first.
                    if ((int)this.cmbNazov.SelectedValue == Common.Settings.DefaultTypFormulara)
                    {
                        Common.Settings.DefaultTypFormulara = null;
                        // The setter stores a new copy of the code lists; the deletion goes on in that one.
                        this.ciselniky = Common.Settings.Ciselniky;
                    }
                    // Rows are walked from the last index down to the first, so the indexes still
                    // to visit stay valid even where Delete removes a row outright.
                    for (int i = this.ciselniky.FormatyPapiera.Rows.Count; i > 0; i--)
                        if (this.ciselniky.FormatyPapiera[i - 1].TypFormulara == (int)this.cmbNazov.SelectedValue)
                            this.ciselniky.FormatyPapiera[i - 1].Delete();
                    this.ciselniky.FormatyPapiera.AcceptChanges();
                    // Once the paper format rows are gone, the paper format control is given null.
                    ucFormatyPapiera.SetData(null);
                    for (int i = this.ciselniky.BezpecnostnePrvky.Rows.Count; i > 0; i--)
                        if (this.ciselniky.BezpecnostnePrvky[i - 1].TypFormulara == (int)this.cmbNazov.SelectedValue)
                            this.ciselniky.BezpecnostnePrvky[i - 1].Delete();
                    this.ciselniky.BezpecnostnePrvky.AcceptChanges();
                    ucBezpecnostnePrvky.SetData(null);
                    // The type row itself is deleted last, after the paper format and security
                    // feature rows that refer to it.
                    this.ciselniky.TypFormulara.First(tf => tf.Id == (int)this.cmbNazov.SelectedValue).Delete();
                    this.ciselniky.TypFormulara.AcceptChanges();
                    // The data set is written back to Settings and the combo boxes are initialized
                    // again, so the deleted name drops out of the list.
                    Common.Settings.Ciselniky = this.ciselniky;
                    this.InitializeComboBoxes();
                }
                catch (Exception ex)
                {
                    ErrorForm.Show("Pri mazaní typu formulára nastala chyba", ex);
                }
            }

            this.btnTypFormNew.Enabled = true;
            // Change, delete and default return only if a type is still listed; after the last
            // type is deleted, they stay disabled.
            this.btnTypFormChange.Enabled = this.btnTypFormDelete.Enabled = this.btnPredvolit.Enabled = this.cmbNazov.Items.Count > 0;
            SetTypFormularaValues();
            if (Wizard != null && !Wizard.IsDisposed)
            {
                Wizard.InitializeOsvedcovaciaDolozkaForm();
            }
        }

        /// <summary>
        /// Toggles whether the selected type is the default: selecting the current default clears
        /// it, and any other type replaces it. The button text names the next action, and the &amp;
        /// marks P as its access key.
        /// </summary>
        private void btnPredvolit_Click(object sender, EventArgs e)
        {
            if (cmbNazov.SelectedValue == null)
                return;
            if (Common.Settings.DefaultTypFormulara == (int)this.cmbNazov.SelectedValue)
            {
                Common.Settings.DefaultTypFormulara = null;
                this.btnPredvolit.Text = "Nastaviť ako &predvolený";
            }
            else
            {
                Common.Settings.DefaultTypFormulara = (int)this.cmbNazov.SelectedValue;
                this.btnPredvolit.Text = "Zrušiť &predvolený";
            }
            // The form takes the code lists back from Settings after the default changes, the same
            // step the delete handler takes.
            ciselniky = Common.Settings.Ciselniky;
        }
        #endregion

        #region TypyFormulara
        
        private void btnTypFormAdresarPreVystup_Click(object sender, EventArgs e)
        {
            // The auto-save box follows the folder text after the dialog closes. Cancelling the
            // dialog keeps the old folder, and the box is still checked if that folder is not
            // blank.
            if (this.folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                this.tbTypFormAdresarPreVystup.Text = this.folderBrowserDialog.SelectedPath;
            this.chkTypFormAutUkladatSubor.Checked = !string.IsNullOrWhiteSpace(this.tbTypFormAdresarPreVystup.Text);
        }
        #endregion
        /// <summary>
        /// A '0' typed into an empty box is marked handled before the digit filter in Common.Tools
        /// is called, so a typed count does not start with zero; pasted text is left to the
        /// TextChanged handler.
        /// </summary>
        private void tbPocetListov_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '0' && string.IsNullOrWhiteSpace(this.tbPocetListov.Text))
                e.Handled = true;
            Common.Tools.AllowNumbersOnly_KeyPress(e);
        }

        /// <summary>
        /// Applies the same rule as the sheet count box, here to the page count box.
        /// </summary>
        private void tbPocetStran_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '0' && string.IsNullOrWhiteSpace(this.tbPocetStran.Text))
                e.Handled = true;
            Common.Tools.AllowNumbersOnly_KeyPress(e);
        }

        /// <summary>
        /// Parsing the text and writing it back normalizes it, for example "007" becomes "7". The
        /// second TextChanged this triggers finds the same text and writes nothing new. A non-digit
        /// or an overflowing value such as "99999999999" is left as typed, and ValidateTypFormulara
        /// marks the field.
        /// </summary>
        private void tbPocetListov_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbPocetListov.Text)) return;
            if (!int.TryParse(tbPocetListov.Text, out int pocetListov)) return;
            // Zero, or a negative number such as -3 (which TryParse accepts), empties the box; the
            // TextChanged that this raises returns at the empty check.
            if (pocetListov <= 0)
            {
                tbPocetListov.Clear();
                return;
            }
            tbPocetListov.Text = pocetListov.ToString();
        }

        /// <summary>
        /// Applies the same normalization as tbPocetListov_TextChanged to the page count: "012"
        /// becomes "12", and "0" or "-1" empties the box.
        /// </summary>
        private void tbPocetStran_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbPocetStran.Text)) return;
            if (!int.TryParse(tbPocetStran.Text, out int pocetStran)) return;
            if (pocetStran <= 0)
            {
                tbPocetStran.Clear();
                return;
            }
            tbPocetStran.Text = pocetStran.ToString();
        }
    }
}

/*
 * Validates and fills in the wizard's two grids: the authorization grid and the timestamp grid.
 * Authorization rows and timestamp cells get ErrorText set on bad or missing values, but no edit
 * is ever cancelled. Picking a state in an authorization row's combo copies a matching state into
 * that authorization's timestamp rows. That copy relies on the timestamp grid listing timestamps
 * in the same authorization order. DoStep2 runs ValidateConversionData1, which re-runs row
 * validation on every authorization row, checks the grid and the signer id, and reports errors
 * through ErrorForm.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Lorbenia.Zep.AuthorizationInfo;
using D.Convert.Common;

namespace D.Convert.E2LConversion
{
    public sealed partial class Wizard : WizardControl
    {
        /// <summary>
        /// Only sets ErrorText and never sets e.Cancel, so the user can leave an invalid row; the
        /// errors are gathered later by ValidateConversionData1. The state must be a positive int,
        /// the authorization time is optional but must parse, and the verification time is required
        /// and must parse.
        /// </summary>
        private void gridAutorizacia_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            var row = gridAutorizacia.Rows[e.RowIndex];
            if (row.IsNewRow) return;
            var res = false;
            var culture = CultureInfo.CurrentCulture;
            
            // A null value and a value of zero or less both count as no state chosen.
            if (row.Cells[ColStavOverenia.Name].Value == null || (int)row.Cells[ColStavOverenia.Name].Value <= 0)
            {
                row.Cells[ColStavOverenia.Name].ErrorText = "Nie je určený stav overenia autorizácie.";
            }
            else
            {
                row.Cells[ColStavOverenia.Name].ErrorText = null;
            }

            DateTime date;
            // An empty authorization time is allowed, so any earlier error on that cell is
            // cleared.
            if (string.IsNullOrEmpty(row.Cells[ColCasAutorizacie.Name].Value?.ToString()))
            {
                row.Cells[ColCasAutorizacie.Name].ErrorText = null;
            }
            else
            {
                // Parsing uses the current UI culture, and AllowWhiteSpaces lets leading or
                // trailing spaces through.
                res = DateTime.TryParse(row.Cells[ColCasAutorizacie.Name].Value.ToString(), culture,
                        DateTimeStyles.AllowWhiteSpaces, out date);
                row.Cells[ColCasAutorizacie.Name].ErrorText = res ? null : 
                    "Zadaná hodnota pre '" + ColCasAutorizacie.HeaderText + "' nie je platný dátum a čas.";
            }

            // Unlike the authorization time, an empty verification time is an error.
            if (string.IsNullOrEmpty(row.Cells[ColCasOverenia.Name].Value?.ToString()))
            {
                row.Cells[ColCasOverenia.Name].ErrorText = "Zadajte dátum a čas overenia autorizácie.";
            }
            else
            {
                res = DateTime.TryParse(row.Cells[ColCasOverenia.Name].Value.ToString(), culture,
                        DateTimeStyles.AllowWhiteSpaces, out date);
                row.Cells[ColCasOverenia.Name].ErrorText = res ? null : 
                    "Zadaná hodnota pre '" + ColCasOverenia.HeaderText + "' nie je platný dátum a čas.";
            }
        }

        /// <summary>
        /// Handling DataError keeps DataGridView from showing its default error dialog when a cell
        /// value cannot be converted.
        /// </summary>
        private void gridAutorizacia_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //do nothing
        }

        private void gridAutorizacia_EditingControlShowing(object sender,
            DataGridViewEditingControlShowingEventArgs e)
        {
            // Only column 0, the state combo, drives the timestamp states.
            if (gridAutorizacia.CurrentCell.ColumnIndex != 0) return;
            if (e.Control is DataGridViewComboBoxEditingControl combo)
            {
                // DataGridView reuses its editing controls between edits, so detaching first keeps
                // the handler from being attached, and so fired, more than once.
                combo.SelectedIndexChanged -= StavAutorizacieComboOnSelectedIndexChanged;
                combo.SelectedIndexChanged += StavAutorizacieComboOnSelectedIndexChanged;
            }
        }

        private void StavAutorizacieComboOnSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            var senderCombo = (DataGridViewComboBoxEditingControl)sender;
            int stav;
            // A non-int SelectedValue, such as null while the combo is being filled, leaves the
            // timestamps unchanged.
            if (senderCombo.SelectedValue is int stavOverenia) stav = stavOverenia;
            else return;

            var autorizaciaIndex = 0;
            var cpIndex = 0;

            // This filter must select the same authorizations, in the same order, that fill
            // gridAutorizacia, or autorizaciaIndex points at the wrong row.
            var authorizations = Authorizations.FindAll(a =>
                a.AuthorizedObjects.Any(o => DigestValsAndPrintIds.ContainsValue(o.DigestValue)));
            foreach (var auth in authorizations)
            {
                // Each timestamp of each matching authorization takes one row in gridTimestamp, in
                // the same order as the authorization rows, so cpIndex must advance for every
                // timestamp, not only for those of the edited row.
                for (int cpi = 0; cpi < auth.TimeStamps.Count; cpi++)
                {
                    // Example: authorization A has two timestamps and B has one. Editing row 1 (B)
                    // skips cpIndex 0 and 1 and sets row 2. An authorization with no timestamps
                    // changes nothing.
                    if (autorizaciaIndex == senderCombo.EditingControlRowIndex)
                    {
                        // A valid authorization marks its timestamps valid, and any other state
                        // marks them as impossible to determine.
                        if (stav == (int)Settings.StavAutorizacie.Platna)
                        {
                            gridTimestamp.Rows[cpIndex].Cells["ColStavCP"].Value = (int)Settings.StavCasovejPeciatky.Platna;
                        }
                        else
                        {
                            gridTimestamp.Rows[cpIndex].Cells["ColStavCP"].Value = (int)Settings.StavCasovejPeciatky.NieJeMozneZistit;
                        }
                    }
                    cpIndex++;
                }
  
                autorizaciaIndex++;
            }
        }

        /// <summary>
        /// Checks e.FormattedValue, the text being committed, rather than the stored Value. Columns
        /// other than the two time columns are not checked, and the edit is never cancelled.
        /// </summary>
        private void gridTimestamp_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (gridTimestamp.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                return;
            var culture = CultureInfo.CurrentCulture;
            DateTime date;
            bool res;
            if (e.ColumnIndex == ColCasOvereniaCP.Index)
            {
                res = DateTime.TryParse(e.FormattedValue.ToString(), culture,
                    DateTimeStyles.AllowWhiteSpaces, out date);
                gridTimestamp.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = res ? null :
                    "Zadaná hodnota pre '" + ColCasOvereniaCP.HeaderText + "' nie je platný dátum a čas.";
            }
            else if (e.ColumnIndex == ColCasVystaveniaCP.Index)
            {
                res = DateTime.TryParse(e.FormattedValue.ToString(), culture,
                    DateTimeStyles.AllowWhiteSpaces, out date);
                gridTimestamp.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = res ? null :
                    "Zadaná hodnota pre '" + ColCasVystaveniaCP.HeaderText + "' nie je platný dátum a čas.";
            }
        }

        private void gridTimestamp_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            //do nothing;
        }

        /// <summary>
        /// Returns false, after showing ErrorForm, both when the data has errors and when
        /// validation throws.
        /// </summary>
        private bool DoStep2()
        {
            try
            {
                if (!ValidateConversionData1(out var errors))
                {
                    ErrorForm.Show("Doplňte chybne zadané údaje.", errors, false);
                    return false;
                }                
            }
            catch (Exception ex)
            {
                ErrorForm.Show("Nastala chyba", ex);
                return false;
            }

            return true;
        }

        private void btnGridTimestampAdd_Click(object sender, EventArgs e)
        {
            // Rows.Add returns the new row's index, and selecting its state cell lets the user
            // start there.
            var newIndex = gridTimestamp.Rows.Add();
            gridTimestamp.Rows[newIndex].Cells["ColStavCP"].Selected = true;
        }

        private void btnGridTimestampDel_Click(object sender, EventArgs e)
        {
            // Removes only the row of the first selected cell, and does nothing when no cell is
            // selected.
            if (gridTimestamp.SelectedCells.Count == 0) return;
            gridTimestamp.Rows.RemoveAt(gridTimestamp.SelectedCells[0].RowIndex);
        }

        private void cmbPouzivatel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores selections whose value is not an int id.
            if (!(cmbPouzivatel.SelectedValue is int id)) return;
            SetPouzivatelTextBoxes(id);
        }

        /// <summary>
        /// Collects every error into one text, one error per line, and returns true only when that
        /// text stays empty.
        /// </summary>
        private bool ValidateConversionData1(out string errors)
        {
            errors = string.Empty;
            var defColor = Control.DefaultForeColor;
            var errColor = System.Drawing.Color.Firebrick;

            // Runs the row handler directly, so every row, including rows the user never left, has
            // its ErrorText set before the grid check. The new row is skipped inside the handler.
            foreach (DataGridViewRow row in gridAutorizacia.Rows)
            {
                gridAutorizacia_RowValidating(gridAutorizacia,
                    new DataGridViewCellCancelEventArgs(
                        row.Cells[ColStavOverenia.Name].ColumnIndex, row.Index));
            }
            if (!gridAutorizacia.ValidateGrid(out string gridErrors))
            {
                errors += Environment.NewLine + groupAutorizacnePrvky.Text + ":" +
                               Environment.NewLine + gridErrors;
                // The group caption turns Firebrick on errors and HotTrack otherwise.
                groupAutorizacnePrvky.ForeColor = errColor;
            }
            else
                groupAutorizacnePrvky.ForeColor = System.Drawing.SystemColors.HotTrack;

            // The signer's id is asked only where the printed documents carry an authorization.
            if (!chkZiadnaAutorizacia.Checked && string.IsNullOrEmpty(tbIdOsoby.Text))
            {
                // The label's own text serves as the error message.
                errors += Environment.NewLine + lblIdOsoby.Text;
                lblIdOsoby.ForeColor = errColor;
            }
            else
                lblIdOsoby.ForeColor = defColor;

            return string.IsNullOrEmpty(errors);
        }
    }
}

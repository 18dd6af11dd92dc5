using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using D.Convert.Common;
using Lorbenia.Zep.AuthorizationInfo;

namespace D.Convert.E2LConversion
{
    /// <summary>
    /// The handlers that InitializeComponent wires: the first pages (the signed document and the list of its signed
    /// objects) and the steps of the wizard, which Next takes in order: the print page's ValidateData, DoStep1 (the
    /// verification, done when WizardStepSuccess is set), DoStep2, the conversion record (DoStep3) and the clause
    /// (DoStep4).
    /// </summary>
    partial class Wizard
    {
        /// <summary>Set while the wizard itself changes the page; the user cannot pick a page by its tab.</summary>
        private bool changingStep;

        private void GoTo(TabPage page)
        {
            changingStep = true;
            try
            {
                wizardTabs.SelectedTab = page;
            }
            finally
            {
                changingStep = false;
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            string errors;
            if (wizardTabs.SelectedTab == pageDocumentSelect)
                GoTo(pageDocumentPrint);
            else if (wizardTabs.SelectedTab == pageDocumentPrint)
            {
                if (!ValidateData(out errors))
                {
                    ErrorForm.Show("Doplňte chybne zadané údaje.", errors, false);
                    return;
                }
                GoTo(pageConversionData1);
                SetConversionDateTime();
                VerifyAuthorizations();
            }
            else if (wizardTabs.SelectedTab == pageConversionData1)
            {
                // Until the verification has ended well, Next runs it again.
                if (!WizardStepSuccess)
                    VerifyAuthorizations();
                else if (DoStep2())
                    GoTo(pageConversionData2);
            }
            else if (wizardTabs.SelectedTab == pageConversionData2)
            {
                if (!ValidateConversionData2(out errors))
                {
                    ErrorForm.Show("Doplňte chybne zadané údaje.", errors, false);
                    return;
                }
                GoTo(pageZaznamOKonverziiSign);
                // A record that is stored and sent is not made again; after a failure the data can be mended.
                btnPrevious.Enabled = !(btnNext.Enabled = DoStep3());
            }
            else if (wizardTabs.SelectedTab == pageZaznamOKonverziiSign)
            {
                GoTo(pageDolozkaPrint);
                DoStep4();
            }
            else
                CloseWizard();
        }

        /// <summary>DoStep1; while its verification runs in the background, the buttons wait for its end.</summary>
        private void VerifyAuthorizations()
        {
            WizardStepSuccess = DoStep1();
            if (bwVerifyService.IsBusy)
                SetWizardButtons(false);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            GoTo(wizardTabs.TabPages[wizardTabs.SelectedIndex - 1]);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!DoSilentReset && MessageBox.Show("Chcete skutočne zrušiť konverziu?", "Zrušenie konverzie", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            CloseWizard();
        }

        /// <summary>The wizard leaves the main window, which then sees it disposed.</summary>
        private void CloseWizard()
        {
            IsInProcess = false;
            Parent?.Controls.Remove(this);
            Dispose();
        }

        private void wizardTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetWizardButtons(true);
            // Next waits for a document on the first page and for its print on the second; the clause's page does
            // not lead back to the record, which is stored and sent.
            if (wizardTabs.SelectedTab == pageDocumentSelect)
                btnNext.Enabled = ConvertedFilePath != null;
            else if (wizardTabs.SelectedTab == pageDocumentPrint)
                btnNext.Enabled = btnPrintRepeat.Enabled;
            else if (wizardTabs.SelectedTab == pageDolozkaPrint)
                btnPrevious.Enabled = false;
        }

        private void btnAddFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                AddFile(openFileDialog.FileName);
        }

        /// <summary>
        /// Reads the signed document into its authorizations and signed objects, which the print page lists; a file
        /// that cannot be read is reported and not taken.
        /// </summary>
        private void AddFile(string fileName)
        {
            SignedDocument document;
            try
            {
                document = SignedDocument.Read(fileName);
            }
            catch (Exception ex) when (ex is FormatException || ex is IOException || ex is UnauthorizedAccessException)
            {
                ErrorForm.Show("Súbor sa nepodarilo načítať.", ex);
                return;
            }
            ConvertedFilePath = fileName;
            Authorizations = document.Authorizations;
            AuthObjects = document.AuthObjects;
            listFiles.Items.Clear();
            listFiles.SelectedIndex = listFiles.Items.Add(fileName);

            var documents = new DataTable();
            documents.Columns.Add("colId", typeof(Guid));
            documents.Columns.Add("colChecked", typeof(bool));
            documents.Columns.Add("colNazov");
            documents.Columns.Add("colTyp");
            documents.Columns.Add("colDruhDokumentu", typeof(int));
            documents.Columns.Add("colValue");
            foreach (AuthObject authObject in AuthObjects)
                documents.Rows.Add(authObject.Id, false, authObject.CustomName, authObject.MimeType, null, authObject.DigestValue);
            gridDokumenty.DataSource = documents;
            btnPrint.Enabled = btnPrintRepeat.Enabled = false;
            btnNext.Enabled = true;
        }

        private void btnRemoveFile_Click(object sender, EventArgs e)
        {
            listFiles.Items.Clear();
            ConvertedFilePath = null;
            Authorizations.Clear();
            AuthObjects.Clear();
            gridDokumenty.DataSource = null;
            btnNext.Enabled = btnPrint.Enabled = btnPrintRepeat.Enabled = false;
        }

        private void listFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRemoveFile.Enabled = listFiles.SelectedIndex >= 0;
        }

        private void listFiles_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void listFiles_DragDrop(object sender, DragEventArgs e)
        {
            // One document is converted at a time: the first file dropped.
            if (e.Data.GetData(DataFormats.FileDrop) is string[] files && files.Length > 0)
                AddFile(files[0]);
        }

        private void listFiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listFiles.IndexFromPoint(e.Location) >= 0 && btnNext.Enabled)
                btnNext.PerformClick();
        }

        /// <summary>The document's name is a link to its preview.</summary>
        private void gridDokumenty_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || gridDokumenty.Columns[e.ColumnIndex].Name != "colNazov")
                return;
            try
            {
                ShowFileForPrint(AuthObjects.FindAll(ao => ao.Id.Equals(gridDokumenty.Rows[e.RowIndex].Cells["colId"].Value)),
                    Path.Combine(Path.GetTempPath(), Application.ProductName));
            }
            catch (Exception ex)
            {
                ErrorForm.Show("Dokument sa nepodarilo zobraziť.", ex);
            }
        }

        /// <summary>A double click on a row chooses the document for printing, or leaves it out.</summary>
        private void gridDokumenty_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || !(gridDokumenty.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn))
                return;
            gridDokumenty.Rows[e.RowIndex].Cells["colChecked"].Value = !true.Equals(gridDokumenty.Rows[e.RowIndex].Cells["colChecked"].Value);
        }

        /// <summary>
        /// A document chosen for printing brings the documents that share an authorization with it, and needs its kind
        /// (the print page's ValidateData gathers what is missing).
        /// </summary>
        private void gridDokumenty_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            DataGridViewRow row = gridDokumenty.Rows[e.RowIndex];
            bool chosen = true.Equals(row.Cells["colChecked"].Value);
            row.Cells["colDruhDokumentu"].ErrorText = chosen && !(row.Cells["colDruhDokumentu"].Value is int) ? "Zvoľte druh dokumentu." : null;
            if (chosen && gridDokumenty.Columns[e.ColumnIndex].Name == "colChecked")
            {
                var related = Authorizations.Where(a => a.AuthorizedObjects.Any(o => o.Id.Equals(row.Cells["colId"].Value)))
                    .SelectMany(a => a.AuthorizedObjects).Select(o => o.Id).ToList();
                foreach (DataGridViewRow other in gridDokumenty.Rows)
                    if (!true.Equals(other.Cells["colChecked"].Value) && related.Contains((Guid)other.Cells["colId"].Value))
                        other.Cells["colChecked"].Value = true;
            }
            if (!btnPrintRepeat.Enabled)
                btnPrint.Enabled = gridDokumenty.Rows.Cast<DataGridViewRow>().Any(r => true.Equals(r.Cells["colChecked"].Value));
        }

        /// <summary>A tick or a kind counts as soon as it is made, not when the cell is left.</summary>
        private void gridDokumenty_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (gridDokumenty.IsCurrentCellDirty)
                gridDokumenty.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>The documents are numbered in the order of the signed document.</summary>
        private void gridDokumenty_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow row in gridDokumenty.Rows)
                row.Cells["colPoradie"].Value = row.Index + 1;
        }
    }
}

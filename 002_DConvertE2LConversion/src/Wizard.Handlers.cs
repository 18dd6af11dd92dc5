using System;
using System.Windows.Forms;

namespace D.Convert.E2LConversion
{
    /// <summary>
    /// The handlers that InitializeComponent wires and that have no work yet: the first page (the document and its
    /// list of signed objects) and the navigation between the steps.
    /// </summary>
    partial class Wizard
    {
        private void btnNext_Click(object sender, EventArgs e)
        {
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void wizardTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnAddFile_Click(object sender, EventArgs e)
        {
        }

        private void btnRemoveFile_Click(object sender, EventArgs e)
        {
        }

        private void listFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void listFiles_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void listFiles_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void listFiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void gridDokumenty_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void gridDokumenty_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void gridDokumenty_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void gridDokumenty_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
        }

        private void gridDokumenty_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
        }
    }
}

namespace D.Convert.L2EConversion
{
    partial class Wizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.NumericUpDown numPocetPovodnychDokumentov;
        private D.Convert.L2EConversion.ucPovodnyDokument ucPovodnyDokument1;
        private System.Windows.Forms.TextBox tbDatumKonverzie;
        private System.Windows.Forms.TextBox tbEvidencneCislo;
        private D.Convert.Data.Ciselniky ciselniky;
    }
}

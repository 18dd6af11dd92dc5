/*
 * Collects the details of one paper source document: its name, its kind, its sheet and page
 * counts, and its paper formats and security features, which are held by two child controls.
 * InitializeForm binds the template and kind combo boxes to sorted views of the given code tables
 * and clears every input. Choosing a template then fills the fields and both child lists from
 * Settings.Ciselniky. ValidateFormData rebuilds ErrorMessages from the fields and the child
 * controls, recolors the labels and sets HasErrors.
 */
using D.Convert.Common;
using D.Convert.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace D.Convert.L2EConversion {
    public sealed partial class ucPovodnyDokument: UserControl {
        /// <summary>
        /// Read only when Nadpis is given a blank value, so a later change shows in the heading
        /// only after Nadpis is assigned again.
        /// </summary>
        public int CisloDokumentu { get; set; }
        public List<BezpecnostnyPrvokDokumentu> BezpecnostnePrvky { get { return this.bezpecnostnePrvky.BezpecnostnePrvky; } }
        public List<FormatPapiera> FormatyPapiera { get { return this.formatyPapiera.Formaty; } }
        public string Nadpis {
            get { return this.lblNadpis.Text; }
            set {
                // A blank value produces the default heading with the document number, e.g.
                // CisloDokumentu 3 and Nadpis = "" gives "... dokumentu č. 3 v listinnej podobe".
                this.lblNadpis.Text = string.IsNullOrWhiteSpace(value) ? $"Krok 2 - Vyplňte údaje pôvodného dokumentu č. {this.CisloDokumentu} v listinnej podobe" : value;
            }
        }
        public int? SablonaId {
            // Returns null when nothing is selected.
            get { return (int?)this.cmbSablona.SelectedValue; }
            // Null is ignored, so the selection cannot be cleared through this property; it stays
            // as it was.
            set { if (value.HasValue) this.cmbSablona.SelectedValue = value; }
        }
        public bool HasErrors { get; private set; }
        public List<string> ErrorMessages { get; }

        public ucPovodnyDokument() {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            this.Nadpis = this.Nadpis;
            this.ErrorMessages = new List<string>();
        }
        public void InitializeForm(ref Ciselniky ciselniky) {
            // Clone copies only the schema, and the rows are imported one by one, so the extra row
            // added below never reaches the shared code table.
            var typFormulara = ciselniky.TypFormulara.Clone();
            foreach (DataRow t in ciselniky.TypFormulara.Rows) typFormulara.ImportRow(t);
            // Adds the "no template" entry, with Id -1 and an empty name. The values must follow
            // the column order of TypFormulara.
            typFormulara.Rows.Add(new object[] { -1, string.Empty, (int)Ciselniky.TypyKonverzie.ListovaPokladEPokladA, (int)Ciselniky.FormatyPovodnehoDokumentu.EArch, (int)Ciselniky.FormatyNovehoDokumentu.Doc, -1, string.Empty, string.Empty, -1, string.Empty, string.Empty, string.Empty, string.Empty, false, string.Empty });
            // The empty name of the -1 row sorts ahead of the named templates.
            typFormulara.DefaultView.Sort = "Nazov ASC";
            this.cmbSablona.DataSource = typFormulara.DefaultView;
            this.cmbSablona.DisplayMember = "Nazov";
            this.cmbSablona.ValueMember = "Id";
            // Starts with no template chosen. Through cmbSablona_SelectedIndexChanged, a negative
            // value clears the dependent fields.
            this.cmbSablona.SelectedValue = -1;

            // This table is bound directly rather than copied, so the sort set on its DefaultView
            // applies to every other user of the same view.
            var druhDokumentu = ciselniky.DruhPovodnehoDokumentu;
            druhDokumentu.DefaultView.Sort = "Value ASC";
            this.cmbDruhDokumentu.DataSource = druhDokumentu.DefaultView;
            this.cmbDruhDokumentu.DisplayMember = "Value";
            this.cmbDruhDokumentu.ValueMember = "Id";
            this.cmbDruhDokumentu.SelectedValue = -1;

            this.tbNazovPovodnehoDokumentu.Clear();
            this.tbPocetStran.Clear();
            this.tbPocetListov.Clear();
            this.formatyPapiera.InitializeForm();
            this.bezpecnostnePrvky.InitializeForm();
        }
        public void ValidateFormData() {
            this.ErrorMessages.Clear();
            Color errorColorDefault = DefaultForeColor, errorColorInvalid = Color.Firebrick;

            if (string.IsNullOrWhiteSpace(this.tbNazovPovodnehoDokumentu.Text)) {
                this.ErrorMessages.Add(this.lblNazovPovodnehoDokumentu.Text);
                this.lblNazovPovodnehoDokumentu.ForeColor = errorColorInvalid;
            } else this.lblNazovPovodnehoDokumentu.ForeColor = errorColorDefault;

            // The kind counts as valid when an Id of 0 or more is selected or, because this combo
            // box allows free text, when any text has been typed.
            if (this.cmbDruhDokumentu.SelectedValue == null || (int)this.cmbDruhDokumentu.SelectedValue < 0) {
                if (string.IsNullOrWhiteSpace(this.cmbDruhDokumentu.Text)) {
                    this.ErrorMessages.Add(this.lblDruhDokumentu.Text);
                    this.lblDruhDokumentu.ForeColor = errorColorInvalid;
                } else this.lblDruhDokumentu.ForeColor = errorColorDefault;
            } else this.lblDruhDokumentu.ForeColor = errorColorDefault;

            // A blank box means the value is missing. Other text goes through int.Parse, which
            // throws on text it cannot parse.
            int? listy = string.IsNullOrWhiteSpace(this.tbPocetListov.Text) ? (int?)null : int.Parse(this.tbPocetListov.Text);
            if (!listy.HasValue) {
                this.ErrorMessages.Add(this.lblPocetListov.Text);
                this.lblPocetListov.ForeColor = errorColorInvalid;
            }
            else if (listy <= 0) {
                this.ErrorMessages.Add(this.lblPocetListov.Text + " musí byť väčší ako 0");
                this.lblPocetListov.ForeColor = errorColorInvalid;
            }
            else this.lblPocetListov.ForeColor = errorColorDefault;

            int? strany = string.IsNullOrWhiteSpace(this.tbPocetStran.Text) ? (int?)null : int.Parse(this.tbPocetStran.Text);
            if (!strany.HasValue) {
                this.ErrorMessages.Add(this.lblPocetStran.Text);
                this.lblPocetStran.ForeColor = errorColorInvalid;
            }
            else if (strany <= 0) {
                this.ErrorMessages.Add(this.lblPocetStran.Text + " musí byť väčší ako 0");
                this.lblPocetStran.ForeColor = errorColorInvalid;
            }
            else this.lblPocetStran.ForeColor = errorColorDefault;

            // The sheet count, possibly null, is passed to the child controls so they can check
            // their own entries against it.
            this.ErrorMessages.AddRange(this.formatyPapiera.ValidateFormData(listy));
            this.ErrorMessages.AddRange(this.bezpecnostnePrvky.ValidateFormData(listy, null));

            // HasErrors is true when at least one check added a message, whether the message came
            // from this control or from a child control.
            this.HasErrors = this.ErrorMessages.Count > 0;
        }
        private void cmbSablona_SelectedIndexChanged(object sender, EventArgs e) {
            // Both child lists are reset first, so entries from the previous template never remain
            // after a switch.
            this.formatyPapiera.InitializeForm();
            this.bezpecnostnePrvky.InitializeForm();

            if (this.cmbSablona.SelectedValue == null || (int)this.cmbSablona.SelectedValue < 0) {
                this.cmbDruhDokumentu.SelectedValue = -1;
                this.tbNazovPovodnehoDokumentu.Clear();
                this.tbPocetStran.Clear();
                this.tbPocetListov.Clear();
                return;
            }

            // Writes back the same value the combo box already holds.
            this.SablonaId = (int)this.cmbSablona.SelectedValue;

            //naplnenie dokumentu zo šablóny
            var rowTypFormulara = Settings.Ciselniky.TypFormulara.FindById((int)this.SablonaId);
            this.cmbDruhDokumentu.SelectedValue = rowTypFormulara.DruhPovodnehoDokumentu;
            this.tbNazovPovodnehoDokumentu.Text = rowTypFormulara.NazovPovodnehoDokumentu;
            this.tbPocetStran.Text = rowTypFormulara.PocetStranPovodnehoDokumentu;
            this.tbPocetListov.Text = rowTypFormulara.PocetListovPovodnehoDokumentu;

            // Orders the template's stored formats by paper format name, with rows that have no
            // format first, then by the other-format text, then by Id.
            var formaty = (from fp in Settings.Ciselniky.FormatyPapiera where fp.TypFormulara == rowTypFormulara.Id orderby (fp.IsFormatPapieraNull() ? null : Settings.Ciselniky.FormatPapiera.FindById(fp.FormatPapiera)?.Value), fp.InyFormat, fp.Id select fp).ToList();
            // The template's own format or other format is added as one extra row. The row is
            // built from a new standalone table, so it is never stored in Settings.
            if (!rowTypFormulara.IsFormatPapieraNull() || !rowTypFormulara.IsInyFormatNull()) {
                var r = new Ciselniky.FormatyPapieraDataTable().NewFormatyPapieraRow();
                r.TypFormulara = rowTypFormulara.Id;
                if (!rowTypFormulara.IsFormatPapieraNull()) r.FormatPapiera = rowTypFormulara.FormatPapiera;
                if (!rowTypFormulara.IsInyFormatNull()) r.InyFormat = rowTypFormulara.InyFormat;
                formaty.Add(r);
            }
            this.formatyPapiera.SetData(formaty);

            // Orders security features by sheet and then by page, where a missing value sorts last
            // as int.MaxValue, then by placement name, description name and Id.
            var prvky = (from bp in Settings.Ciselniky.BezpecnostnePrvky where bp.TypFormulara == rowTypFormulara.Id orderby (bp.IsVyskytNaListeNull() ? int.MaxValue : bp.VyskytNaListe), (bp.IsVyskytNaStraneNull() ? int.MaxValue : bp.VyskytNaStrane), (bp.IsMiestoUmiestneniaNull() ? null : Settings.Ciselniky.MiestoUmiestnenia.FindById(bp.MiestoUmiestnenia)?.Value), (bp.IsSlovnyOpisNull() ? null : Settings.Ciselniky.SlovnyOpis.FindById(bp.SlovnyOpis)?.Value), bp.Id select bp);
            this.bezpecnostnePrvky.SetData(prvky.ToList());
        }

        private void tbNumericTextbox_TextChanged(object sender, EventArgs e) => Tools.FormatNumbers_TextChanged(sender, e);
        private void AllowNumbersOnly_KeyPress(object sender, KeyPressEventArgs e) {
            // Swallows '0' typed into an empty count box, so neither count can begin with zero.
            if (sender is TextBox tb && e.KeyChar == '0' && string.IsNullOrWhiteSpace(tb.Text) && (tb == this.tbPocetListov || tb == this.tbPocetStran)) e.Handled = true;
            Tools.AllowNumbersOnly_KeyPress(e);
        }
    }
}

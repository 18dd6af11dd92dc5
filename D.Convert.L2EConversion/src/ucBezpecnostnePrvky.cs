/*
 * A WinForms user control for editing a document's security features in a six-column grid, with
 * one row per feature. The columns hold the sheet, the page, a location chosen from a combo, a
 * verbal description chosen from a combo, free text, and the page in the converted document. Both
 * combos are bound to lookup tables from Settings.Ciselniky. SetData fills the grid, RowValidated
 * writes each row's ErrorText, and the Leave handler copies every row whose ErrorText is empty
 * into BezpecnostnePrvky. ValidateFormData runs the same row check, adds its own cell checks and
 * then calls the Leave handler itself. PovinnyPrvok marks the section as required and decides
 * whether InitializeForm adds a blank row.
 */
using D.Convert.Common;
using D.Convert.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace D.Convert.L2EConversion
{
    /// <summary>
    /// Each grid row is edited as cells and copied into a BezpecnostnyPrvokDokumentu only when the
    /// Leave handler runs.
    /// </summary>
    public sealed class ucBezpecnostnePrvky : UserControl
    {
        #region Designer members
        private IContainer components;
        private GroupBox groupBezpecnostnePrvky;
        private Panel pnlBezpecnostnePrvky;
        private FlowLayoutPanel flowButtons;
        private Button btnAdd;
        private Button btnDel;
        private BindingSource bsMiestoUmiestnenia;
        private BindingSource bsSlovnyOpis;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewComboBoxColumn Column3;
        private DataGridViewComboBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridView gridBezpecnostnePrvky;
        #endregion

        #region Constructors
        public ucBezpecnostnePrvky()
        {
            InitializeComponent();

            Dock = DockStyle.Fill;

            // The list is created once and the property has no setter, so callers keep the same
            // instance that the Leave handler clears and refills.
            BezpecnostnePrvky = new List<BezpecnostnyPrvokDokumentu>();

            // Databáza s reálnymi hodnotami
            var data = Settings.Ciselniky ?? new Ciselniky();
            // If no lookup data is loaded, an empty Ciselniky is bound, so both combo columns
            // still have a source to bind to.
            bsMiestoUmiestnenia.DataSource = data;
            bsSlovnyOpis.DataSource = data;
            // Mono's BindingSource drops the DataMember that InitializeComponent sets beside a typeof(Ciselniky)
            // source, and refuses a sort while its list cannot sort, so both are set here, with the data.
            bsMiestoUmiestnenia.DataMember = "MiestoUmiestnenia";
            bsSlovnyOpis.DataMember = "SlovnyOpis";
            // Sorting on Value, the combos' DisplayMember, lists the dropdown items in the order
            // of their displayed text, while the cells still store Id.
            bsMiestoUmiestnenia.Sort = "Value";
            bsSlovnyOpis.Sort = "Value";
            gridBezpecnostnePrvky.AsOnWindows();
        }
        #endregion

        #region Property members
        /// <summary>
        /// The getter reads the bold flag of the group box font. The setter keeps italic in both
        /// cases and adds bold for true, then gives the inner panel holding the grid and buttons a
        /// regular font again.
        /// </summary>
        public bool PovinnyPrvok
        {
            get { return groupBezpecnostnePrvky.Font.Bold; }
            set
            {
                groupBezpecnostnePrvky.Font = new Font(groupBezpecnostnePrvky.Font.FontFamily, groupBezpecnostnePrvky.Font.Size, value ? FontStyle.Bold | FontStyle.Italic : FontStyle.Italic);
                pnlBezpecnostnePrvky.Font = new Font(pnlBezpecnostnePrvky.Font.FontFamily, pnlBezpecnostnePrvky.Font.Size, FontStyle.Regular);
            }
        }

        public List<BezpecnostnyPrvokDokumentu> BezpecnostnePrvky { get; }
        #endregion

        #region Methods
        /// <summary>
        /// Clears both the list and the grid. Because AllowUserToAddRows is false, a required
        /// section gets one blank row here so there is something to fill in.
        /// </summary>
        public void InitializeForm()
        {
            BezpecnostnePrvky.Clear();
            gridBezpecnostnePrvky.Rows.Clear();

            // Predvolené hodnoty
            if (PovinnyPrvok)
            {
                gridBezpecnostnePrvky.Rows.Add();
            }
        }

        /// <summary>
        /// Returns messages, one per problem found, and leaves an empty list when everything
        /// passes. A first pass reports at most one row-level error; a second pass reports each
        /// failing cell as "group title - column header". Passing pocetListov or pocetStran also
        /// bounds the sheet or page. For example, with pocetListov 3, a sheet value of 5 adds the
        /// header text with "nezodpovedá zadanému počtu listov dokumnetu" appended.
        /// </summary>
        public List<string> ValidateFormData(int? pocetListov = null, int? pocetStran = null)
        {
            var result = new List<string>();
            var regularColor = SystemColors.HotTrack;
            var errorColor = Color.Firebrick;

            // Všeobecná validácia
            foreach (DataGridViewRow r in gridBezpecnostnePrvky.Rows)
            {
                // The row check is called directly, and only the row index is read. When
                // CausesValidation is false, it returns without touching ErrorText, so a row keeps
                // whatever ErrorText it had before.
                gridBezpecnostnePrvky_RowValidated(this, new DataGridViewCellEventArgs(0, r.Index));
                if (!string.IsNullOrWhiteSpace(r.ErrorText))
                {
                    result.Add(r.ErrorText);
                    groupBezpecnostnePrvky.ForeColor = errorColor;
                    // The loop stops at the first row with an error, so rows after it are not
                    // re-checked in this pass and keep their earlier ErrorText.
                    break;
                }
                groupBezpecnostnePrvky.ForeColor = regularColor;
            }

            // Validácia položiek grid-u
            var hasError = false;
            // hasError is declared outside the loop, so once any row fails, the group stays in the
            // error colour for every later row.
            foreach (DataGridViewRow r in gridBezpecnostnePrvky.Rows)
            {
                if (r.IsNewRow) continue;

                if (r.Cells[0].Value == null || string.IsNullOrWhiteSpace(r.Cells[0].Value.ToString()))
                {
                    result.Add(groupBezpecnostnePrvky.Text + " - " + r.Cells[0].OwningColumn.HeaderText);
                    hasError = true;
                }
                else if (pocetListov != null && int.Parse(r.Cells[0].Value.ToString()) > pocetListov.Value)
                {
                    result.Add(groupBezpecnostnePrvky.Text + " - " + r.Cells[0].OwningColumn.HeaderText + " nezodpovedá zadanému počtu listov dokumnetu");
                    hasError = true;
                }

                if (r.Cells[1].Value == null || string.IsNullOrWhiteSpace(r.Cells[1].Value.ToString()))
                {
                    result.Add(groupBezpecnostnePrvky.Text + " - " + r.Cells[1].OwningColumn.HeaderText);
                    hasError = true;
                }
                else if (pocetStran != null && int.Parse(r.Cells[1].Value.ToString()) > pocetStran.Value)
                {
                    result.Add(groupBezpecnostnePrvky.Text + " - " + r.Cells[1].OwningColumn.HeaderText + " nezodpovedá zadanému počtu strán dokumentu");
                    hasError = true;
                }

                if (r.Cells[2].Value == null || string.IsNullOrWhiteSpace(r.Cells[2].Value.ToString()))
                {
                    result.Add(groupBezpecnostnePrvky.Text + " - " + r.Cells[2].OwningColumn.HeaderText);
                    hasError = true;
                }

                if (r.Cells[3].Value == null || string.IsNullOrWhiteSpace(r.Cells[3].Value.ToString()))
                {
                    result.Add(groupBezpecnostnePrvky.Text + " - " + r.Cells[3].OwningColumn.HeaderText);
                    hasError = true;
                }

                // A null cell gives a null string, which TryParse rejects, so a missing converted
                // page is reported as well. The Text column is not checked in this pass.
                var value = r.Cells[5].Value?.ToString();
                if (!int.TryParse(value, out _))
                {
                    result.Add(groupBezpecnostnePrvky.Text + " - " + r.Cells[5].OwningColumn.HeaderText);
                    hasError = true;
                }

                // With no error the colour is reset to HotTrack, the designer's initial colour for
                // the group.
                groupBezpecnostnePrvky.ForeColor = hasError ? errorColor : SystemColors.HotTrack;
            }

            // Rebuilds BezpecnostnePrvky from the grid, filtered on each row's ErrorText as this
            // validation has left it.
            ucBezpecnostnePrvky_Leave(null, null);
            return result;
        }

        /// <summary>
        /// Replaces the grid contents with one row per item, in column order 0 to 5, and turns
        /// database nulls into null cells. A null or empty list leaves the grid empty.
        /// BezpecnostnePrvky is not changed here; it is rebuilt on Leave or by ValidateFormData.
        /// </summary>
        public void SetData(List<Ciselniky.BezpecnostnePrvkyRow> data)
        {
            gridBezpecnostnePrvky.Rows.Clear();

            if (data?.Count > 0)
            {
                foreach (var o in data)
                {
                    gridBezpecnostnePrvky.Rows.Add(o.IsVyskytNaListeNull() ? (int?)null : o.VyskytNaListe, o.IsVyskytNaStraneNull() ? (int?)null : o.VyskytNaStrane, o.IsMiestoUmiestneniaNull() ? (int?)null : o.MiestoUmiestnenia, o.IsSlovnyOpisNull() ? (int?)null : o.SlovnyOpis, o.Text, o.IsStranaNovehoDokumentuNull() ? (int?)null : o.StranaNovehoDokumentu);
                }
            }
        }
        #endregion

        #region Grid members
        /// <summary>
        /// When the Text column is entered, it becomes editable only if the description's displayed
        /// text starts with "Iný". If the description cell does not hold an int, ReadOnly is left
        /// as it was.
        /// </summary>
        private void gridBezpecnostnePrvky_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4)
            {
                if (gridBezpecnostnePrvky.Rows[e.RowIndex].Cells[3].Value is int)
                {
                    gridBezpecnostnePrvky.Rows[e.RowIndex].Cells[4].ReadOnly = gridBezpecnostnePrvky.Rows[e.RowIndex].Cells[3].FormattedValue == null || !gridBezpecnostnePrvky.Rows[e.RowIndex].Cells[3].FormattedValue.ToString().StartsWith("Iný");
                }
            }
        }

        /// <summary>
        /// Committing at once makes a combo choice raise CellValueChanged immediately, instead of
        /// only when the cell is left, so the Text cell is locked or unlocked right away.
        /// </summary>
        private void gridBezpecnostnePrvky_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commit zmeny po náhodnom prepísaní textu v combo._Box
            if (gridBezpecnostnePrvky.IsCurrentCellDirty)
            {
                gridBezpecnostnePrvky.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Any description other than one starting with "Iný" clears and locks the Text cell, so
        /// free text stays only with such descriptions. Clearing the Text cell raises this event
        /// again for column 4, which the column check ignores.
        /// </summary>
        private void gridBezpecnostnePrvky_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 3 && e.RowIndex >= 0)
            {
                // Ostatný
                if (gridBezpecnostnePrvky.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue != null && gridBezpecnostnePrvky.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue.ToString().StartsWith("Iný"))
                {
                    gridBezpecnostnePrvky.Rows[e.RowIndex].Cells[4].ReadOnly = false;
                }
                else
                {
                    gridBezpecnostnePrvky.Rows[e.RowIndex].Cells[4].Value = null;
                    gridBezpecnostnePrvky.Rows[e.RowIndex].Cells[4].ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Both handlers read CurrentCell at each keystroke, so the numeric filter applies to
        /// columns 0, 1 and 5 and leaves the location, description and text columns alone.
        /// </summary>
        private void gridBezpecnostnePrvky_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress += delegate (object o, KeyPressEventArgs args)
              {
                  if (gridBezpecnostnePrvky.CurrentCell.ColumnIndex > 1 && gridBezpecnostnePrvky.CurrentCell.ColumnIndex < 5) return;

                  // Zakáž nulu na začiatku
                  if (args.KeyChar == '0' && string.IsNullOrEmpty(e.Control.Text))
                  {
                      args.Handled = true;
                  }

                  Tools.AllowNumbersOnly_KeyPress(args);
              };

            e.Control.TextChanged += delegate (object o, EventArgs args)
              {
                  if (gridBezpecnostnePrvky.CurrentCell.ColumnIndex > 1 && gridBezpecnostnePrvky.CurrentCell.ColumnIndex < 5) return;

                  Tools.FormatNumbers_TextChanged(o, args);
              };

        }

        /// <summary>
        /// Add and Delete are enabled only while the grid is both editable and enabled.
        /// </summary>
        private void gridBezpecnostnePrvky_ReadOnlyChanged(object sender, EventArgs e)
        {
            btnAdd.Enabled = !gridBezpecnostnePrvky.ReadOnly && gridBezpecnostnePrvky.Enabled;
            btnDel.Enabled = !gridBezpecnostnePrvky.ReadOnly && gridBezpecnostnePrvky.Enabled;
        }

        /// <summary>
        /// Sets ErrorText to the first rule the row breaks, or to null when it passes. Columns 0 to
        /// 3 and 5 must be non-blank, and when the description Id is 7 the text must be filled too.
        /// Only after that are sheet and page checked to be positive, and only when the cell holds
        /// an int; for example, SetData storing 0 in the sheet cell gives the second message.
        /// </summary>
        private void gridBezpecnostnePrvky_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (!CausesValidation)
                return;

            var row = gridBezpecnostnePrvky.Rows[e.RowIndex];
            if (row.IsNewRow) return;
            if (row.Cells[0].Value == null || string.IsNullOrWhiteSpace(row.Cells[0].Value.ToString()) ||
                row.Cells[1].Value == null || string.IsNullOrWhiteSpace(row.Cells[1].Value.ToString()) ||
                row.Cells[2].Value == null || string.IsNullOrWhiteSpace(row.Cells[2].Value.ToString()) ||
                row.Cells[3].Value == null || string.IsNullOrWhiteSpace(row.Cells[3].Value.ToString()) ||
                (row.Cells[3].Value != null && (int.Parse(row.Cells[3].Value.ToString()) == 7) && (row.Cells[4].Value == null || string.IsNullOrWhiteSpace(row.Cells[4].Value.ToString()))) ||
                (row.Cells[5].Value == null || string.IsNullOrWhiteSpace(row.Cells[5].Value.ToString()))
                )
            {
                row.ErrorText = "Doplňte chýbajúce položky v riadku";
                return;
            }
            if ((row.Cells[0].Value is int && (int)row.Cells[0].Value <= 0) ||
               (row.Cells[1].Value is int && (int)row.Cells[1].Value <= 0))
            {
                row.ErrorText = "Výskyt na liste a výskyt na strane musí byť kladné číslo";
                return;
            }

            row.ErrorText = null;
        }

        private void gridBezpecnostnePrvky_SelectionChanged(object sender, EventArgs e)
        {
            // As in ReadOnlyChanged, a read-only grid keeps Delete disabled.
            btnDel.Enabled = gridBezpecnostnePrvky.Rows.Count > 0 && !gridBezpecnostnePrvky.ReadOnly;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            gridBezpecnostnePrvky.Rows.Add();
        }

        /// <summary>
        /// MultiSelect is false, so the first selected cell identifies the single selected row, and
        /// that row is removed.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (gridBezpecnostnePrvky.SelectedCells.Count == 0) return;
            gridBezpecnostnePrvky.Rows.RemoveAt(gridBezpecnostnePrvky.SelectedCells[0].RowIndex);
        }

        /// <summary>
        /// Rows with a non-empty ErrorText are left out, and each non-null cell is parsed into its
        /// property. For example, the cells 2, 3, 1, 4, empty, 5 give sheet 2, page 3, location Id
        /// 1, description Id 4, Text null and converted page 5. Text is taken from the displayed
        /// value of the cell.
        /// </summary>
        private void ucBezpecnostnePrvky_Leave(object sender, EventArgs e)
        {
            BezpecnostnePrvky.Clear();

            foreach (DataGridViewRow r in gridBezpecnostnePrvky.Rows)
            {
                if (string.IsNullOrEmpty(r.ErrorText))
                {
                    var prvok = new BezpecnostnyPrvokDokumentu();
                    if (r.Cells[0].Value != null)
                    {
                        prvok.VyskytNaListePovodnehoDokumentu = int.Parse(r.Cells[0].Value.ToString());
                    }
                    if (r.Cells[1].Value != null)
                    {
                        prvok.VyskytNaStranePovodnehoDokumentu = int.Parse(r.Cells[1].Value.ToString());
                    }
                    if (r.Cells[2].Value != null)
                    {
                        prvok.MiestoUmiestneniaId = int.Parse(r.Cells[2].Value.ToString());
                    }
                    if (r.Cells[3].Value != null)
                    {
                        prvok.SlovnyOpisId = int.Parse(r.Cells[3].Value.ToString());
                    }
                    if (r.Cells[4].Value != null)
                    {
                        prvok.Text = r.Cells[4].FormattedValue?.ToString();
                    }
                    if (r.Cells[5].Value != null)
                    {
                        prvok.VyskytNaStraneKonvertovanehoDokumentu = int.Parse(r.Cells[5].Value.ToString());
                    }

                    BezpecnostnePrvky.Add(prvok);
                }
            }
        }
        #endregion

        #region Designer methods
        /// <summary>
        /// The component container owns both BindingSources, so disposing it also disposes them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid sits beside a right-docked column holding the + and − buttons.
        /// The combo columns show Value and store Id. Because user-added rows are off, rows come
        /// only from btnAdd, InitializeForm and SetData, and EditOnEnter opens the editor as soon
        /// as a cell is entered.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            groupBezpecnostnePrvky = new GroupBox();
            pnlBezpecnostnePrvky = new Panel();
            gridBezpecnostnePrvky = new DataGridView();
            Column1 = new DataGridViewTextBoxColumn();
            Column2 = new DataGridViewTextBoxColumn();
            Column3 = new DataGridViewComboBoxColumn();
            bsMiestoUmiestnenia = new BindingSource(components);
            Column4 = new DataGridViewComboBoxColumn();
            bsSlovnyOpis = new BindingSource(components);
            Column5 = new DataGridViewTextBoxColumn();
            Column6 = new DataGridViewTextBoxColumn();
            flowButtons = new FlowLayoutPanel();
            btnAdd = new Button();
            btnDel = new Button();
            groupBezpecnostnePrvky.SuspendLayout();
            pnlBezpecnostnePrvky.SuspendLayout();
            ((ISupportInitialize)gridBezpecnostnePrvky).BeginInit();
            ((ISupportInitialize)bsMiestoUmiestnenia).BeginInit();
            ((ISupportInitialize)bsSlovnyOpis).BeginInit();
            flowButtons.SuspendLayout();
            SuspendLayout();

            // groupBezpecnostnePrvky
            groupBezpecnostnePrvky.Controls.Add(pnlBezpecnostnePrvky);
            groupBezpecnostnePrvky.Dock = DockStyle.Fill;
            groupBezpecnostnePrvky.Font = new Font("Segoe UI", 9F, FontStyle.Italic, GraphicsUnit.Point, (byte)238);
            groupBezpecnostnePrvky.ForeColor = SystemColors.HotTrack;
            groupBezpecnostnePrvky.Location = new Point(0, 0);
            groupBezpecnostnePrvky.Name = "groupBezpecnostnePrvky";
            groupBezpecnostnePrvky.Size = new Size(720, 250);
            groupBezpecnostnePrvky.TabIndex = 0;
            groupBezpecnostnePrvky.TabStop = false;
            groupBezpecnostnePrvky.Text = "Bezpečnostné prvky pôvodného dokumentu";

            // pnlBezpecnostnePrvky
            pnlBezpecnostnePrvky.Controls.Add(gridBezpecnostnePrvky);
            pnlBezpecnostnePrvky.Controls.Add(flowButtons);
            pnlBezpecnostnePrvky.Dock = DockStyle.Fill;
            pnlBezpecnostnePrvky.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            pnlBezpecnostnePrvky.ForeColor = SystemColors.ControlText;
            pnlBezpecnostnePrvky.Location = new Point(3, 19);
            pnlBezpecnostnePrvky.Name = "pnlBezpecnostnePrvky";
            pnlBezpecnostnePrvky.Size = new Size(714, 228);
            pnlBezpecnostnePrvky.TabIndex = 0;

            // gridBezpecnostnePrvky
            gridBezpecnostnePrvky.AllowUserToAddRows = false;
            gridBezpecnostnePrvky.AllowUserToDeleteRows = false;
            gridBezpecnostnePrvky.AllowUserToResizeRows = false;
            gridBezpecnostnePrvky.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridBezpecnostnePrvky.Columns.AddRange(new DataGridViewColumn[] { Column1, Column2, Column3, Column4, Column5, Column6 });
            gridBezpecnostnePrvky.Dock = DockStyle.Fill;
            gridBezpecnostnePrvky.EditMode = DataGridViewEditMode.EditOnEnter;
            gridBezpecnostnePrvky.Location = new Point(0, 0);
            gridBezpecnostnePrvky.MultiSelect = false;
            gridBezpecnostnePrvky.Name = "gridBezpecnostnePrvky";
            gridBezpecnostnePrvky.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            gridBezpecnostnePrvky.Size = new Size(681, 228);
            gridBezpecnostnePrvky.TabIndex = 0;
            gridBezpecnostnePrvky.ReadOnlyChanged += gridBezpecnostnePrvky_ReadOnlyChanged;
            gridBezpecnostnePrvky.CellEnter += gridBezpecnostnePrvky_CellEnter;
            gridBezpecnostnePrvky.CellValueChanged += gridBezpecnostnePrvky_CellValueChanged;
            gridBezpecnostnePrvky.CurrentCellDirtyStateChanged += gridBezpecnostnePrvky_CurrentCellDirtyStateChanged;
            gridBezpecnostnePrvky.EditingControlShowing += gridBezpecnostnePrvky_EditingControlShowing;
            gridBezpecnostnePrvky.RowValidated += gridBezpecnostnePrvky_RowValidated;
            gridBezpecnostnePrvky.SelectionChanged += gridBezpecnostnePrvky_SelectionChanged;

            // Column1
            Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Column1.HeaderText = "Výskyt na liste";
            Column1.MaxInputLength = 5;
            Column1.Name = "Column1";
            Column1.Width = 70;

            // Column2
            Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Column2.HeaderText = "Výskyt na strane";
            Column2.MaxInputLength = 5;
            Column2.Name = "Column2";
            Column2.Width = 70;

            // Column3
            Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Column3.DataSource = bsMiestoUmiestnenia;
            Column3.DisplayMember = "Value";
            Column3.HeaderText = "Umiestnenie";
            Column3.Name = "Column3";
            Column3.ValueMember = "Id";

            // bsMiestoUmiestnenia
            bsMiestoUmiestnenia.AllowNew = false;
            bsMiestoUmiestnenia.DataMember = "MiestoUmiestnenia";
            bsMiestoUmiestnenia.DataSource = typeof(Ciselniky);

            // Column4
            Column4.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Column4.DataSource = bsSlovnyOpis;
            Column4.DisplayMember = "Value";
            Column4.HeaderText = "Slovný opis";
            Column4.Name = "Column4";
            Column4.ValueMember = "Id";
            Column4.Width = 230;

            // bsSlovnyOpis
            bsSlovnyOpis.AllowNew = false;
            bsSlovnyOpis.DataMember = "SlovnyOpis";
            bsSlovnyOpis.DataSource = typeof(Ciselniky);

            // Column5
            Column5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column5.HeaderText = "Text";
            Column5.MaxInputLength = 255;
            Column5.Name = "Column5";

            // Column6
            Column6.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Column6.HeaderText = "Strana v konvertovanom dokumente";
            Column6.MaxInputLength = 5;
            Column6.Name = "Column6";
            Column6.Width = 95;

            // flowButtons
            flowButtons.AutoSize = true;
            flowButtons.Controls.Add(btnAdd);
            flowButtons.Controls.Add(btnDel);
            flowButtons.Dock = DockStyle.Right;
            flowButtons.FlowDirection = FlowDirection.TopDown;
            flowButtons.Location = new Point(681, 0);
            flowButtons.Name = "flowButtons";
            flowButtons.Size = new Size(33, 228);
            flowButtons.TabIndex = 1;

            // btnAdd
            btnAdd.Location = new Point(3, 3);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(27, 27);
            btnAdd.TabIndex = 0;
            btnAdd.Text = "+";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;

            // btnDel
            btnDel.Enabled = false;
            btnDel.Location = new Point(3, 36);
            btnDel.Name = "btnDel";
            btnDel.Size = new Size(27, 27);
            btnDel.TabIndex = 1;
            btnDel.Text = "-";
            btnDel.UseVisualStyleBackColor = true;
            btnDel.Click += btnDel_Click;

            // ucBezpecnostnePrvky
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBezpecnostnePrvky);
            Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
            Name = "ucBezpecnostnePrvky";
            Size = new Size(720, 250);
            Leave += ucBezpecnostnePrvky_Leave;

            groupBezpecnostnePrvky.ResumeLayout(false);
            pnlBezpecnostnePrvky.ResumeLayout(false);
            pnlBezpecnostnePrvky.PerformLayout();
            ((ISupportInitialize)gridBezpecnostnePrvky).EndInit();
            ((ISupportInitialize)bsMiestoUmiestnenia).EndInit();
            ((ISupportInitialize)bsSlovnyOpis).EndInit();
            flowButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }

    #region Data class
    /// <summary>
    /// Holds the values of one grid row, with null where a cell was empty. MiestoUmiestneniaId and
    /// SlovnyOpisId hold the Id values that the combo columns store.
    /// </summary>
    public class BezpecnostnyPrvokDokumentu
    {
        #region Property members
        public int? VyskytNaListePovodnehoDokumentu { get; set; }

        public int? VyskytNaStranePovodnehoDokumentu { get; set; }

        public int? MiestoUmiestneniaId { get; set; }

        public int? SlovnyOpisId { get; set; }

        public string Text { get; set; }

        public int? VyskytNaStraneKonvertovanehoDokumentu { get; set; }
        #endregion
    }
    #endregion
}

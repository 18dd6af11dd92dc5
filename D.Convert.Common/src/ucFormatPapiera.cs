/*
 * Lets the user list paper formats with a sheet count for each in a grid, checks the rows and
 * collects the valid ones into Formaty. Rows come from SetData, InitializeForm or the add button,
 * and each row's ErrorText is set by gridFormatPapiera_CellValidated. ValidateFormData and the
 * Leave handler both rebuild Formaty from that error text, so only rows that last passed
 * validation, or were never validated, reach the list. Picking the format whose text is "Iný" is
 * what unlocks the second column for free text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using D.Convert.Data;
using System.Linq;

namespace D.Convert.Common {
	/// <summary>
	/// Sekcia formátu papiera
	/// </summary>
	public sealed partial class ucFormatPapiera : UserControl {
		/// <summary>
		/// Názov sekcie
		/// </summary>
		public String SectionText {
			get {
				return gbFormatPapiera.Text;
			}
			set {
				gbFormatPapiera.Text = value;
			}
		}

		/// <summary>
		/// Označenie povinného prvku
		/// </summary>
		public bool PovinnyPrvok {
			get {
				return gbFormatPapiera.Font.Bold;
			}
			set {
				// Bold in the group box title is the required marker, which the getter reads back;
				// italic is always kept.
				gbFormatPapiera.Font = new Font(gbFormatPapiera.Font.FontFamily, gbFormatPapiera.Font.Size, value ? FontStyle.Italic | FontStyle.Bold : FontStyle.Italic);
				// The panel font is reset to regular so the grid and buttons do not pick up the
				// title's bold or italic.
				pnlFormatPapiera.Font = new Font(pnlFormatPapiera.Font.FontFamily, pnlFormatPapiera.Font.Size, FontStyle.Regular);
			}
		}

		/// <summary>
		/// Zoznam vybraných formátov papiera
		/// </summary>
		public List<FormatPapiera> Formaty { get; }

		#region METHODS

		/// <summary>
		/// Konštruktor
		/// </summary>
		public ucFormatPapiera() {
			this.InitializeComponent();
			this.Dock = DockStyle.Fill;

			this.Formaty = new List<FormatPapiera>();

			this.bsFormatPapiera.DataSource = Settings.Ciselniky;
			// Mono's BindingSource drops the DataMember that InitializeComponent sets beside a typeof(Ciselniky)
			// source, so it is set again with the data.
			this.bsFormatPapiera.DataMember = "FormatPapiera";
			this.gridFormatPapiera.AsOnWindows();
		}

		/// <summary>
		/// Inicializácia komponentu
		/// </summary>
		public void InitializeForm() {
			this.Formaty.Clear();
			this.gridFormatPapiera.Rows.Clear();

			if (this.PovinnyPrvok) {
				// A required section starts with one empty row; it has no error text until it is
				// validated.
				this.gridFormatPapiera.Rows.Add();
			}
		}

		/// <summary>
		/// Validácia vyplnených hodnôt
		/// </summary>
		/// <param name="pocetListov">Celkový počet listov daného dokumentu</param>
		public List<string> ValidateFormData(int? pocetListov = null) {
			var errors = new List<string>();

			var enabledColor = SystemColors.HotTrack;
			var errorColor = Color.Firebrick;

			// An empty grid fails only when the section is required; an optional empty grid goes
			// on to the sum check with a total of 0.
			if (this.gridFormatPapiera.Rows.Count == 0 && this.PovinnyPrvok) {
				errors.Add(this.gbFormatPapiera.Text);
				this.gbFormatPapiera.ForeColor = errorColor;
			}
			else {
				int pocet = 0;
				foreach (DataGridViewRow row in this.gridFormatPapiera.Rows) {
					// Each row is revalidated here, so its ErrorText reflects the current cells;
					// the column index passed is not used by that handler.
					this.gridFormatPapiera_CellValidated(this, new DataGridViewCellEventArgs(0, row.Index));

					if (int.TryParse(row.Cells[2].Value?.ToString(), out int pl)) {
						pocet += pl;
					}

					if (!string.IsNullOrWhiteSpace(row.ErrorText)) {
						errors.Add(this.gbFormatPapiera.Text + " - " + row.ErrorText);
						// Only the first faulty row is reported, and rows after it are neither
						// validated nor added to the sum.
						break;
					}
				}

				// Rows with 3 and 2 sheets give 5, which passes for pocetListov 5 but adds this
				// error for 6; a null pocetListov skips the check.
				if (pocetListov != null && pocetListov != pocet) {
					errors.Add(this.gbFormatPapiera.Text + string.Format(" - suma počtu listov uvedených formátov nezodpovedá celkovému počtu listov dokumentu ({0})", pocetListov.Value));
				}

				this.gbFormatPapiera.ForeColor = errors.Count > 0 ? errorColor : enabledColor;
			}

			// Rebuilds Formaty from the rows' error text as this validation has left it.
			this.ucFormatPapiera_Leave(null, null);
			return errors;
		}

		/// <summary>
		/// Priradenie obsahu Iné formátov z objektu
		/// </summary>
		public void SetData(List<Ciselniky.FormatyPapieraRow> data) {
			this.gridFormatPapiera.Rows.Clear();
			// A null or empty list leaves the grid empty; null fields become empty cells.
			if (data?.Count > 0) {
				foreach (var format in data) {
					this.gridFormatPapiera.Rows.Add(new object[] {
						format.IsFormatPapieraNull() ? (int?)null : format.FormatPapiera,
						format.IsInyFormatNull() ? null : format.InyFormat,
						format.IsPocetListovDanehoFormatuNull() ? (int?)null : format.PocetListovDanehoFormatu
					});
				}
			}
		}

		#endregion

		#region EVENTS

		private void btnAdd_Click(object sender, EventArgs e) {
			int rowIndex = this.gridFormatPapiera.Rows.Add();
			// The new row is validated at once, so it carries an error and stays out of Formaty
			// until it is filled in.
			this.gridFormatPapiera_CellValidated(this.gridFormatPapiera, new DataGridViewCellEventArgs(0, rowIndex));
		}

		private void btnDel_Click(object sender, EventArgs e) {
			if (this.gridFormatPapiera.SelectedCells.Count == 0) return;

			// Removes the row of the first selected cell; MultiSelect is off in the grid.
			this.gridFormatPapiera.Rows.RemoveAt(this.gridFormatPapiera.SelectedCells[0].RowIndex);
		}

		private void gridFormatPapiera_SelectionChanged(object sender, EventArgs e) {
			this.btnDel.Enabled = this.gridFormatPapiera.SelectedCells.Count > 0;
		}

		private void gridFormatPapiera_CellEnter(object sender, DataGridViewCellEventArgs e) {
			if (e.ColumnIndex != 1 || gridFormatPapiera[0, e.RowIndex].FormattedValue == null) return;

			// The free-text column is editable only while the row's format shows "Iný".
			this.gridFormatPapiera[e.ColumnIndex, e.RowIndex].ReadOnly = !this.gridFormatPapiera[0, e.RowIndex].FormattedValue.ToString().Equals("Iný", StringComparison.CurrentCultureIgnoreCase);
		}

		private void gridFormatPapiera_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			if (e.ColumnIndex != 0 || e.RowIndex < 0 || gridFormatPapiera[0, e.RowIndex].FormattedValue == null) return;

			if (gridFormatPapiera[0, e.RowIndex].FormattedValue.ToString().Equals("Iný", StringComparison.CurrentCultureIgnoreCase)) {
				this.gridFormatPapiera[1, e.RowIndex].ReadOnly = false;
			}
			else {
				this.gridFormatPapiera[1, e.RowIndex].ReadOnly = true;
				// Moving away from "Iný" also clears any text typed in the free-text column.
				this.gridFormatPapiera[1, e.RowIndex].Value = null;
			}
		}

		private void gridFormatPapiera_CellValidated(object sender, DataGridViewCellEventArgs e) {
			// With validation off, the row keeps whatever error text it had.
			if (!this.CausesValidation) return;

			// Formát papiera
			if (!(this.gridFormatPapiera[0, e.RowIndex].Value is int)) {
				this.gridFormatPapiera.Rows[e.RowIndex].ErrorText = "Vyberte formát papiera";
				return;
			}

			// Iný formát
			if (this.gridFormatPapiera[0, e.RowIndex].FormattedValue != null && this.gridFormatPapiera[0, e.RowIndex].FormattedValue.ToString().Equals("Iný", StringComparison.CurrentCultureIgnoreCase)) {
				if (this.gridFormatPapiera[1, e.RowIndex].FormattedValue == null || string.IsNullOrWhiteSpace(this.gridFormatPapiera[1, e.RowIndex].FormattedValue.ToString())) {
					this.gridFormatPapiera.Rows[e.RowIndex].ErrorText = "Zapíšte formát papiera";
					return;
				}
			}

			// Počet listov daného formátu
			if (!int.TryParse(this.gridFormatPapiera[2, e.RowIndex].FormattedValue?.ToString(), out var pocet)) {
				this.gridFormatPapiera.Rows[e.RowIndex].ErrorText = "Zadajte počet listov";
				return;
			}

			this.gridFormatPapiera.Rows[e.RowIndex].ErrorText = null;
		}

		private void gridFormatPapiera_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
			if (this.gridFormatPapiera.IsCurrentCellDirty) {
				// Committing at once makes a combo choice raise CellValueChanged straight away, so
				// the free-text column unlocks without leaving the cell.
				this.gridFormatPapiera.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		private void gridFormatPapiera_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
			e.Control.KeyPress += (o, args) => {
				// These handlers run for the editor of any column, so they act only in the
				// sheet-count column.
				if (this.gridFormatPapiera.CurrentCell.ColumnIndex != 2) return;

				// With the box empty, a leading zero is refused.
				if (args.KeyChar == '0' && string.IsNullOrEmpty(e.Control.Text)) args.Handled = true;
				Tools.AllowNumbersOnly_KeyPress(args);
			};

			e.Control.TextChanged += (o, args) => {
				if (this.gridFormatPapiera.CurrentCell.ColumnIndex != 2) return;
				Tools.FormatNumbers_TextChanged(o, args);
			};
		}

		private void ucFormatPapiera_Leave(object sender, EventArgs e) {
			this.Formaty.Clear();
			foreach (DataGridViewRow row in this.gridFormatPapiera.Rows) {
				if (string.IsNullOrEmpty(row.ErrorText)) {
					var format = new FormatPapiera();

					// Rows with an error are skipped; the others are copied cell by cell, with
					// empty cells left null.
					if (row.Cells[0].Value != null) format.FormatPapieraId = (int)row.Cells[0].Value;
					if (row.Cells[1].Value != null) format.InyFormat = (row.Cells[1].FormattedValue)?.ToString();
					if (row.Cells[2].Value != null) format.PocetListovaDanehoFormatu = int.Parse(row.Cells[2].Value.ToString());

					this.Formaty.Add(format);
				}
			}
		}

		#endregion
	}

	/// <summary>
	/// Plain holder for one row's chosen format Id, free-text format and sheet count, filled by the
	/// Leave handler.
	/// </summary>
	public class FormatPapiera {
		public int? FormatPapieraId { get; set; }
		public string InyFormat {get; set;}
		public int? PocetListovaDanehoFormatu {get; set;}

		public FormatPapiera() {

		}
	}
}

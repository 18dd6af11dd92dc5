/*
 * Searches, pages, exports and imports the conversion records kept in a SQLite table, and opens
 * the files stored with a record. btnSearch_Click builds one shared WHERE clause from the filter
 * controls. It runs that clause first in a COUNT that sizes the pager, then in a paged SELECT that
 * refills the ZaznamOKonverzii table of the konverzia dataset bound to the grid. The pager buttons
 * and the page-size combo only change numCurrentPage and then call btnSearch_Click again, so the
 * page must be set before that call. Button cells in the grid write the stored record file or
 * verification result to a temp file and open it, and the last handler switches the form-type
 * editor into add mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using D.Convert.Common;
using D.Convert.Data;
using D.Convert.L2EConversion;

namespace D.Convert
{
	public sealed partial class MainForm : Form
	{
		#region Spracovanie zaznamov o konverzii.

		#region Event handlers.

		/// <summary>
		/// Runs the search for the current filters and page. The pager handlers also call it with
		/// null arguments, so it reads every input from controls and never uses sender or e.
		/// </summary>
		private void btnSearch_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			// Search and pager stay disabled while the query runs, and are re-enabled after the
			// try block because the catch reports errors instead of rethrowing them.
			this.btnSearch.Enabled = this.pnlPager.Enabled = false;
			// The grid is unbound before the table is cleared and refilled, and rebound only after
			// the reader has finished.
			gridZaznamy.DataSource = null;

			// The table holds only the current page, so the previous page's rows are dropped
			// first.
			konverzia.ZaznamOKonverzii.Clear();
			SQLiteConnection db = new SQLiteConnection(Settings.ConnectionString);
			try
			{
				// One command carries the parameters for both the COUNT and the paged SELECT,
				// since both reuse the same whereClause text.
				SQLiteCommand cmd = db.CreateCommand();
				cmd.CommandType = CommandType.Text;

				db.Open();

				#region Vypocitanie celkoveho poctu zaznamov.

				string cmdSelectCount = "SELECT COUNT(*) FROM [ZaznamOKonverzii]";
				// Starting from an always-true condition lets each filter append " AND ..."
				// without checking whether it is the first one.
				string whereClause = "WHERE 1 = 1";

				if (this.dateFrom.Checked)
				{
					whereClause += " AND [DatumVykonaniaKonverzie] >= @DatumOd";
					// Dates are stored as round-trip ("O") strings, so the comparison is textual;
					// the start of the chosen local day is converted to UTC before formatting to
					// match.
					cmd.Parameters.AddWithValue("@DatumOd", this.dateFrom.Value.Date.ToUniversalTime().ToString("O"));
				}

				if (this.dateTo.Checked)
				{
					whereClause += " AND [DatumVykonaniaKonverzie] <= @DatumDo";
					// The upper bound is midnight after the chosen day, so choosing a date
					// includes records made at any time on that day.
					cmd.Parameters.AddWithValue("@DatumDo", this.dateTo.Value.Date.AddDays(1).ToUniversalTime().ToString("O"));
				}

				if (!string.IsNullOrWhiteSpace(this.tbSearchEvidencneCislo.Text))
				{
					// A record number may be stored bare or behind a fixed URI prefix, so the
					// typed prefix is matched in both forms.
					whereClause += " AND ([EvidencneCislo] LIKE @EvidencneCislo OR [EvidencneCislo] LIKE @EvidencneCisloUri)";
					cmd.Parameters.AddWithValue("@EvidencneCislo", this.tbSearchEvidencneCislo.Text + "%");
					cmd.Parameters.AddWithValue("@EvidencneCisloUri", "https://data.gov.sk/id/egov/conversion-record/" + this.tbSearchEvidencneCislo.Text + "%");
				}

				// A selected value of zero or less means no kind is chosen; the filter compares
				// the stored text with the combo's displayed Text, not with its numeric value.
				if (cmbSearchDruhDokumentu.SelectedValue != null && (int)cmbSearchDruhDokumentu.SelectedValue > 0)
				{
					whereClause += " AND [DruhPovodnehoDokumentu] = @DruhPovodnehoDokumentu";
					cmd.Parameters.AddWithValue("@DruhPovodnehoDokumentu", cmbSearchDruhDokumentu.Text);
				}

				if (!string.IsNullOrWhiteSpace(this.tbSearchMeno.Text))
				{
					whereClause += " AND [FyzickaOsobaMeno] LIKE @FyzickaOsobaMeno";
					cmd.Parameters.AddWithValue("@FyzickaOsobaMeno", this.tbSearchMeno.Text + "%");
				}

				if (!string.IsNullOrWhiteSpace(this.tbSearchPriezvisko.Text))
				{
					whereClause += " AND [FyzickaOsobaPriezvisko] LIKE @FyzickaOsobaPriezvisko";
					cmd.Parameters.AddWithValue("@FyzickaOsobaPriezvisko", this.tbSearchPriezvisko.Text + "%");
				}

				if (!string.IsNullOrWhiteSpace(this.tbSearchPodpisal.Text))
				{
					whereClause += " AND [Podpisal] LIKE @Podpisal";
					// Unlike the name and surname filters, which match only from the start, the
					// signer text may match anywhere because it is wrapped in % on both sides.
					cmd.Parameters.AddWithValue("@Podpisal", "%" + this.tbSearchPodpisal.Text + "%");
				}

				// ORDER BY is part of the shared clause, so the COUNT query carries it as well;
				// only the SELECT needs the ordering.
				whereClause += " ORDER BY [DatumVykonaniaKonverzie] DESC";

				string cmdText = cmdSelectCount + " " + whereClause;
				cmd.CommandText = cmdText;

				int totalRowsCount = int.Parse(cmd.ExecuteScalar().ToString());
				int recordsPerPage = int.Parse(this.cmbRecordsPerPage.Text);
				this.lblTotalRecordsCount.Text = totalRowsCount.ToString();
				this.numCurrentPage.Minimum = totalRowsCount > 0 ? 1 : 0;
				// Page count is a ceiling division: 45 records at 20 per page leave remainder 5,
				// giving 2 + 1 = 3 pages, while 40 records give exactly 2. With no records Minimum
				// and Maximum are both 0.
				this.numCurrentPage.Maximum = totalRowsCount % recordsPerPage == 0 ? totalRowsCount / recordsPerPage : (totalRowsCount / recordsPerPage) + 1;
				this.lblTotalPagesCount.Text = this.numCurrentPage.Maximum.ToString(CultureInfo.CurrentCulture);
				// When a previous empty search left the pager at 0 and results now exist, the
				// search moves to page one.
				if (this.numCurrentPage.Value == 0 && this.numCurrentPage.Maximum > 0)
					this.numCurrentPage.Value = 1;

				#endregion

				#region Vyselektovanie zaznamov.

				string cmdSelect = "SELECT [Id],[EvidencneCislo],[DatumVykonaniaKonverzie],[TypKonverzie],[FormatPovodnehoDokumentu],[FormatNovovzniknutehoDokumentu],[FormatPapiera],[InyFormat],[DruhPovodnehoDokumentu],[NazovPovodnehoDokumentu],[FyzickaOsobaMeno],[FyzickaOsobaPriezvisko],[FyzickaOsobaFunkcia],[OpravnenaOsobaNazov],[OpravnenaOsobaIcoPravnickejOsoby],[PouzityProstriedok],[AutorizacneUdajePovodnehoDokumentu],[VysledokOvereniaPlatnostiAutorizacie],[BezpecnostnePrvkyDokumentu],[HashDokumentu],[FunkciaPreHash],[Podpisal],[PocetListov],[PocetStran] FROM [ZaznamOKonverzii]";
				// OFFSET skips whole earlier pages: page 3 at 20 per page skips 20 × 2 = 40 rows.
				string limit = string.Format("LIMIT {0} OFFSET {1}", recordsPerPage, (recordsPerPage * (this.numCurrentPage.Value - 1)));
				cmdText = cmdSelect + " " + whereClause + " " + limit;
				cmd.CommandText = cmdText;

				SQLiteDataReader reader = cmd.ExecuteReader();
				// Ordinals are looked up by name once before the loop, so the row reads don't
				// depend on the column order in the SELECT text.
				int iId = reader.GetOrdinal("Id");
				int iEvidencneCislo = reader.GetOrdinal("EvidencneCislo");
				int iDatumVykonaniaKonverzie = reader.GetOrdinal("DatumVykonaniaKonverzie");
				int iTypKonverzie = reader.GetOrdinal("TypKonverzie");
				int iFormatPovodnehoDokumentu = reader.GetOrdinal("FormatPovodnehoDokumentu");
				int iFormatNovovzniknutehoDokumentu = reader.GetOrdinal("FormatNovovzniknutehoDokumentu");
				int iFormatPapiera = reader.GetOrdinal("FormatPapiera");
				int iInyFormat = reader.GetOrdinal("InyFormat");
				int iDruhPovodnehoDokumentu = reader.GetOrdinal("DruhPovodnehoDokumentu");
				int iNazovPovodnehoDokumentu = reader.GetOrdinal("NazovPovodnehoDokumentu");
				int iFyzickaOsobaMeno = reader.GetOrdinal("FyzickaOsobaMeno");
				int iFyzickaOsobaPriezvisko = reader.GetOrdinal("FyzickaOsobaPriezvisko");
				int iFyzickaOsobaFunkcia = reader.GetOrdinal("FyzickaOsobaFunkcia");
				int iOpravnenaOsobaNazov = reader.GetOrdinal("OpravnenaOsobaNazov");
				int iOpravnenaOsobaIcoPravnickejOsoby = reader.GetOrdinal("OpravnenaOsobaIcoPravnickejOsoby");
				int iPouzityProstriedok = reader.GetOrdinal("PouzityProstriedok");
				int iAutorizacneUdajePovodnehoDokumentu = reader.GetOrdinal("AutorizacneUdajePovodnehoDokumentu");
				int iVysledokOvereniaPlatnostiAutorizacie = reader.GetOrdinal("VysledokOvereniaPlatnostiAutorizacie");
				int iBezpecnostnePrvkyDokumentu = reader.GetOrdinal("BezpecnostnePrvkyDokumentu");
				int iHashDokumentu = reader.GetOrdinal("HashDokumentu");
				int iFunkciaPreHash = reader.GetOrdinal("FunkciaPreHash");
                int iPodpisal = reader.GetOrdinal("Podpisal");
                int iPocetListov = reader.GetOrdinal("PocetListov");
                int iPocetStran = reader.GetOrdinal("PocetStran");
				while (reader.Read())
				{
					string evidencneCislo = reader.GetString(iEvidencneCislo);
                    // The URI prefix is cut off so the grid shows the bare record number whichever
                    // form is stored.
                    if(evidencneCislo.StartsWith("https://data.gov.sk/id/egov/conversion-record/"))
                    {
                        evidencneCislo = evidencneCislo.Substring("https://data.gov.sk/id/egov/conversion-record/".Length);
                    }

					// Nullable columns are read as object and turned into null when they hold
					// DBNull; the columns read with GetString are expected to hold values.
					object inyFormat = reader.GetValue(iInyFormat);
					object opravnenaOsobaIcoPravnickejOsoby = reader.GetValue(iOpravnenaOsobaIcoPravnickejOsoby);
                    object pocetListov = reader.GetValue(iPocetListov);
                    object pocetStran = reader.GetValue(iPocetStran);

					// Arguments must follow the typed table's column order. The empty string fills
					// the slot between Podpisal and the sheet count, where the import column list
					// has Subor; that column is not selected here, and the file is read by id only
					// when its grid button is clicked.
					this.konverzia.ZaznamOKonverzii.AddZaznamOKonverziiRow(
						reader.GetInt64(iId),
						evidencneCislo,
						DateTime.Parse(reader.GetString(iDatumVykonaniaKonverzie)),
						reader.GetInt32(iTypKonverzie),
						reader.GetString(iFormatPovodnehoDokumentu),
						reader.GetString(iFormatNovovzniknutehoDokumentu),
						reader.GetString(iFormatPapiera),
						inyFormat == DBNull.Value ? null : inyFormat.ToString(),
						reader.GetString(iDruhPovodnehoDokumentu),
						reader.GetString(iNazovPovodnehoDokumentu),
            reader.GetString(iFyzickaOsobaMeno),
            reader.GetString(iFyzickaOsobaPriezvisko),
            reader.GetString(iFyzickaOsobaFunkcia),
            reader.GetValue(iOpravnenaOsobaNazov) as string,
						opravnenaOsobaIcoPravnickejOsoby == DBNull.Value ? null : opravnenaOsobaIcoPravnickejOsoby.ToString(),
						reader.GetString(iPouzityProstriedok),
						reader.GetValue(iAutorizacneUdajePovodnehoDokumentu) as string,
						reader.GetValue(iVysledokOvereniaPlatnostiAutorizacie) as string,
						reader.GetValue(iBezpecnostnePrvkyDokumentu) as string,
						reader.GetValue(iHashDokumentu) as string,
						reader.GetValue(iFunkciaPreHash) as string,
                        reader.GetValue(iPodpisal) as string,
                        "",
                        pocetListov == DBNull.Value ? null : pocetListov.ToString(),
                        pocetStran == DBNull.Value ? null : pocetStran.ToString()
                    );
                    // The row just added is always the last one, so its index is Count - 1; a
                    // missing sheet or page count is then marked null through the typed row's own
                    // setters.
                    int lastRow = this.konverzia.ZaznamOKonverzii.Rows.Count - 1;
                    if(this.konverzia.ZaznamOKonverzii[lastRow].PocetListov == null) this.konverzia.ZaznamOKonverzii[lastRow].SetPocetListovNull();
                    if(this.konverzia.ZaznamOKonverzii[lastRow].PocetStran == null) this.konverzia.ZaznamOKonverzii[lastRow].SetPocetStranNull();
				}
				reader.Close();
				
				// Column widths follow the cell contents only, not the header text.
				gridZaznamy.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
				gridZaznamy.DataSource = this.konverzia.ZaznamOKonverzii;

				#endregion
			}
			catch (Exception ex)
			{
				ErrorForm.Show("Chyba pri čítaní dát", ex);
			}
			finally
			{
				// Closing is conditional because an exception can occur before Open succeeds.
				db.ReleaseMemory();
				if (db.State != ConnectionState.Closed) db.Close();
			}
			this.Cursor = Cursors.Default;
			this.btnSearch.Enabled = this.pnlPager.Enabled = true;
		}

		/// <summary>
		/// Builds semicolon-separated text from the visible grid columns of the selected rows only,
		/// and asks for a file name only after the text is ready.
		/// </summary>
		private void btnZaznamyExportCsv_Click(object sender, EventArgs e)
		{
			#region Vytvorenie obsahu suboru.
			StringBuilder sb = new StringBuilder();
			// The loop starts at column 1, so column 0, which the click handler treats as the file
			// button, is never exported.
			for (int i = 1; i < this.gridZaznamy.Columns.Count; i++)
			{
				if (this.gridZaznamy.Columns[i].Visible)
				{
					sb.Append(this.gridZaznamy.Columns[i].HeaderText);
					// Whether a separator follows is decided by the column index, not by whether a
					// later column is visible.
					if (i < this.gridZaznamy.Columns.Count - 1) sb.Append(";");
				}
			}
			sb.Append(Environment.NewLine);
			foreach (DataGridViewRow selectedRow in this.gridZaznamy.SelectedRows)
			{
				for (int i = 1; i < this.gridZaznamy.Columns.Count; i++)
				{
					if (this.gridZaznamy.Columns[i].Visible)
					{
						var value = this.gridZaznamy[this.gridZaznamy.Columns[i].Index, selectedRow.Index].Value;
						// A value containing a line break is quoted and has its CR characters
						// removed, so "a\r\nb" becomes "a\nb" in quotes. A value containing a
						// semicolon instead has its semicolons replaced by commas, so no cell adds
						// an extra field.
						if (value.ToString().Contains(Environment.NewLine))
						{
							sb.AppendFormat("\"{0}\"", value.ToString().Replace("\r", ""));
						}
						else if (value.ToString().Contains(";"))
						{
							sb.Append(value.ToString().Replace(";", ","));
						}
						else
						{
							sb.Append(value);
						}
						if (i < this.gridZaznamy.Columns.Count - 1) sb.Append(";");
					}
				}
				sb.Append(Environment.NewLine);
			}
			#endregion

			try
			{
				this.saveFileDialog.Filter = "csv|*.csv";
				this.saveFileDialog.FileName = "ZaznamyOKonverzii.csv";
				// Cancelling the dialog discards the built text without writing anything.
				if (this.saveFileDialog.ShowDialog() != DialogResult.OK) return;
				// Encoding.UTF8 writes the text with a byte-order mark.
				File.WriteAllText(saveFileDialog.FileName, sb.ToString(), System.Text.Encoding.UTF8);
			}
			catch (Exception ex)
			{
				ErrorForm.Show("Pri exporte do csv nastala chyba", ex);
			}
		}

		/// <summary>
		/// Exports by copying the whole database file byte for byte, so every table in it is
		/// included, not just the records.
		/// </summary>
		private void btnZaznamyExportDB_Click(object sender, EventArgs e)
		{
			this.saveFileDialog.Filter = "sqlite|*.sqlite";
			this.saveFileDialog.FileName = "ZaznamyOKonverzii.sqlite";
			try
			{
				if (this.saveFileDialog.ShowDialog() != DialogResult.OK) return;
				// The third argument lets the copy overwrite an existing file of the chosen name.
				File.Copy(Settings.PathToDbFile, this.saveFileDialog.FileName, true);
				MessageBox.Show("Export databázy záznamov o konverzii úspešne dokončený", "Export", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (Exception ex)
			{
				ErrorForm.Show("Pri exporte databázy záznamov o konverzii nastala chyba", ex);
			}
		}

		/// <summary>
		/// Merges records from another database file with the same table into the local one,
		/// skipping records whose number already exists locally. The user must confirm and pick a
		/// file before anything is touched.
		/// </summary>
		private void btnZaznamyImportDB_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Ste si istí, že sa majú importovať údaje do databázy o zaručenej konverzii?", "Otázka", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			this.openFileDialog.Filter = "sqlite|*.sqlite";
			this.openFileDialog.FileName = "ZaznamyOKonverzii.sqlite";
			if (this.openFileDialog.ShowDialog() != DialogResult.OK) return;
			try
			{
				this.Enabled = false;
				this.Cursor = Cursors.WaitCursor;

				var start = DateTime.Now;
				SQLiteConnection db = new SQLiteConnection(Settings.ConnectionString);
				try
				{
					SQLiteCommand cmd = db.CreateCommand();
					cmd.CommandType = CommandType.Text;
					// ATTACH exposes the chosen file as schema [source] on the same connection, so
					// one INSERT ... SELECT can copy rows between the two databases.
					cmd.CommandText = "ATTACH DATABASE @SourceFile AS [source];";
					cmd.Parameters.AddWithValue("@SourceFile", this.openFileDialog.FileName);

					db.Open();
					cmd.ExecuteScalar();
					// Later statements have no placeholders, so the file-name parameter is
					// removed.
					cmd.Parameters.Clear();

					#region Odstranit duplicitne data.
					cmd.CommandText = "SELECT [EvidencneCislo] FROM [main].[ZaznamOKonverzii];";

					SQLiteDataReader reader = cmd.ExecuteReader();
					List<string> EvidencneCislaDavky = new List<string>();
					while (reader.Read())
					{
						// Collects every local record number as a quoted SQL literal, doubling
						// single quotes, so O'Neil becomes 'O''Neil'. The list is inlined into the
						// NOT IN clauses below; an empty local table gives NOT IN (), which SQLite
						// accepts and which excludes nothing.
						EvidencneCislaDavky.Add("'" + reader.GetString(0).Replace("'", "''") + "'");
					}
					reader.Close();

					cmd.CommandText = string.Format("SELECT COUNT(*) FROM [source].[ZaznamOKonverzii]");
					// The total number of source rows is kept only to report how many were
					// skipped.
					var evidenciaPocet = int.Parse(cmd.ExecuteScalar().ToString());

					cmd.CommandText = string.Format("SELECT COUNT(*) FROM [source].[ZaznamOKonverzii] WHERE [EvidencneCislo] NOT IN ({0});", string.Join(",", EvidencneCislaDavky));
					var newRows = int.Parse(cmd.ExecuteScalar().ToString());
					if (newRows > 0)
					{
						// Above 10000 new rows, the copy runs in batches of 5000; otherwise it is
						// a single batch. For example, 12000 new rows give 12000 % 5000 = 2000, so
						// 2 + 1 = 3 runs of 5000, 5000 and 2000.
						var pocetPerRun = newRows > 10000 ? 5000 : newRows;
						var runs = newRows % pocetPerRun == 0 ? newRows / pocetPerRun : (newRows / pocetPerRun) + 1;
						for (int i = 0; i < runs; i++)
						{
							// Every batch repeats the same NOT IN filter with the list taken
							// before the loop, ordered by record number descending. Because the
							// list doesn't grow as rows are inserted, OFFSET i × pocetPerRun walks
							// through the same ordered set without gaps or repeats.
							cmd.CommandText = string.Format(
								"INSERT INTO [main].[ZaznamOKonverzii] ([EvidencneCislo],[DatumVykonaniaKonverzie],[TypKonverzie],[FormatPovodnehoDokumentu],[FormatNovovzniknutehoDokumentu],[FormatPapiera],[InyFormat],[DruhPovodnehoDokumentu],[NazovPovodnehoDokumentu],[FyzickaOsobaMeno],[FyzickaOsobaPriezvisko],[FyzickaOsobaFunkcia],[OpravnenaOsobaNazov],[OpravnenaOsobaIcoPravnickejOsoby],[PouzityProstriedok],[AutorizacneUdajePovodnehoDokumentu],[VysledokOvereniaPlatnostiAutorizacie],[BezpecnostnePrvkyDokumentu],[HashDokumentu],[FunkciaPreHash],[Podpisal],[Subor],[PocetListov],[PocetStran])SELECT [EvidencneCislo],[DatumVykonaniaKonverzie],[TypKonverzie],[FormatPovodnehoDokumentu],[FormatNovovzniknutehoDokumentu],[FormatPapiera],[InyFormat],[DruhPovodnehoDokumentu],[NazovPovodnehoDokumentu],[FyzickaOsobaMeno],[FyzickaOsobaPriezvisko],[FyzickaOsobaFunkcia],[OpravnenaOsobaNazov],[OpravnenaOsobaIcoPravnickejOsoby],[PouzityProstriedok],[AutorizacneUdajePovodnehoDokumentu],[VysledokOvereniaPlatnostiAutorizacie],[BezpecnostnePrvkyDokumentu],[HashDokumentu],[FunkciaPreHash],[Podpisal],[Subor],[PocetListov],[PocetStran]FROM [source].[ZaznamOKonverzii] WHERE [EvidencneCislo] NOT IN ({0}) ORDER BY [EvidencneCislo] DESC " +
								"LIMIT {1} OFFSET {2};", string.Join(",", EvidencneCislaDavky), pocetPerRun, (i * pocetPerRun));
							cmd.ExecuteNonQuery();
							db.ReleaseMemory();
						}
					}
					#endregion

					var time = DateTime.Now - start;
					var message = string.Format("Import databázy záznamov o konverzii bol úspešne dokončený za {0}.", time);
					// The difference is the number of source rows whose record numbers already
					// existed locally; 100 source rows with 80 new ones report 20 excluded.
					if (evidenciaPocet != newRows)
					{
						message += Environment.NewLine + string.Format("{0} duplicitných záznamov bolo z importu vylúčených.", (evidenciaPocet - newRows));
					}
					MessageBox.Show(message, "Import databázy", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				finally
				{
					db.ReleaseMemory();
					if (db.State == ConnectionState.Open) db.Close();
					// Collection and pending finalizers run only after the connection is closed.
					GC.Collect();
					GC.WaitForPendingFinalizers();
				}
			}
			catch (Exception ex)
			{
				ErrorForm.Show("Pri importe databázy záznamov o konverzii nastala chyba", ex);
			}
			finally
			{
				this.Enabled = true;
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// If both dates are active and the start is after the end, the start filter is switched
		/// off with a message. dateTo's MinDate then follows the start date, so the end picker
		/// can't go below it.
		/// </summary>
		private void dateFrom_ValueChanged(object sender, EventArgs e)
		{
			if (dateFrom.Checked && this.dateTo.Checked)
			{
				if (this.dateTo.Value.Date < this.dateFrom.Value.Date)
				{
					ErrorForm.Show("Dátum od musí byť menší alebo rovný dátumu do.", null, false);
					this.dateFrom.Checked = false;
				}
			}
			// With the start filter off, the end picker's lower bound falls back to the control's
			// own minimum.
			this.dateTo.MinDate = this.dateFrom.Checked ? this.dateFrom.Value.Date : DateTimePicker.MinimumDateTime;
		}

		private void dateTo_ValueChanged(object sender, EventArgs e)
		{
			if (this.dateFrom.Checked && this.dateTo.Checked)
			{
				if (this.dateTo.Value.Date < this.dateFrom.Value.Date)
				{
					ErrorForm.Show("Dátum do musí byť väčší alebo rovný dátumu od.", null, false);
					this.dateTo.Checked = false;
				}
			}
			// With the end filter off, the start picker's upper bound falls back to the control's
			// own maximum.
			this.dateFrom.MaxDate = this.dateTo.Checked ? this.dateTo.Value : DateTimePicker.MaximumDateTime;
		}



		/// <summary>
		/// Reacts only to button columns and ignores header clicks, where RowIndex is -1. The
		/// record id is read from cell 1; button column 0 opens the record file and column 20 opens
		/// the verification result.
		/// </summary>
		private void gridZaznamy_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			DataGridView grid = (DataGridView)sender;
			if (!(grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn) || e.RowIndex < 0) return;
			var value = grid.Rows[e.RowIndex].Cells[1].Value;
			// The Id column is Int64, so a real record yields a long; any other cell value does
			// nothing.
			if (value is long)
			{
				long zaznamId = (long)value;
				switch (e.ColumnIndex)
				{
					case 0: this.ZobrazSuborZaznamuOKonverzii(zaznamId); break;
					case 20: this.ZobrazSuborVysledkuOverenia(zaznamId); break;
				}
			}
		}

		/// <summary>
		/// Loads the Subor value for the id and decodes it with FromB64. The first XML element
		/// decides the extension; the result is written to a uniquely named temp file and opened
		/// with the program associated with that extension.
		/// </summary>
		private void ZobrazSuborZaznamuOKonverzii(long zaznamId)
		{
			string fileExtension = "";
			try
			{
				SQLiteConnection db = new SQLiteConnection(Settings.ConnectionString);
				// The id is a long, so concatenating it needs no quoting.
				string cmdText = "SELECT Subor FROM ZaznamOKonverzii WHERE Id = " + zaznamId;
				object returnValue;
				try
				{
					var cmd = db.CreateCommand();
					cmd.CommandText = cmdText;
					cmd.CommandType = CommandType.Text;
					db.Open();
					returnValue = cmd.ExecuteScalar();
				}
				finally
				{
					db.Close();
				}
				// A null or blank value means the record has no stored file.
				if (returnValue == null || string.IsNullOrWhiteSpace(returnValue.ToString()))
				{
					ErrorForm.Show("Neexistuje žiadny súbor pre zobrazenie", null, false);
					return;
				}

				var value = returnValue.ToString().FromB64();

				string tempFileName = Path.Combine(Path.GetTempPath(), string.Format("Zaznam_{0}", Guid.NewGuid()));
				try
				{
					// Only the first element is inspected: a name containing "dataenvelope" in the
					// fixed namespace prefix gives .xzep, and any other first element ends the
					// loop and leads to .xml.
					using (XmlReader reader = XmlReader.Create(new StringReader(value)))
					{
						while (reader.Read())
						{
							if (reader.NodeType == XmlNodeType.Element)
							{
								if (
									reader.NodeType == XmlNodeType.Element
									&& reader.Name.IndexOf("dataenvelope", StringComparison.OrdinalIgnoreCase) >= 0
									&& reader.NamespaceURI.StartsWith("http://www.lorbenia.sk/ep/signature_formats/xades_zep/", StringComparison.OrdinalIgnoreCase)
									)
								{
									fileExtension = ".xzep";
									break;
								}
								else
								{
									break;
								}
							}
						}
					}
					fileExtension = string.IsNullOrEmpty(fileExtension) ? ".xml" : fileExtension;
					File.WriteAllText(tempFileName + fileExtension, value, System.Text.UTF8Encoding.UTF8);
				}
				catch
				{
					// If the decoded text can't be read as XML or written, the raw stored Base64
					// is decoded to bytes and saved as .asice instead.
					fileExtension = ".asice";
					File.WriteAllBytes(tempFileName + fileExtension, System.Convert.FromBase64String(returnValue.ToString()));
				}

				// Starting a file path opens it with the program associated with its extension; a
				// missing association raises Win32Exception, handled below.
				Process.Start(tempFileName + fileExtension);
			}
			catch (Win32Exception ex)
			{
				// For .xzep files without an associated program, the user is told which viewer to
				// install; other types get a generic message naming the extension.
				if (fileExtension.Equals(".xzep") && ex.Message.Contains("Application not found"))
				{
					ErrorForm.Show("Pre zobrazenie súboru je potrebné nainštalovať aplikáciu D.Viewer.", ex);
				}
				else
				{
					ErrorForm.Show("So súborom typu '" + fileExtension + "' nie je asociovaná žiadna aplikácia.", ex);
				}
			}
			catch (Exception ex)
			{
				ErrorForm.Show("Pri pokuse o zobrazenie súboru záznamu o konverzii nastala chyba", ex);
			}
		}

		/// <summary>
		/// Same flow as the record file, for the verification result. Base64 content is decoded as
		/// UTF-8, reformatted with FormatXml and saved as .xml; content that isn't Base64 is saved
		/// as plain .txt unchanged.
		/// </summary>
		private void ZobrazSuborVysledkuOverenia(long zaznamId)
		{
			string fileExtension = "";
			try
			{
				SQLiteConnection db = new SQLiteConnection(Settings.ConnectionString);
				string cmdText = "SELECT VysledokOvereniaPlatnostiAutorizacie FROM ZaznamOKonverzii WHERE Id = " + zaznamId;
				object returnValue;
				try
				{
					var cmd = db.CreateCommand();
					cmd.CommandText = cmdText;
					cmd.CommandType = CommandType.Text;
					db.Open();
					returnValue = cmd.ExecuteScalar();
				}
				finally
				{
					db.Close();
				}
				if (returnValue == null || string.IsNullOrWhiteSpace(returnValue.ToString()))
				{
					ErrorForm.Show("Neexistuje žiadny súbor pre zobrazenie", null, false);
					return;
				}

				string value;
				try
				{
					value = Encoding.UTF8.GetString(System.Convert.FromBase64String(returnValue.ToString())).FormatXml();
					fileExtension = ".xml";
				}
				catch (FormatException)
				{
					value = returnValue.ToString();
					fileExtension = ".txt";
				}
				
				string tempFileName = Path.Combine(Path.GetTempPath(), string.Format("VysledokOverenia_{0}", Guid.NewGuid()));
				File.WriteAllText(tempFileName + fileExtension, value, System.Text.UTF8Encoding.UTF8);

				Process.Start(tempFileName + fileExtension);
			}
			catch (Win32Exception ex)
			{
				ErrorForm.Show("So súborom typu '" + fileExtension + "' nie je asociovaná žiadna aplikácia.", ex);
			}
			catch (Exception ex)
			{
				ErrorForm.Show("Pri pokuse o zobrazenie súboru výsledku overenia nastala chyba", ex);
			}
		}

		private void gridZaznamy_SelectionChanged(object sender, EventArgs e)
		{
			// CSV export exports only selected rows, so it is enabled only while at least one row
			// is selected.
			this.btnZaznamyExportCsv.Enabled = this.gridZaznamy.SelectedRows.Count > 0;
		}

		private void cmbRecordsPerPage_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The page-size combo is editable text that btnSearch_Click parses as an integer, so
			// typing is limited to digits.
			Tools.AllowNumbersOnly_KeyPress(e);
		}

		private void btnFirstPage_Click(object sender, EventArgs e)
		{
			// Ak nie je stranovanie potrebne => zrusime akciu.
			if (this.numCurrentPage.Value <= this.numCurrentPage.Minimum) return;

			// The page is set before rerunning the search because btnSearch_Click computes OFFSET
			// from numCurrentPage.
			this.numCurrentPage.Value = 1;
			this.btnSearch_Click(null, null);
		}

		private void btnPreviousPage_Click(object sender, EventArgs e)
		{
			// Ak nie je stranovanie potrebne => zrusime akciu.
			if (this.numCurrentPage.Value <= this.numCurrentPage.Minimum) return;

			this.numCurrentPage.Value--;
			this.btnSearch_Click(null, null);
		}

		private void btnNextPage_Click(object sender, EventArgs e)
		{
			// Ak nie je stranovanie potrebne => zrusime akciu.
			if (this.numCurrentPage.Value >= this.numCurrentPage.Maximum) return;

			this.numCurrentPage.Value++;
			this.btnSearch_Click(null, null);
		}

		private void btnLastPage_Click(object sender, EventArgs e)
		{
			// Ak nie je stranovanie potrebne => zrusime akciu.
			if (this.numCurrentPage.Value >= this.numCurrentPage.Maximum) return;

			this.numCurrentPage.Value = this.numCurrentPage.Maximum;
			this.btnSearch_Click(null, null);
		}

		private void cmbRecordsPerPage_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A new page size can make the old page number exceed the new page count, so the pager
			// goes back to its minimum: 1, or 0 when there are no results.
			this.numCurrentPage.Value = this.numCurrentPage.Minimum;
			this.btnSearch_Click(null, null);
		}
		#endregion

		#endregion

		#region Zapuzdrovanie vytvorenia typu formulara.

		#region Event handlers.
		/// <summary>
		/// Puts the form-type editor into add mode. Editing controls are enabled, Save and Cancel
		/// are shown, the other actions are disabled, inputs are reset to defaults and the pending
		/// operation is recorded as Add in _typOperacie.
		/// </summary>
		private void btnTypFormNew_Click(object sender, EventArgs e)
		{
			SetStatusTypFormularaControls(true);

			this.btnTypFormularaSave.Visible = true;
			this.btnTypFormularaCancel.Visible = true;

			this.btnTypFormNew.Enabled = false;
			this.btnTypFormChange.Enabled = false;
			this.btnTypFormDelete.Enabled = false;
			this.btnPredvolit.Enabled = false;

			// Zobrazenie tabulky pre definiciu noveho typu formulara.
			this.tableTypFormulara.Visible = true;
			// Simple style turns the name combo into editable text, so a new name can be typed
			// instead of picked.
			this.cmbNazov.DropDownStyle = ComboBoxStyle.Simple;
			this.cmbNazov.Text = string.Empty;

			// Nastavenie poloziek do komboboxov.
			cmbTypKonverzie.SelectedValue = (int)Ciselniky.TypyKonverzie.ListovaPokladEPokladA;
			// A new form type always starts with this conversion type, and the combo is locked so
			// it can't be changed.
			cmbTypKonverzie.Enabled = false;
			cmbFormatPovodnehoDokumentu.SelectedValue = (int)Ciselniky.FormatyPovodnehoDokumentu.EArch;
			cmbFormatNovehoDokumentu.SelectedValue = (int)Ciselniky.FormatyNovehoDokumentu.Doc;
			tbNazovPovodnehoDokumentu.Clear();
			// A value of -1 leaves the document kind unselected.
			cmbDruhPovodnehoDokumentu.SelectedValue = -1;
			this.tbPocetListov.Clear();
			this.tbPocetStran.Clear();
			// Passing null to SetData resets the paper-format and security-feature controls.
			this.ucFormatyPapiera.SetData(null);
			this.ucBezpecnostnePrvky.SetData(null);
			chkTypFormAutUkladatSubor.Checked = false;
			tbTypFormAdresarPreVystup.Clear();

			_typOperacie = Settings.OperationType.Add;
		}
		#endregion

		#endregion
	}
}

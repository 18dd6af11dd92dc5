/*
 * Drives the records tab of the main window against its SQLite register. Each test first writes
 * rows straight into the ZaznamOKonverzii table with Add. It then calls the form's event handlers
 * by name through Run, which answers the expected dialogs in order and fails on any error dialog,
 * and reads back the grid, labels or files. The tests cover newest-first search with its filters,
 * paging and page size, opening a record's stored file and verification result, CSV and database
 * export, and database import with duplicate numbers skipped.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using D.Convert.Common;
using DConvert.Tests.Program;
using Xunit;

namespace DConvert.Tests.Records
{
    /// <summary>The records tab on a register that the test fills.</summary>
    public class RecordsTests : MainWindow
    {
        /// <summary>
        /// A number stored with this prefix is expected in the grid without it, so Add(Uri + "K-2")
        /// must show as "K-2".
        /// </summary>
        private const string Uri = "https://data.gov.sk/id/egov/conversion-record/";

        /// <summary>Adds a conversion to the register, its date stored as the search compares it (round-trip UTC).</summary>
        private static void Add(string number, int day, string kind = "Zmluva", string meno = "Jana", string priezvisko = "Horváthová",
            string podpisal = null, string subor = null, string vysledok = null, int? listy = null, string db = null)
        {
            // With db null the row goes into the application's own register. Otherwise it goes
            // into another SQLite file, which the import tests use as a source.
            using (var connection = new SQLiteConnection(db == null ? Settings.ConnectionString : "Data Source=" + db))
            using (var cmd = connection.CreateCommand())
            {
                connection.Open();
                // Only the parameters vary between rows. PocetStran is always stored as twice
                // PocetListov, so listy 2 gives 4 pages, and a null listy leaves both columns
                // NULL.
                cmd.CommandText = "INSERT INTO ZaznamOKonverzii (EvidencneCislo, DatumVykonaniaKonverzie, TypKonverzie, FormatPovodnehoDokumentu, FormatNovovzniknutehoDokumentu, FormatPapiera, " +
                    "DruhPovodnehoDokumentu, NazovPovodnehoDokumentu, FyzickaOsobaMeno, FyzickaOsobaPriezvisko, FyzickaOsobaFunkcia, PouzityProstriedok, Podpisal, Subor, VysledokOvereniaPlatnostiAutorizacie, PocetListov, PocetStran) " +
                    "VALUES (@n, @d, 2, 'Listina', 'XZEP', 'A4', @k, 'Doklad', @m, @p, 'referentka', 'Mesto', @s, @f, @v, @l, @l * 2)";
                // The date is a local 10:00 on the given day of the month, converted to UTC and
                // written in round-trip "O" form. The search test expects the grid to give back
                // the local 10:00 value.
                foreach (var (name, value) in new (string, object)[] { ("@n", number), ("@d", new DateTime(2024, 3, day, 10, 0, 0).ToUniversalTime().ToString("O")), ("@k", kind),
                             ("@m", meno), ("@p", priezvisko), ("@s", podpisal), ("@f", subor), ("@v", vysledok), ("@l", listy) })
                    cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
                cmd.ExecuteNonQuery();
            }
        }

        private DataGridView Grid => Get<DataGridView>("gridZaznamy");

        /// <summary>
        /// Reads the number column of every grid row in display order. The cast assumes the cell
        /// holds a string.
        /// </summary>
        private string[] Shown() => Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["colEvidencneCislo"].Value).ToArray();

        /// <summary>Runs a handler that shows these dialogs; an error dialog after them fails the test with its message.</summary>
        private void Run(string handler, params Action<Form>[] dialogs)
        {
            // Collects the text of each error dialog shown while the handler runs.
            var errors = new List<string>();
            // The error handler is appended after the given dialogs, so those are answered first
            // in their order. Any error dialog is caught by the last handler and its text is
            // collected.
            using (new Modal(dialogs.Concat(new[] { Error(errors) }).ToArray()))
                Call(handler);
            // After the handler returns, the collected messages become the failure text, so an
            // unexpected error dialog fails the test with its own wording.
            Assert.True(errors.Count == 0, string.Join(Environment.NewLine, errors));
        }

        /// <summary>
        /// Stores text as UTF-8 Base64, the form the record's Subor and VysledokOverenia columns
        /// take when the viewer decodes them.
        /// </summary>
        private static string B64(string text) => System.Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

        [Fact]
        public void Search_shows_the_register_newest_first_with_its_empty_columns()
        {
            Open();
            Select("tabZaznamy");
            // K-1 gets 2 sheets, so its page column must read 4, and it gets a signer so that this
            // column is checked as filled.
            Add("K-1", 1, listy: 2, podpisal: "CN=Jana Horváthová");
            Add(Uri + "K-2", 2);
            Run("btnSearch_Click");
            // K-2 was added later in the month, so it is listed first; the grid is ordered newest
            // first.
            Assert.Equal(new[] { "K-2", "K-1" }, Shown());
            var row = Grid.Rows[1].Cells;
            Assert.Equal((new DateTime(2024, 3, 1, 10, 0, 0), "2", "4", "CN=Jana Horváthová"),
                ((DateTime)row["colDatumVykonaniaKonverzie"].Value, (string)row["colPocetListov"].Value, (string)row["colPocetStran"].Value, (string)row["colPodpisal"].Value));
            Assert.Equal("2", Get<Label>("lblTotalRecordsCount").Text);
        }

        [Fact]
        public void Search_filters_by_date_range_number_kind_names_and_signer()
        {
            Open();
            Select("tabZaznamy");
            Add("A-10", 1, "Zmluva", "Jana", "Horváthová", "CN=Jana Horváthová, O=Mesto");
            Add(Uri + "A-20", 2, "Rozhodnutie", "Peter", "Novák", "CN=Peter Novák");
            Add("B-30", 3, "Zmluva", "Ján", "Nováková", null);
            Add("B-40", 4, "Potvrdenie", "Eva", "Kováčová", "CN=Eva Kováčová, O=Mesto");
            // Sets one filter box, searches, and restores the old text so each filter is tested on
            // its own. The grid still shows the result of that search when it is read.
            string[] Search(Control box, string text)
            {
                var old = box.Text;
                box.Text = text;
                Run("btnSearch_Click");
                box.Text = old;
                return Shown();
            }
            // "A-" must match A-10 and also A-20, which is stored behind the Uri prefix.
            Assert.Equal(new[] { "A-20", "A-10" }, Search(Get<TextBox>("tbSearchEvidencneCislo"), "A-"));
            Assert.Equal(new[] { "A-20" }, Search(Get<TextBox>("tbSearchEvidencneCislo"), "A-2"));
            // The first-name filter "J" matches the two first names that start with J, and no
            // others.
            Assert.Equal(new[] { "B-30", "A-10" }, Search(Get<TextBox>("tbSearchMeno"), "J"));
            // "Novák" also finds the longer surname that contains it, so the filter matches text
            // inside the surname.
            Assert.Equal(new[] { "B-30", "A-20" }, Search(Get<TextBox>("tbSearchPriezvisko"), "Novák"));
            // The signer filter finds "O=Mesto" in the middle of a subject, and the record with no
            // signer is left out.
            Assert.Equal(new[] { "B-40", "A-10" }, Search(Get<TextBox>("tbSearchPodpisal"), "O=Mesto"));

            var kind = Get<ComboBox>("cmbSearchDruhDokumentu");
            // Kind value 1 selects the two records added as "Zmluva". Setting it to -1 afterwards
            // removes the kind filter, which the date searches below rely on, since they expect
            // other kinds back.
            kind.SelectedValue = 1;
            Run("btnSearch_Click");
            Assert.Equal(new[] { "B-30", "A-10" }, Shown());
            kind.SelectedValue = -1;

            var from = Get<DateTimePicker>("dateFrom");
            var to = Get<DateTimePicker>("dateTo");
            (from.Value, from.Checked) = (new DateTime(2024, 3, 2), true);
            (to.Value, to.Checked) = (new DateTime(2024, 3, 3), true);
            Run("btnSearch_Click");
            Assert.Equal(new[] { "B-30", "A-20" }, Shown());
            // With only the lower bound checked, every record from day 2 on is shown.
            to.Checked = false;
            Run("btnSearch_Click");
            Assert.Equal(new[] { "B-40", "B-30", "A-20" }, Shown());
        }

        [Fact]
        public void Paging_goes_to_the_first_next_last_previous_and_chosen_page_and_follows_the_page_size()
        {
            Open();
            Select("tabZaznamy");
            // Five records, one per day, with 2 per page give ceil(5 / 2) = 3 pages.
            for (var day = 1; day <= 5; day++)
                Add("K-" + day, day);
            Get<ComboBox>("cmbRecordsPerPage").Text = "2";
            Run("btnSearch_Click");
            Assert.Equal(("3", "5"), (Get<Label>("lblTotalPagesCount").Text, Get<Label>("lblTotalRecordsCount").Text));
            Assert.Equal(new[] { "K-5", "K-4" }, Shown());
            Run("btnNextPage_Click");
            Assert.Equal(new[] { "K-3", "K-2" }, Shown());
            Run("btnLastPage_Click");
            Assert.Equal(new[] { "K-1" }, Shown());
            // Next on the last page stays on it.
            Run("btnNextPage_Click");
            Assert.Equal(new[] { "K-1" }, Shown());
            Run("btnPreviousPage_Click");
            Assert.Equal(new[] { "K-3", "K-2" }, Shown());
            Run("btnFirstPage_Click");
            Assert.Equal(new[] { "K-5", "K-4" }, Shown());
            // Search keeps the chosen page number: page 3 of 3 holds only the oldest record.
            Get<NumericUpDown>("numCurrentPage").Value = 3;
            Run("btnSearch_Click");
            Assert.Equal(new[] { "K-1" }, Shown());

            // Choosing a page size from the list refreshes the grid without a search and resets
            // the page to 1.
            Get<ComboBox>("cmbRecordsPerPage").SelectedItem = "20";
            Assert.Equal(new[] { "K-5", "K-4", "K-3", "K-2", "K-1" }, Shown());
            Assert.Equal(1, Get<NumericUpDown>("numCurrentPage").Value);
        }

        [Fact]
        public void A_records_signed_file_and_verification_result_go_to_temp_files_and_a_missing_opener_is_reported()
        {
            Open();
            Select("tabZaznamy");
            const string envelope = "<DataEnvelope xmlns=\"http://www.lorbenia.sk/ep/signature_formats/xades_zep/v1.0\"><x/></DataEnvelope>";
            // Subor and VysledokOverenia hold Base64, which the viewer must decode before it
            // writes the temporary file.
            Add("K-1", 1, subor: B64(envelope), vysledok: B64("<Vysledok><Stav>Platná</Stav></Vysledok>"));
            Run("btnSearch_Click");
            // Mono opens a file through xdg-open, which this machine lacks (.ci/run installs none), so the shell fails.
            (string, string, string) Show(int column, string prefix)
            {
                // Lists the temp files with this prefix beforehand, so the single new one is the
                // file the click wrote. It is deleted after reading.
                var before = Directory.GetFiles(Path.GetTempPath(), prefix + "*");
                var messages = new List<string>();
                // Only the error handler is installed, so the opener failure is captured as a
                // message instead of failing the test.
                using (new Modal(Error(messages)))
                    Call("gridZaznamy_CellContentClick", Grid, new DataGridViewCellEventArgs(column, 0));
                var file = Directory.GetFiles(Path.GetTempPath(), prefix + "*").Except(before).Single();
                var text = File.ReadAllText(file);
                File.Delete(file);
                return (Path.GetExtension(file), text, messages.FirstOrDefault());
            }
            // The envelope is written back byte for byte with the .xzep extension.
            Assert.Equal((".xzep", envelope, "So súborom typu '.xzep' nie je asociovaná žiadna aplikácia."), Show(0, "Zaznam_"));
            var (extension, result, message) = Show(20, "VysledokOverenia_");
            Assert.Equal((".xml", "So súborom typu '.xml' nie je asociovaná žiadna aplikácia."), (extension, message));
            // The result is matched with Contains, not for equality, so it is checked only for
            // holding the original status element.
            Assert.Contains("<Stav>Platná</Stav>", result);
        }

        [Fact]
        public void Csv_export_writes_the_selected_rows()
        {
            Open();
            Select("tabZaznamy");
            // A semicolon inside a value must come out as a comma so the separator count of the
            // line stays the same.
            Add("K-1", 1, priezvisko: "Nováková; rod. Malá");
            Add("K-2", 2);
            Add("K-3", 3, vysledok: "Elektronický podpis: platný");
            Run("btnSearch_Click");
            Grid.ClearSelection();
            // Newest first, rows 0 and 2 are K-3 and K-1, so the file must hold the header plus
            // two lines.
            Grid.Rows[0].Selected = Grid.Rows[2].Selected = true;
            var csv = Path.Combine(Root, "zaznamy.csv");
            // Choose answers the save dialog with the CSV path.
            Run("btnZaznamyExportCsv_Click", Choose(csv));
            var lines = File.ReadAllLines(csv);
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("Evidenčné číslo;", lines[0]);
            Assert.Contains(lines, l => l.StartsWith("K-3;") && l.Contains(";Elektronický podpis: platný;"));
            Assert.Contains(lines, l => l.StartsWith("K-1;") && l.Contains("Nováková, rod. Malá"));
        }

        [Fact]
        public void Database_export_copies_the_register_to_a_file()
        {
            Open();
            Select("tabZaznamy");
            Add("K-1", 1);
            var file = Path.Combine(Root, "export.sqlite");
            // The export must produce an exact byte copy of the register. OK answers the
            // confirmation shown after the save dialog.
            Run("btnZaznamyExportDB_Click", Choose(file), Press("OK"));
            Assert.Equal(File.ReadAllBytes(Settings.PathToDbFile), File.ReadAllBytes(file));
        }

        [Fact]
        public void Database_import_brings_another_registers_records_into_an_empty_one()
        {
            Open();
            Select("tabZaznamy");
            Add("K-1", 1, listy: 3);
            Add("K-2", 2, podpisal: "CN=Peter Novák");
            var source = Path.Combine(Root, "zdroj.sqlite");
            // The filled register becomes the import source. It is then deleted and recreated
            // empty, so all its records must arrive through the import.
            File.Copy(Settings.PathToDbFile, source);
            File.Delete(Settings.PathToDbFile);
            Tools.CreateDatabase();
            // Yes confirms the import, Choose picks the source file, and OK closes the result
            // message.
            Run("btnZaznamyImportDB_Click", Press("Yes"), Choose(source), Press("OK"));
            Run("btnSearch_Click");
            Assert.Equal(new[] { "K-2", "K-1" }, Shown());
            // Sheets 3 and pages 6 arrive unchanged, as does the signer of K-2.
            Assert.Equal(("3", "6", "CN=Peter Novák"), ((string)Grid.Rows[1].Cells["colPocetListov"].Value, (string)Grid.Rows[1].Cells["colPocetStran"].Value, (string)Grid.Rows[0].Cells["colPodpisal"].Value));
        }

        [Fact]
        public void Database_import_skips_the_records_whose_number_the_register_holds()
        {
            Open();
            Select("tabZaznamy");
            var source = Path.Combine(Root, "zdroj.sqlite");
            // The source is copied before anything is added, so it starts with the register's
            // empty tables and then gets its own three records.
            File.Copy(Settings.PathToDbFile, source);
            Add("K-1", 1, meno: "Zdroj", db: source);
            // The quote in the number is kept in both databases, so the duplicate check must
            // handle it.
            Add("K-'3", 3, db: source);
            Add("K-4", 4, db: source);
            Add("K-1", 1);
            Add("K-'3", 3);
            Add("K-2", 2);
            var messages = new List<string>();
            // Records the text of the result message before pressing OK.
            Run("btnZaznamyImportDB_Click", Press("Yes"), Choose(source), box => { messages.Add(MessageText(box)); Press("OK")(box); });
            Assert.Contains("2 duplicitných záznamov bolo z importu vylúčených.", messages.Single());
            Run("btnSearch_Click");
            Assert.Equal(new[] { "K-4", "K-'3", "K-2", "K-1" }, Shown());
            // K-1 keeps the register's first name, not the source's "Zdroj", so a duplicate is
            // skipped, not overwritten.
            Assert.Equal("Jana", Grid.Rows[3].Cells["colFyzickaOsobaMeno"].Value);
        }
    }
}

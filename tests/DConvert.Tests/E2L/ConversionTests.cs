/*
 * Runs the E2L Wizard through its pages inside a form of its own, reaching its private buttons,
 * grids and handlers by reflection. The constructor points the configuration at the shared
 * services fixture and adds a default user whose certificate comes from TestCerts.Install. Whole
 * conversions run through InProgram.Run in a child process that calls Converts, ConvertsByHand,
 * Refused or ConvertsForCaller and prints the evidence number or the dialogs last. The parent then
 * reloads the data and checks the register row, the EZZK copy of the record and the printed PDFs.
 * Dialogs are closed by Modal handlers and recorded by Answer.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel.Configuration;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using D.Convert.Common;
using D.Convert.Data;
using D.Convert.E2LConversion;
using DConvert.Tests.Verification;
using DConvert.Tests.Plugin;
using Xunit;

namespace DConvert.Tests.E2L
{
    /// <summary>
    /// The E2L wizard through its own steps, created as the main window creates it (behind the licence check),
    /// against the stand-in services. Steps that read files beside the program run in a process of their own.
    /// </summary>
    [Collection("services")]
    public class ConversionTests : TestEnv
    {
        /// <summary>
        /// The original document's content, which Documents.Asice puts into an ASiC-E container;
        /// its text must reach one of the printed PDFs.
        /// </summary>
        private const string Potvrdenie = "<Potvrdenie xmlns=\"urn:dconvert:test:potvrdenie\"><Text>Potvrdenie o zaplatení, 12. 3. 2024</Text></Potvrdenie>";
        private readonly ServicesFixture _services;

        /// <summary>
        /// Each test starts from the shipped data. Every verification, timestamp and PDF address
        /// points at the fixture's port, the register table is created, and one default user's
        /// certificate fields come from the installed certificate.
        /// </summary>
        public ConversionTests(ServicesFixture services)
        {
            _services = services;
            Shipped("Ciselniky.xml");
            Shipped("Konfiguracia.xml");
            var konfiguracia = Settings.Konfiguracia;
            var overovanie = konfiguracia.Overovanie[0];
            // One verification address serves both ServerUri and TLServerUri; the ZEP address is
            // set apart.
            overovanie.ServerUri = overovanie.TLServerUri = services.Url("DORTELORVerify");
            overovanie.ZepServerUri = services.Url("VerifyZEP");
            overovanie.ServerPort = overovanie.TLServerPort = overovanie.ZepServerPort = services.Port.ToString();
            foreach (var tsa in konfiguracia.TimestampAuthority)
                tsa.TimestampUrl = services.Url("tsa");
            konfiguracia.Nastavenia[0].PdfFopPrinterUri = services.Url("pdf");
            Settings.Konfiguracia = konfiguracia;
            Tools.CreateDatabase();
            var signing = TestCerts.Install("CN=Mária Konvertorová, O=Notársky úrad, C=SK");
            var pouzivatel = Settings.Pouzivatel;
            // The last two columns are the EZZK login and password, here the fixture's IAM
            // credentials.
            var user = pouzivatel.User.AddUserRow("Mária", "Konvertorová", "notárka", "Notársky úrad", "00 123 456", null, signing.Subject, signing.Subject,
                signing.GetCertIssuer(), signing.SerialNumber, 1, "urn:dconvert:test:politika", "http://www.w3.org/2001/04/xmlenc#sha256", null, null, null, null, 1, 1, 0,
                null, null, 2, "overovatel", "heslo", null, null, null, null, 1, "dconvert", ServicesFixture.IamLogin, ServicesFixture.IamPassword);
            Settings.Pouzivatel = pouzivatel;
            Settings.DefaultUser = user.Id;
            // The child's temporary files (the printed PDFs) go to the test's folder.
            Environment.SetEnvironmentVariable("TMPDIR", Directory.CreateDirectory(Path.Combine(Root, "tmp")).FullName);
        }

        /// <summary>
        /// Clears TMPDIR so that it no longer points into this test's folder.
        /// </summary>
        public override void Dispose()
        {
            Environment.SetEnvironmentVariable("TMPDIR", null);
            base.Dispose();
        }

        /// <summary>
        /// Every document is written to the same .asice path, whatever its content.
        /// </summary>
        private string Document(byte[] content)
        {
            var path = Path.Combine(Root, "potvrdenie.asice");
            File.WriteAllBytes(path, content);
            return path;
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void A_signed_ASiC_E_document_is_converted_to_paper_with_a_signed_record_in_the_register_and_at_EZZK_and_a_printed_clause(int format)
        {
            // With format 1 the test expects a XAdES ZEP envelope saved as .xml at EZZK; any other
            // value expects an ASiC-S container saved as .asics.
            var konfiguracia = Settings.Konfiguracia;
            konfiguracia.Podpisovanie[0].VystupnyFormatPodpisu = format;
            Settings.Konfiguracia = konfiguracia;

            // The last line of the child's output is the evidence number that Converts prints.
            string number = InProgram.Run(typeof(ConversionTests), nameof(Converts), Document(Documents.Asice("potvrdenie.xml", Potvrdenie, "application/xml")),
                _services.Port.ToString()).Trim().Split('\n').Last();

            // The child saved its data to the files; dropping what this process holds makes the
            // checks read them again.
            DropLoadedData();
            Assert.True(Settings.Konfiguracia.Ezzk.Single().SpotrebovaneEC);
            using (var connection = new SQLiteConnection(Settings.ConnectionString))
            using (var command = new SQLiteCommand("SELECT TypKonverzie, DruhPovodnehoDokumentu, Podpisal, VysledokOvereniaPlatnostiAutorizacie, AutorizacneUdajePovodnehoDokumentu, Subor, PocetStran FROM ZaznamOKonverzii WHERE EvidencneCislo = @n", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@n", number);
                using (var row = command.ExecuteReader())
                {
                    Assert.True(row.Read(), "no register row " + number);
                    // PocetStran must be the 2 that Recorded types into tbPocetStran.
                    Assert.Equal(1L, row["TypKonverzie"]);
                    Assert.Equal("Potvrdenie", row["DruhPovodnehoDokumentu"]);
                    Assert.False(string.IsNullOrEmpty(row["Podpisal"] as string));
                    Assert.StartsWith("Elektronický podpis: Overenie platnosti autorizácie dokumentu s výsledkom PLATNÁ. Autorizácia dokumentu bola vykonaná dňa", (string)row["VysledokOvereniaPlatnostiAutorizacie"]);
                    Assert.Contains("Časová pečiatka: Overenie platnosti časovej pečiatky s výsledkom PLATNÁ.", (string)row["VysledokOvereniaPlatnostiAutorizacie"]);
                    Assert.Equal("EN: Electronic signature with time, SK: Elektronický podpis s časovou pečiatkou.", row["AutorizacneUdajePovodnehoDokumentu"]);
                    Assert.Equal(2L, row["PocetStran"]);
                    // The signed record as EZZK received it: a XAdES ZEP envelope, or an ASiC container.
                    string ezzk = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ezzk-records", number.Substring(number.LastIndexOf('/') + 1) + (format == 1 ? ".xml" : ".asics"));
                    // The EZZK copy is named by the part of the number after its last slash, e.g.
                    // …/conversion-record/999999 gives 999999.xml for format 1. Subor holds the
                    // signed record as Base64.
                    byte[] signed = Convert.FromBase64String((string)row["Subor"]);
                    // For ASiC, the text checked next starts after the 30-byte ZIP local header:
                    // the 8-byte name mimetype plus the 31-byte media type make 39.
                    Assert.Equal(signed, File.ReadAllBytes(ezzk));
                    // An ASiC container's mimetype entry comes first, stored, so that its text stands right after its name.
                    if (format != 1)
                        Assert.Equal("mimetypeapplication/vnd.etsi.asic-s+zip", Encoding.ASCII.GetString(signed, 30, 39));
                    // The record's XML is the whole envelope for format 1, otherwise the container
                    // entry whose name starts with Object.
                    string record = format == 1 ? Encoding.UTF8.GetString(signed)
                        : new StreamReader(new System.IO.Compression.ZipArchive(new MemoryStream(signed)).Entries.Single(e => e.Name.StartsWith("Object")).Open()).ReadToEnd();
                    Assert.Contains("<ConversionRecordEvidenceNumber>" + number + "</ConversionRecordEvidenceNumber>", record);
                    Assert.Contains("<OriginalDocumentName>potvrdenie.xml</OriginalDocumentName>", record);
                }
            }
            // The document and the clause, printed through the print service.
            var pdfs = Directory.GetFiles(Path.Combine(Root, "tmp"), "*.pdf", SearchOption.AllDirectories).Select(f => Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(f))).ToList();
            Assert.Equal(2, pdfs.Count);
            Assert.Contains(pdfs, pdf => pdf.Contains("Potvrdenie o zaplaten"));
            Assert.Contains(pdfs, pdf => pdf.Contains("ConversionCertificateOfElectronicDocumentToPaper") && pdf.Contains(number));
        }

        [Theory]
        [InlineData("valid", 1)]
        [InlineData("tampered", 2)]
        [InlineData("expired, with a timestamp", 1)]
        [InlineData("expired", 3)]
        public void The_verification_sets_the_authorizations_state_and_an_open_result_is_verified_again_at_the_time_of_the_one_timestamp(string document, int state)
        {
            // The signer's certificate expired two days ago: the first verification stays open (no proof of existence).
            byte[] content = document == "valid" || document == "tampered" ? Documents.Asice("potvrdenie.xml", Potvrdenie, "application/xml", tampered: document == "tampered")
                : Documents.Asice("potvrdenie.xml", Potvrdenie, "application/xml", -10, -2, document.EndsWith("timestamp"));
            // Three Modal.Close handlers close the dialogs that the verification opens.
            using (new Modal(Modal.Close, Modal.Close, Modal.Close))
            {
                // Disposing the host form from FindForm disposes the wizard with it at the end.
                Wizard wizard = Created(_services.Port.ToString());
                using (wizard.FindForm())
                    Assert.Equal(state, Verified(wizard, Document(content)));
            }
        }

        [Fact]
        public void An_XZEP_envelope_is_verified_by_the_ZEP_service_whatever_its_file_is_called()
        {
            // Signed.Xzep's envelope is saved under the .asice name, so the ZEP service must be
            // chosen by the content and not by the extension.
            using (new Modal(Modal.Close, Modal.Close, Modal.Close))
            {
                Wizard wizard = Created(_services.Port.ToString());
                using (wizard.FindForm())
                    Assert.Equal(1, Verified(wizard, Document(Signed.Xzep(Signed.Text, Signed.Text))));
            }
        }

        [Fact]
        public void A_verification_that_ends_in_an_error_gives_the_buttons_back()
        {
            // Nothing listens where the verification service is looked for.
            var konfiguracia = Settings.Konfiguracia;
            // Nothing listens on a free port, so the verification call fails. The state cell stays
            // null and Next and Previous must be enabled again.
            konfiguracia.Overovanie[0].TLServerPort = FreePort().ToString();
            Settings.Konfiguracia = konfiguracia;
            using (new Modal(Modal.Close, Modal.Close, Modal.Close))
            {
                Wizard wizard = Created(_services.Port.ToString());
                using (wizard.FindForm())
                {
                    Assert.Null(Verified(wizard, Document(Documents.Asice("potvrdenie.xml", Potvrdenie, "application/xml"))));
                    Assert.True(Get<Button>(wizard, "btnNext").Enabled && Get<Button>(wizard, "btnPrevious").Enabled);
                }
            }
        }

        [Fact]
        public void After_a_document_type_that_the_service_does_not_know_the_state_chosen_by_hand_reaches_the_record()
        {
            // A split-archive marker in front: the wizard reads the container, the verification service does not know it.
            byte[] content = Documents.Asice("potvrdenie.xml", Potvrdenie, "application/xml", before: new byte[] { 0x50, 0x4B, 0x07, 0x08 });

            string number = InProgram.Run(typeof(ConversionTests), nameof(ConvertsByHand), Document(content), _services.Port.ToString()).Trim().Split('\n').Last();

            using (var connection = new SQLiteConnection(Settings.ConnectionString))
            using (var command = new SQLiteCommand("SELECT VysledokOvereniaPlatnostiAutorizacie FROM ZaznamOKonverzii WHERE EvidencneCislo = @n", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@n", number);
                var result = (string)command.ExecuteScalar();
                // NEPLATNÁ is the Neplatná that ConvertsByHand chooses, reported as the result
                // given by the person who converts.
                Assert.StartsWith("Elektronický podpis: Overenie platnosti autorizácie dokumentu s výsledkom NEPLATNÁ. Výsledok autorizácie uviedla osoba vykonávajúca konverziu.", result);
                // The state chosen for the authorization set its timestamp's.
                Assert.Contains("Časová pečiatka: Overenie platnosti časovej pečiatky s výsledkom NIE JE MOŽNÉ ZISTIŤ.", result);
            }
        }

        /// <summary>
        /// The child's steps after a verification that asks for the state by hand: Next refuses the row without one, also
        /// where its combo was left without a choice; the state is chosen in the grid's editing control; the conversion
        /// goes on to its end; prints the number.
        /// </summary>
        public static void ConvertsByHand(string document, string port)
        {
            // Every dialog is recorded and closed by Answer; eight handlers are provided.
            var dialogs = new List<string>();
            using (new Modal(Enumerable.Repeat<Action<Form>>(form => Answer(form, dialogs), 8).ToArray()))
            {
                Wizard wizard = Created(port);
                Assert.Null(Verified(wizard, document));
                // The verification ends with an information box and no state.
                Assert.Equal("Informácia", dialogs.Last());
                var grid = Get<DataGridView>(wizard, "gridAutorizacia");
                // The state's combo left without a choice.
                Program.GridTests.Edit(grid, grid.Columns["ColStavOverenia"].Index, "");
                // Moving the current cell off the combo ends its edit, so the value reaches the
                // cell before Next reads it.
                grid.CurrentCell = grid.Rows[0].Cells["ColCasOverenia"];
                Click(wizard, "btnNext");
                Assert.Equal("Nie je určený stav overenia autorizácie.", grid.Rows[0].Cells["ColStavOverenia"].ErrorText);
                Assert.Same(Get<TabPage>(wizard, "pageConversionData1"), Get<TabControl>(wizard, "wizardTabs").SelectedTab);
                Program.GridTests.Edit(grid, grid.Columns["ColStavOverenia"].Index, "Neplatná");
                grid.CurrentCell = grid.Rows[0].Cells["ColCasOverenia"];
                Recorded(wizard);
                Click(wizard, "btnNext");
                Click(wizard, "btnDolozkaPrintSuccess");
                Click(wizard, "btnNext");
                // The wizard disposes itself at the end; otherwise the recorded dialogs are the
                // failure message.
                Assert.True(wizard.IsDisposed, string.Join(Environment.NewLine, dialogs));
            }
            // PosledneEC is the number the parent looks up in the register.
            Console.WriteLine(Settings.Konfiguracia.Ezzk.Single().PosledneEC);
        }

        [Fact]
        public void A_record_that_EZZK_refuses_leaves_no_row_in_the_register_and_the_pages_before_it_open()
        {
            // A number kept from an earlier run that the register never issued.
            var konfiguracia = Settings.Konfiguracia;
            konfiguracia.Ezzk.AddEzzkRow("https://data.gov.sk/id/egov/conversion-record/999999", false);
            Settings.Konfiguracia = konfiguracia;

            string dialogs = InProgram.Run(typeof(ConversionTests), nameof(Refused), Document(Documents.Asice("potvrdenie.xml", Potvrdenie, "application/xml")), _services.Port.ToString());

            // The dialog text is the ErrorForm message and the first line of its detail, joined
            // with a bar by Answer.
            Assert.Contains("Záznam o konverzii sa nepodarilo uložiť.|System.Exception: Chyba v externom systéme (EZZK). Kód chyby: 404.", dialogs);
            using (var connection = new SQLiteConnection(Settings.ConnectionString))
            using (var command = new SQLiteCommand("SELECT COUNT(*) FROM ZaznamOKonverzii", connection))
            {
                connection.Open();
                Assert.Equal(0L, command.ExecuteScalar());
            }
        }

        [Fact]
        public void Started_by_the_plug_in_it_converts_the_callers_document_and_leaves_what_the_plug_in_reads_back()
        {
            // Caller holds a working folder with the container, and the child runs in that folder.
            var caller = new Caller(Documents.Asice("potvrdenie.xml", Potvrdenie, "application/xml"), "LocalToExternal");

            string number = InProgram.Run(typeof(ConversionTests), nameof(ConvertsForCaller), caller.Folder, _services.Port.ToString()).Trim().Split('\n').Last();

            // getoutparams returns Base64 XML whose ConversionCertificateB64 element is itself
            // Base64; splitting on its two tags leaves the clause at index 1.
            var outParams = Encoding.UTF8.GetString(Convert.FromBase64String((string)caller.Call("getoutparams")));
            var clause = Encoding.UTF8.GetString(Convert.FromBase64String(outParams.Split(new[] { "<ConversionCertificateB64>", "</ConversionCertificateB64>" }, StringSplitOptions.None)[1]));
            Assert.Contains(number, clause);
            var record = Encoding.UTF8.GetString(Convert.FromBase64String((string)caller.Call("getconversionrecordb64")));
            Assert.Contains("<ConversionRecordEvidenceNumber>" + number + "</ConversionRecordEvidenceNumber>", record);
        }

        /// <summary>
        /// The child's steps as the program that the plug-in starts on its working folder takes them: the caller's
        /// parameters, then the user's conversion of the caller's document; prints the evidence number.
        /// </summary>
        public static void ConvertsForCaller(string folder, string port)
        {
            // The caller's parameters are read first, as the program started by the plug-in reads
            // them; then Converts takes inDataObject.bin from the same folder.
            Caller.Started(folder);
            Converts(Path.Combine(folder, "inDataObject.bin"), port);
            Assert.Equal(0, Environment.ExitCode);
        }

        /// <summary>The child's steps up to the record that EZZK refuses; prints the dialogs.</summary>
        public static void Refused(string document, string port)
        {
            var dialogs = new List<string>();
            using (new Modal(Enumerable.Repeat<Action<Form>>(form => Answer(form, dialogs), 4).ToArray()))
            {
                Wizard wizard = Created(port);
                Verified(wizard, document);
                Recorded(wizard);
                // After the refusal, Next stays disabled while Previous is enabled, so the earlier
                // pages can still be reached.
                Assert.False(Get<Button>(wizard, "btnNext").Enabled);
                Assert.True(Get<Button>(wizard, "btnPrevious").Enabled);
            }
            Console.WriteLine(string.Join(Environment.NewLine, dialogs));
        }

        /// <summary>
        /// The child's steps: the user's conversion of the document, page by page, each refusal of a page with a
        /// missing field answered by filling it; prints the evidence number.
        /// </summary>
        public static void Converts(string document, string port)
        {
            var dialogs = new List<string>();
            // Each dialog is recorded in the order it opens, and the list is compared with
            // expected after the wizard closes.
            using (new Modal(Enumerable.Repeat<Action<Form>>(form => Answer(form, dialogs), 6).ToArray()))
            {
                Wizard wizard = Created(port);
                Assert.Equal(1, Verified(wizard, document));
                Recorded(wizard);
                // The failure message carries the sign-record result and the dialogs, which
                // explain a disabled Next.
                Assert.True(Get<Button>(wizard, "btnNext").Enabled, Get<TextBox>(wizard, "tbSignRecResult").Text + string.Join(Environment.NewLine, dialogs));
                Click(wizard, "btnNext");
                Click(wizard, "btnDolozkaPrintSuccess");
                Click(wizard, "btnNext");
                Assert.True(wizard.IsDisposed);
            }
            // In order: a print-file error, the refusals for the missing document kind and the
            // missing non-empty page count, no application for .pdf, and the completion dialog.
            // Each shown text only has to start with its entry, and count and order must match.
            var expected = new[] { "Pri vytváraní súboru pre tlač nastala chyba.|System.Exception: Nepodarilo sa vytvoriť dočasný súbor", "Doplňte chybne zadané údaje.|1 - Zvoľte druh dokumentu.",
                "Doplňte chybne zadané údaje.|Počet neprázdnych strán", "So súborom typu '.pdf' nie je asociovaná žiadna aplikácia.", "Dokončenie konverzie" };
            Assert.True(dialogs.Count == expected.Length && dialogs.Zip(expected, (shown, text) => shown.StartsWith(text)).All(same => same), string.Join(Environment.NewLine, dialogs));
            Console.WriteLine(Settings.Konfiguracia.Ezzk.Single().PosledneEC);
        }

        /// <summary>Records a dialog (ErrorForm: its message and the detail's first line; a message box: its caption) and closes it.</summary>
        private static void Answer(Form form, List<string> dialogs)
        {
            // ErrorForm keeps its detail in the private static field _detail, read by reflection;
            // the null-conditional call allows it to be unset.
            var detail = (string)typeof(ErrorForm).GetField("_detail", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Only the first trimmed line of the detail is kept, e.g. the exception's type and
            // message.
            dialogs.Add(form is ErrorForm ? form.Controls.Find("lblMessage", true)[0].Text + "|" + detail?.Trim().Split('\n')[0].Trim()
                : form.Text);
            form.Close();
        }

        /// <summary>As the main window's SetWizard: a new wizard for the default user, with an evidence number, shown.</summary>
        private static Wizard Created(string port)
        {
            // Every WCF client endpoint in the configuration file is pointed at the fixture's
            // port, with the endpoint's name as the path.
            foreach (ChannelEndpointElement endpoint in ((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints)
                endpoint.Address = new Uri("http://127.0.0.1:" + port + "/" + endpoint.Name);
            var wizard = new Wizard();
            wizard.SetUser(Settings.Pouzivatel.User.FindById(Settings.DefaultUser.Value));
            Assert.False(string.IsNullOrEmpty(wizard.ConversionEvidenceNumber));
            // PerformClick acts only on a control that can be selected, so the wizard must sit in
            // a shown form; 1000 by 740 gives its pages room.
            var form = new Form { Width = 1000, Height = 740 };
            form.Controls.Add(wizard);
            wizard.Dock = DockStyle.Fill;
            form.Show();
            return wizard;
        }

        /// <summary>The first pages: the document added, chosen, printed, given its kind and verified; its state.</summary>
        private static object Verified(Wizard wizard, string document)
        {
            // The private drop handler is called with a file-drop DataObject, as if the file were
            // dragged onto listFiles.
            Call(wizard, "listFiles_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { document }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            Click(wizard, "btnNext");
            var grid = Get<DataGridView>(wizard, "gridDokumenty");
            // A click on the check box: the tick counts at once.
            grid.CurrentCell = grid.Rows[0].Cells["colChecked"];
            // OnCellContentClick is invoked as a real click on the check box would raise it, so
            // the tick counts and btnPrint is enabled.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["colChecked"].Index, 0) });
            Assert.True(Get<Button>(wizard, "btnPrint").Enabled);
            Click(wizard, "btnPrint");
            Click(wizard, "btnNext");
            // The kind is set only after the previous Next was refused for lacking it, which gives
            // the refusal that Converts expects.
            grid.Rows[0].Cells["colDruhDokumentu"].Value = 3;
            Click(wizard, "btnNext");
            // Pumps until Cancel is enabled again, at most 300 times at about 100 ms or more each,
            // roughly 30 s.
            for (int i = 0; i < 300 && !Get<Button>(wizard, "btnCancel").Enabled; i++)
                Pump();
            // The state cell of the first authorization row: the state, or null when none was set.
            return Get<DataGridView>(wizard, "gridAutorizacia").Rows[0].Cells["ColStavOverenia"].Value;
        }

        /// <summary>The new document's page, refused until its non-empty pages are given, and the record's step.</summary>
        private static void Recorded(Wizard wizard)
        {
            // The first Next opens the new document's page. The second is refused while
            // tbPocetStran is empty, and the last one goes on to the record's step.
            Click(wizard, "btnNext");
            Get<TextBox>(wizard, "tbPocetListov").Text = "1";
            Click(wizard, "btnNext");
            Get<TextBox>(wizard, "tbPocetStran").Text = "2";
            var formaty = (DataGridView)Get<Control>(wizard, "ucFormatPapiera").Controls.Find("gridFormatPapiera", true)[0];
            // Column 0 gets 1, and column 2 gets the sheet count 1, equal to tbPocetListov as the
            // control's validation requires.
            formaty.Rows[0].Cells[0].Value = 1;
            formaty.Rows[0].Cells[2].Value = "1";
            Click(wizard, "btnNext");
        }

        /// <summary>
        /// Reads a private field of Wizard by name; a wrong name makes GetField return null, and
        /// GetValue then throws NullReferenceException.
        /// </summary>
        private static T Get<T>(Wizard wizard, string field) => (T)typeof(Wizard).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);

        private static void Call(Wizard wizard, string method, params object[] args) =>
            typeof(Wizard).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard, args);

        /// <summary>
        /// A click followed by a Pump, so that the work the click posts runs before the next step.
        /// </summary>
        private static void Click(Wizard wizard, string button)
        {
            Get<Button>(wizard, button).PerformClick();
            Pump();
        }

        /// <summary>
        /// Ten rounds of DoEvents with 10 ms sleeps, about 100 ms, so that posted messages and
        /// timers get to run.
        /// </summary>
        private static void Pump()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}

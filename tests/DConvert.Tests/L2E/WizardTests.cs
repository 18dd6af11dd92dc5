/*
 * Drives the L2E wizard as a user would, through its Next button. The constructor loads the
 * shipped configuration and code lists, creates the database, points every timestamp authority at
 * the services fixture and turns on automatic saving under Root. Helpers add a user profile, keep
 * an evidence number, open the wizard and press Next while recording error dialogs. Full
 * conversions run in a separate process through InProgram.Run and Steps.Convert, whose printed
 * lines RunConversion splits apart. The tests then check the SQLite register, the EZZK record
 * folder, the output folder and the signed record itself.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.ServiceModel.Configuration;
using System.Windows.Forms;
using System.Xml;
using D.Convert.Common;
using D.Convert.Data;
using D.Convert.L2EConversion;
using DConvert.Tests.Plugin;
using DConvert.Tests.Verification;
using Xunit;

namespace DConvert.Tests.L2E
{
    /// <summary>
    /// The L2E wizard made as MainForm.SetWizard makes it (the licence check stays in force, so the tests start behind
    /// it), with a user profile of the test's own and driven through its own buttons.
    /// </summary>
    [Collection("services")]
    public class WizardTests : TestEnv
    {
        /// <summary>
        /// Gives the port and service URLs that the conversions talk to.
        /// </summary>
        private readonly ServicesFixture _services;

        public WizardTests(ServicesFixture services)
        {
            _services = services;
            Shipped("Konfiguracia.xml");
            Shipped("Ciselniky.xml");
            Tools.CreateDatabase();
            var konfiguracia = Settings.Konfiguracia;
            foreach (var tsa in konfiguracia.TimestampAuthority)
                tsa.TimestampUrl = services.Url("tsa");
            // Output is saved automatically to Root/vystup; the failing conversions expect that
            // folder not to exist.
            konfiguracia.Nastavenia[0].AutomatickyUkladatVystupnySubor = true;
            konfiguracia.Nastavenia[0].AdresarNaUkladanieVystupnychSuborov = Path.Combine(Root, "vystup");
            Settings.Konfiguracia = konfiguracia;
        }

        /// <summary>
        /// Reads a private instance field by name from the object's own runtime type, so it serves
        /// the wizard and the controls inside it alike.
        /// </summary>
        private static T Get<T>(object wizard, string field) => (T)wizard.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);

        /// <summary>A user profile; its EZZK login is the one the stand-in IAM accepts.</summary>
        private static Pouzivatel.UserRow User(string funkcia = "notár", System.Security.Cryptography.X509Certificates.X509Certificate2 signing = null, string ezzkPassword = ServicesFixture.IamPassword)
        {
            var pouzivatel = Settings.Pouzivatel;
            // The certificate's issuer and serial go in only when a signing certificate is given,
            // else null. The fixture's TSA and IAM logins and the given EZZK password complete the
            // profile.
            var user = pouzivatel.User.AddUserRow("Ján", "Novák", funkcia, "Notársky úrad", "00 123 456", null,
                null, null, signing?.GetCertIssuer(), signing?.SerialNumber, 1, null, "http://www.w3.org/2001/04/xmlenc#sha256",
                null, null, null, null, 1, 5, 2, ServicesFixture.TsaLogin, ServicesFixture.TsaPassword, 0, null, null, null, null, null, null, 1,
                "dconvert", ServicesFixture.IamLogin, ezzkPassword);
            Settings.Pouzivatel = pouzivatel;
            // The new row becomes the default user, which Steps.Convert opens in the program's
            // process.
            Settings.DefaultUser = user.Id;
            // The row is looked up again by its id in Settings after saving.
            return Settings.Pouzivatel.User.FindById(user.Id);
        }

        /// <summary>An evidence number kept from before and not used yet, which the wizard takes without asking EZZK.</summary>
        private static void KeptNumber(string number)
        {
            var konfiguracia = Settings.Konfiguracia;
            // The second value, false, is the row's flag. After a successful conversion, the
            // two-document test expects SpotrebovaneEC set on the only Ezzk row.
            konfiguracia.Ezzk.AddEzzkRow(number, false);
            Settings.Konfiguracia = konfiguracia;
        }

        /// <summary>As SetWizard: the wizard, its user, an evidence number, then shown.</summary>
        private static Wizard Open(Form form, Pouzivatel.UserRow user)
        {
            var wizard = new Wizard();
            // SetUser must have given the wizard an evidence number.
            wizard.SetUser(user);
            Assert.False(string.IsNullOrEmpty(wizard.ConversionEvidenceNumber));
            form.Controls.Add(wizard);
            wizard.Dock = DockStyle.Fill;
            form.Show();
            return wizard;
        }

        /// <summary>Presses Next; each error dialog that it shows is closed and its message and detail kept.</summary>
        private static void Next(Wizard wizard, List<string> errors)
        {
            // Two identical handlers are made, matching the two dialogs that the wrong-password
            // test records from a single Next.
            using (new Modal(Enumerable.Repeat<Action<Form>>(dialog =>
            {
                // Joins the message label and ErrorForm's static _detail, read with a null target,
                // with a space.
                errors.Add(dialog.Controls.Find("lblMessage", true).Single().Text + " " + typeof(ErrorForm).GetField("_detail", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
                dialog.Close();
            }, 2).ToArray()))
            {
                Get<Button>(wizard, "btnNext").PerformClick();
            }
        }

        [Fact]
        public void Each_page_refuses_to_go_on_while_a_required_field_is_empty_and_names_it()
        {
            // A kept number lets Open get its evidence number without EZZK; the empty function is
            // left for the last page to refuse.
            KeptNumber("2025-000007");
            var user = User(funkcia: "");
            var scan = Path.Combine(Root, "sken.pdf");
            File.WriteAllText(scan, "sken");
            var errors = new List<string>();
            using (var form = new Form())
            {
                var wizard = Open(form, user);
                var tabs = Get<TabControl>(wizard, "wizardTabs");

                // With no scans yet, this is the first refusal.
                Next(wizard, errors);
                Get<ListBox>(wizard, "listFiles").Items.Add(scan);
                // With a scan added, the wizard goes on to the original document's page.
                Next(wizard, errors);
                // The default form type has filled in the document; its name is taken away.
                var nazov = Get<TextBox>(Get<ucPovodnyDokument>(wizard, "ucPovodnyDokument1"), "tbNazovPovodnehoDokumentu");
                Assert.Equal("Zmluva", nazov.Text);
                nazov.Clear();
                // The empty name is the second refusal.
                Next(wizard, errors);
                nazov.Text = "Zmluva o dielo";
                Next(wizard, errors);
                // The last press is refused for the empty function and leaves the wizard on the
                // conversion data page.
                Next(wizard, errors);

                Assert.Equal(new[]
                {
                    "Doplňte chybne zadané údaje. Pridajte súbory, ktoré vznikli skenovaním dokumentov",
                    "Doplňte chybne zadané údaje. Názov",
                    "Doplňte chybne zadané údaje. Funkcia",
                }, errors);
                Assert.Equal("pageUdajeKonverzie", tabs.SelectedTab.Name);
                Assert.True(wizard.IsInProcess);
            }
        }

        [Fact]
        public void The_output_goes_to_the_form_types_folder_for_one_document_else_to_the_settings_folder_else_where_the_user_says()
        {
            KeptNumber("2025-000008");
            var ciselniky = Settings.Ciselniky;
            // Form type 1 saves its output automatically to Root/sablona.
            ciselniky.TypFormulara.FindById(1).AutomatickyUkladatVystup = true;
            ciselniky.TypFormulara.FindById(1).AdresarPreVystup = Path.Combine(Root, "sablona");
            Settings.Ciselniky = ciselniky;
            using (var form = new Form())
            {
                var wizard = Open(form, User());
                // Calls GetOutputFile with false, which returns the chosen path or null.
                string OutputFile() => (string)typeof(Wizard).GetMethod("GetOutputFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard, new object[] { false });

                // With one original document, the output goes to the form type's folder, with the
                // evidence number in the file name.
                Assert.Equal(Path.Combine(Root, "sablona", "ZaznamOKonverzii_2025-000008.xml"), OutputFile());
                // With two documents, the form type's folder no longer applies and the settings
                // folder vystup is used.
                Get<NumericUpDown>(wizard, "numPocetPovodnychDokumentov").Value = 2;
                Assert.Equal(Path.Combine(Root, "vystup", "ZaznamOKonverzii_2025-000008.xml"), OutputFile());
                // With both automatic choices off, the user is asked; the dialog is closed
                // unanswered and no file results.
                Settings.Konfiguracia.Nastavenia[0].AutomatickyUkladatVystupnySubor = false;
                using (new Modal(dialog => dialog.Close()))
                {
                    Assert.Null(OutputFile());
                }
            }
        }

        /// <summary>The steps that run in the program's process.</summary>
        public static class Steps
        {
            /// <summary>
            /// In the program's process (its folder holds the record's XSD and XSLT and the signer): a conversion through
            /// the wizard's pages, one original document per scan, the second one renamed and of another kind. Prints the evidence number, the
            /// page reached, whether the wizard is still in process and the errors shown.
            /// </summary>
            public static void Convert(string port, string scans)
            {
                // Every client endpoint in the program's configuration is redirected to the
                // fixture's port on the local host, with the endpoint's name as the path.
                foreach (ChannelEndpointElement endpoint in ((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints)
                    endpoint.Address = new Uri("http://127.0.0.1:" + port + "/" + endpoint.Name);
                var errors = new List<string>();
                using (var form = new Form())
                {
                    // The default user that the test process saved is read here from the shared
                    // settings.
                    var wizard = Open(form, Settings.Pouzivatel.User.FindById(Settings.DefaultUser.Value));
                    var files = Get<ListBox>(wizard, "listFiles");
                    // Scans arrive joined by '|'; an empty string gives no files, as in the
                    // caller's run.
                    files.Items.AddRange(scans.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                    // One original document per scan, so the wizard shows a document page for
                    // each.
                    Get<NumericUpDown>(wizard, "numPocetPovodnychDokumentov").Value = files.Items.Count;
                    var tabs = Get<TabControl>(wizard, "wizardTabs");
                    // Presses Next until the conversion data page; on the second document's page,
                    // its name becomes Dodatok and its kind 4.
                    while (tabs.SelectedTab.Name != "pageUdajeKonverzie")
                    {
                        Next(wizard, errors);
                        if (tabs.SelectedTab.Text == "PovodnyDokument2")
                        {
                            Get<TextBox>(tabs.SelectedTab.Controls[0], "tbNazovPovodnehoDokumentu").Text = "Dodatok";
                            Get<ComboBox>(tabs.SelectedTab.Controls[0], "cmbDruhDokumentu").SelectedValue = 4;
                        }
                    }
                    // One more press from the conversion data page; the tests read the page it
                    // leaves and the errors it shows.
                    Next(wizard, errors);
                    // Line breaks inside each error are flattened so that every error takes one
                    // output line, because RunConversion splits on newlines.
                    Console.Write(string.Join("\n", new[] { wizard.ConversionEvidenceNumber, tabs.SelectedTab.Name, wizard.IsInProcess.ToString() }
                        .Concat(errors.Select(e => e.Replace("\r", "").Replace("\n", " ")))));
                }
            }

            /// <summary>As the program that the plug-in starts on its working folder: the conversion of the caller's document alone.</summary>
            public static void ConvertForCaller(string port, string folder)
            {
                // Caller.Started receives the working folder before the conversion runs with no
                // scans of its own.
                Caller.Started(folder);
                Convert(port, "");
                Assert.Equal(0, Environment.ExitCode);
            }
        }

        private (string number, string page, bool inProcess, string[] errors) RunConversion(params string[] scans)
        {
            // The first three output lines are the evidence number, the page and the in-process
            // flag. Any further lines are errors, and there are none when exactly three lines come
            // back.
            var output = InProgram.Run(typeof(Steps), nameof(Steps.Convert), _services.Port.ToString(), string.Join("|", scans)).Split('\n');
            return (output[0], output[1], bool.Parse(output[2]), output.Skip(3).ToArray());
        }

        private static string Scan(string name, string text)
        {
            // A GUID prefix gives each scan a path of its own under the temp folder.
            var path = Path.Combine(Path.GetTempPath(), "dconvert-tests", Guid.NewGuid().ToString("N") + name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Returns the register row with the given evidence number as column-to-value pairs, or
        /// null when there is none.
        /// </summary>
        private static Dictionary<string, object> Rows(string number)
        {
            using (var connection = new SQLiteConnection(Settings.ConnectionString))
            using (var command = new SQLiteCommand("SELECT * FROM ZaznamOKonverzii WHERE EvidencneCislo = @n", connection))
            {
                command.Parameters.AddWithValue("@n", number);
                connection.Open();
                using (var reader = command.ExecuteReader())
                    return reader.Read() ? Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, reader.GetValue) : null;
            }
        }

        [Fact]
        public void Two_documents_and_their_scans_give_a_signed_timestamped_record_in_the_register_at_ezzk_and_in_the_output_folder()
        {
            // The installed certificate signs the record, and its Subject is expected in the
            // Podpisal column.
            var signing = TestCerts.Install("CN=Ján Novák, O=Notársky úrad, C=SK");
            User(signing: signing);
            // A form type of the test's own, the default, fills in both documents.
            var ciselniky = Settings.Ciselniky;
            var sablona = ciselniky.TypFormulara.AddTypFormularaRow("Kúpna zmluva na papieri", 2, 2, 1, 0, null, "Kúpna zmluva", 1, "3", "5", "podpis a pečiatka", null, false, null);
            sablona.SetFormatPapieraNull();
            ciselniky.FormatyPapiera.AddFormatyPapieraRow(sablona.Id, 1, null, 2);
            ciselniky.FormatyPapiera.AddFormatyPapieraRow(sablona.Id, 4, "B5", 1);
            ciselniky.BezpecnostnePrvky.AddBezpecnostnePrvkyRow(sablona.Id, 3, 5, 2, null, 1, 2);
            ciselniky.DefaultValues[0].TypFormulara = sablona.Id;
            Settings.Ciselniky = ciselniky;
            string scan1 = Scan("zmluva.pdf", "kúpna zmluva"), scan2 = Scan("dodatok.pdf", "dodatok");

            // The two scans give two original documents.
            var (number, page, inProcess, errors) = RunConversion(scan1, scan2);

            // All errors are shown if any came.
            Assert.True(errors.Length == 0, string.Join(Environment.NewLine, errors));
            Assert.Equal(("pageZaznamOKonverziiSign", false), (page, inProcess));
            var row = Rows(number);
            // Gives the uppercase hex SHA-256 of a file; BitConverter joins the byte pairs with
            // '-', which are removed.
            string Hex(string file) => BitConverter.ToString(SHA256.Create().ComputeHash(File.ReadAllBytes(file))).Replace("-", "");
            // Among the expected values, '00 123 456' is stored without spaces, and PocetListov
            // and PocetStran, 6 and 10, are totals over both documents.
            Assert.Equal(new object[] { 2L, "Listina (arch papiera)", "PDF", "A4, Iný", "B5", "Zmluva, Iný dokument", "Kúpna zmluva, Dodatok", "Ján", "Novák", "notár", "Notársky úrad", "00123456", "D.Convert",
                    "podpis a pečiatka", Hex(scan1) + ", " + Hex(scan2), "SHA-256", signing.Subject, 6L, 10L },
                new[] { "TypKonverzie", "FormatPovodnehoDokumentu", "FormatNovovzniknutehoDokumentu", "FormatPapiera", "InyFormat", "DruhPovodnehoDokumentu", "NazovPovodnehoDokumentu",
                    "FyzickaOsobaMeno", "FyzickaOsobaPriezvisko", "FyzickaOsobaFunkcia", "OpravnenaOsobaNazov", "OpravnenaOsobaIcoPravnickejOsoby", "PouzityProstriedok",
                    "AutorizacneUdajePovodnehoDokumentu", "HashDokumentu", "FunkciaPreHash", "Podpisal", "PocetListov", "PocetStran" }.Select(c => row[c]));
            Assert.Equal("dokument 1: list 3, strana 5, Vpravo hore, Pečiatka, strana nového dokumentu 2; dokument 2: list 3, strana 5, Vpravo hore, Pečiatka, strana nového dokumentu 2", row["BezpecnostnePrvkyDokumentu"]);

            // The register keeps the signed record, which EZZK and the output folder hold too.
            string signed = ((string)row["Subor"]).FromB64();
            // The evidence number is the part after the last '/'; with no '/', LastIndexOf gives
            // -1 and the whole number is kept.
            string evidencneCislo = number.Substring(number.LastIndexOf('/') + 1);
            // The copy under ezzk-records in the test output folder must match the register's copy
            // exactly.
            Assert.Equal(signed, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ezzk-records", evidencneCislo + ".xml")));
            Assert.Equal(signed, File.ReadAllText(Path.Combine(Root, "vystup", "ZaznamOKonverzii_" + evidencneCislo + ".xml")));

            // Signed by the user's certificate, with a signature timestamp, over the record of both documents and both scans.
            var document = new XmlDocument { PreserveWhitespace = true };
            document.LoadXml(signed);
            var signature = new SignedXml(document);
            signature.LoadXml((XmlElement)document.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
            // Passing true checks the signature against the given certificate only, without
            // validating its chain.
            Assert.True(signature.CheckSignature(signing, true));
            Assert.Single(document.GetElementsByTagName("EncapsulatedTimeStamp", "http://uri.etsi.org/01903/v1.3.2#"));
            const string ns = "http://data.gov.sk/doc/eform/50349287.ConversionRecordOfPaperToElectronicDocument.sk/1.0";
            Assert.Equal(number, document.GetElementsByTagName("ConversionRecordEvidenceNumber", ns)[0].InnerText);
            Assert.Equal(new[] { "Kúpna zmluva", "Dodatok" }, document.GetElementsByTagName("OriginalDocumentName", ns).Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal(new[] { Hex(scan1), Hex(scan2) }, document.GetElementsByTagName("ElectronicFingerprintValue", ns).Cast<XmlNode>().Select(n => n.InnerText));
            // After DropLoadedData, Settings.Konfiguracia must hold exactly one Ezzk row, marked
            // SpotrebovaneEC.
            DropLoadedData();
            Assert.True(Settings.Konfiguracia.Ezzk.Single().SpotrebovaneEC);
        }

        [Fact]
        public void A_record_that_ezzk_refuses_leaves_no_row_in_the_register_and_the_wizard_on_its_step()
        {
            // A number kept from before that EZZK never issued to this person; the record is signed as ASiC.
            KeptNumber("1999-000001");
            User(signing: TestCerts.Install("CN=Ján Novák, C=SK"));
            var konfiguracia = Settings.Konfiguracia;
            konfiguracia.Podpisovanie[0].VystupnyFormatPodpisu = 2;
            Settings.Konfiguracia = konfiguracia;

            var (number, page, inProcess, errors) = RunConversion(Scan("sken.pdf", "sken"));

            // The wizard stays on the conversion data page, still in process.
            Assert.Equal(("pageUdajeKonverzie", true), (page, inProcess));
            Assert.StartsWith("Pri ukladaní záznamu o zaručenej konverzii nastala chyba. ", Assert.Single(errors));
            // The single error carries the 404 code.
            Assert.Contains("Kód chyby: 404", errors[0]);
            // Neither a register row nor the automatic output folder may exist.
            Assert.Null(Rows(number));
            Assert.False(Directory.Exists(Path.Combine(Root, "vystup")));
        }

        [Fact]
        public void A_record_that_ezzk_did_not_take_for_a_wrong_password_leaves_no_row_and_no_file()
        {
            KeptNumber("2025-000009");
            // Only the EZZK password differs from the accepted one.
            User(signing: TestCerts.Install("CN=Ján Novák, C=SK"), ezzkPassword: "zlé heslo");

            var (number, page, inProcess, errors) = RunConversion(Scan("sken.pdf", "sken"));

            Assert.Equal(("pageUdajeKonverzie", true), (page, inProcess));
            // One Next shows two dialogs: the refused login, then the failed save.
            Assert.Equal(2, errors.Length);
            Assert.StartsWith("Neplatné meno a heslo v konfigurácii prístupu do centrálnej evidencie záznamov ", errors[0]);
            Assert.StartsWith("Pri ukladaní záznamu o zaručenej konverzii nastala chyba. ", errors[1]);
            Assert.Null(Rows(number));
            Assert.False(Directory.Exists(Path.Combine(Root, "vystup")));
        }

        [Fact]
        public void Run_for_a_caller_it_converts_the_callers_document_and_hands_it_back_as_the_new_electronic_document()
        {
            User(signing: TestCerts.Install("CN=Ján Novák, C=SK"));
            byte[] document = Encoding.UTF8.GetBytes("%PDF-1.4 sken kúpnej zmluvy");
            // The caller's Folder is passed to ConvertForCaller as the working folder.
            var caller = new Caller(document, "ExternalToLocal");

            var output = InProgram.Run(typeof(Steps), nameof(Steps.ConvertForCaller), _services.Port.ToString(), caller.Folder).Split('\n');

            // After skipping the evidence number, exactly the signing page and False remain, so no
            // error was shown.
            Assert.Equal(new[] { "pageZaznamOKonverziiSign", "False" }, output.Skip(1));
            string record = Encoding.UTF8.GetString(System.Convert.FromBase64String((string)caller.Call("getconversionrecordb64")));
            // The record's fingerprint is the uppercase hex SHA-256 of the caller's bytes.
            Assert.Contains("<ElectronicFingerprintValue>" + BitConverter.ToString(SHA256.Create().ComputeHash(document)).Replace("-", "") + "</ElectronicFingerprintValue>", record);
            byte[] container = System.Convert.FromBase64String((string)caller.Call("getoutdataobjectb64"));
            // The mimetype entry comes first, stored, so that its text stands right after its name in the file.
            Assert.Equal("mimetypeapplication/vnd.etsi.asic-e+zip", Encoding.ASCII.GetString(container, 30, 39));
            using (var asice = new ZipArchive(new MemoryStream(container)))
            {
                // The container holds only the mimetype and the document, and the document's entry
                // name is the record's NewDocumentName.
                Assert.Equal(2, asice.Entries.Count);
                Assert.Equal("mimetype", asice.Entries[0].FullName);
                Assert.Equal("application/vnd.etsi.asic-e+zip", new StreamReader(asice.Entries[0].Open()).ReadToEnd());
                Assert.Contains("<NewDocumentName>" + asice.Entries[1].FullName + "</NewDocumentName>", record);
                var packed = new MemoryStream();
                asice.Entries[1].Open().CopyTo(packed);
                // The packed document is the caller's bytes unchanged.
                Assert.Equal(document, packed.ToArray());
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using D.Convert.Common;
using D.Convert.Data;
using D.Convert.L2EConversion;
using Xunit;

namespace DConvert.Tests.L2E
{
    /// <summary>
    /// The L2E wizard made as MainForm.SetWizard makes it (the licence check stays in force, so the tests start behind
    /// it), with a user profile of the test's own and driven through its own buttons.
    /// </summary>
    public class WizardTests : TestEnv
    {
        public WizardTests()
        {
            Shipped("Konfiguracia.xml");
            Shipped("Ciselniky.xml");
            Tools.CreateDatabase();
        }

        private static T Get<T>(object wizard, string field) => (T)wizard.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);

        /// <summary>A user profile; its EZZK login is the one the stand-in IAM accepts.</summary>
        private static Pouzivatel.UserRow User(string funkcia = "notár", string signCertIssuer = null, string signCertSerial = null)
        {
            var pouzivatel = Settings.Pouzivatel;
            var user = pouzivatel.User.AddUserRow("Ján", "Novák", funkcia, "Notársky úrad", "00 123 456", null,
                null, null, signCertIssuer, signCertSerial, 1, null, "http://www.w3.org/2001/04/xmlenc#sha256",
                null, null, null, null, 1, 5, 2, "tsa-test", "tsa-heslo", 0, null, null, null, null, null, null, 1,
                "dconvert", "konvertor-test", "iam-heslo");
            Settings.Pouzivatel = pouzivatel;
            Settings.DefaultUser = user.Id;
            return Settings.Pouzivatel.User.FindById(user.Id);
        }

        /// <summary>An evidence number kept from before and not used yet, which the wizard takes without asking EZZK.</summary>
        private static void KeptNumber(string number)
        {
            var konfiguracia = Settings.Konfiguracia;
            konfiguracia.Ezzk.AddEzzkRow(number, false);
            Settings.Konfiguracia = konfiguracia;
        }

        /// <summary>As SetWizard: the wizard, its user, an evidence number, then shown.</summary>
        private static Wizard Open(Form form, Pouzivatel.UserRow user)
        {
            var wizard = new Wizard();
            wizard.SetUser(user);
            Assert.False(string.IsNullOrEmpty(wizard.ConversionEvidenceNumber));
            form.Controls.Add(wizard);
            form.Show();
            return wizard;
        }

        /// <summary>Presses Next; an error dialog that it shows is closed and its message and detail kept.</summary>
        private static void Next(Wizard wizard, List<string> errors)
        {
            using (new Modal(dialog =>
            {
                errors.Add(dialog.Controls.Find("lblMessage", true).Single().Text + " " + typeof(ErrorForm).GetField("_detail", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
                dialog.Close();
            }))
            {
                Get<Button>(wizard, "btnNext").PerformClick();
            }
        }

        [Fact]
        public void Each_page_refuses_to_go_on_while_a_required_field_is_empty_and_names_it()
        {
            KeptNumber("2025-000007");
            var user = User(funkcia: "");
            var scan = Path.Combine(Root, "sken.pdf");
            File.WriteAllText(scan, "sken");
            var errors = new List<string>();
            using (var form = new Form())
            {
                var wizard = Open(form, user);
                var tabs = Get<TabControl>(wizard, "wizardTabs");

                Next(wizard, errors);
                Get<ListBox>(wizard, "listFiles").Items.Add(scan);
                Next(wizard, errors);
                // The default form type has filled in the document; its name is taken away.
                var nazov = Get<TextBox>(Get<ucPovodnyDokument>(wizard, "ucPovodnyDokument1"), "tbNazovPovodnehoDokumentu");
                Assert.Equal("Zmluva", nazov.Text);
                nazov.Clear();
                Next(wizard, errors);
                nazov.Text = "Zmluva o dielo";
                Next(wizard, errors);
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
            ciselniky.TypFormulara.FindById(1).AutomatickyUkladatVystup = true;
            ciselniky.TypFormulara.FindById(1).AdresarPreVystup = Path.Combine(Root, "sablona");
            Settings.Ciselniky = ciselniky;
            var konfiguracia = Settings.Konfiguracia;
            konfiguracia.Nastavenia[0].AutomatickyUkladatVystupnySubor = true;
            konfiguracia.Nastavenia[0].AdresarNaUkladanieVystupnychSuborov = Path.Combine(Root, "vystup");
            Settings.Konfiguracia = konfiguracia;
            using (var form = new Form())
            {
                var wizard = Open(form, User());
                string OutputFile() => (string)typeof(Wizard).GetMethod("GetOutputFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard, new object[] { false });

                Assert.Equal(Path.Combine(Root, "sablona", "ZaznamOKonverzii_2025-000008.xml"), OutputFile());
                Get<NumericUpDown>(wizard, "numPocetPovodnychDokumentov").Value = 2;
                Assert.Equal(Path.Combine(Root, "vystup", "ZaznamOKonverzii_2025-000008.xml"), OutputFile());
                Settings.Konfiguracia.Nastavenia[0].AutomatickyUkladatVystupnySubor = false;
                using (new Modal(dialog => dialog.Close()))
                {
                    Assert.Null(OutputFile());
                }
            }
        }
    }
}

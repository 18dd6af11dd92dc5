/*
 * Drives the main window's private handlers by name to check that settings, user profiles, form
 * types, code lists and the about box behave as a user would see them. Each test opens the window,
 * selects tabs, sets controls reached through Get, and runs a handler through Call inside a Modal
 * whose actions answer, in order, the dialogs that handler shows. After each saving handler,
 * DropLoadedData comes before Settings is read, so the asserts look at what was stored. Signer is
 * one certificate shared by the class and found in the certificate picker by its serial number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using D.Convert.Common;
using Org.BouncyCastle.Asn1.X509;
using Xunit;

namespace DConvert.Tests.Program
{
    public class MainFormTests : MainWindow
    {
        /// <summary>
        /// Static, so it is installed once for the class; its serial number is how the picker row
        /// is chosen and what the saved profile's SignCertSerial must equal.
        /// </summary>
        private static readonly X509Certificate2 Signer = TestCerts.Install("CN=Jana Horváthová, O=Mesto, C=SK", KeyUsage.NonRepudiation, KeyPurposeID.id_kp_clientAuth);

        [Fact]
        public void Settings_take_the_folders_proxy_and_ssl_choice_and_are_saved_exported_and_imported()
        {
            Open();
            Select("tabKonfiguracia");
            var output = Directory.CreateDirectory(Path.Combine(Root, "vystup")).FullName;
            // The folder dialog gets its path beforehand, so the Modal only has to press OK.
            Get<FolderBrowserDialog>("folderBrowserDialog").SelectedPath = output;
            using (new Modal(Press("OK")))
                Call("btnAdresarPreVystup_Click");
            // Choosing an output folder also turns on automatic saving of the output file.
            Assert.True(Get<CheckBox>("chkAutUkladatSubor").Checked);
            Get<TextBox>("tbProxyUrl").Text = "http://127.0.0.1:3128";
            Get<TextBox>("tbProxyPort").Text = "3128";
            // Ticking the box sets the process-wide ServicePointManager validation callback at
            // once, before any save; unticking it below removes it again.
            Get<CheckBox>("chkAcceptInvalidSsl").Checked = true;
            Assert.NotNull(ServicePointManager.ServerCertificateValidationCallback);

            // The save shows one message box, which is answered with OK.
            using (new Modal(Press("OK")))
                Call("btnKonfiguraciaSave_Click");
            DropLoadedData();
            var saved = Settings.Konfiguracia.Nastavenia[0];
            // All five stored values are compared as one tuple, so a failure shows every one of
            // them together.
            Assert.Equal((output, true, "http://127.0.0.1:3128", "3128", true),
                (saved.AdresarNaUkladanieVystupnychSuborov, saved.AutomatickyUkladatVystupnySubor, saved.WebProxyUri, saved.WebProxyPort, saved.AcceptInvalidSsl));
            Get<CheckBox>("chkAcceptInvalidSsl").Checked = false;
            Assert.Null(ServicePointManager.ServerCertificateValidationCallback);

            var export = Path.Combine(Directory.CreateDirectory(Path.Combine(Root, "export")).FullName, "Konfiguracia.xml");
            // The save dialog takes the typed path, and the confirmation that follows is answered
            // with OK.
            using (new Modal(Choose(export), Press("OK")))
                Call("btnKonfiguraciaExport_Click");
            // The exported file must have the same text as the stored settings file.
            Assert.Equal(File.ReadAllText(Path.Combine(Settings.PathToAppData, "Konfiguracia.xml")), File.ReadAllText(export));

            // An imported V31 file brings its settings, but never the acceptance of invalid certificates.
            File.Delete(Path.Combine(Settings.PathToAppData, "Konfiguracia.xml"));
            // The stored file is deleted first, so the import alone must write it again; the
            // dialogs are the file choice, the overwrite question (Yes) and the result message
            // (OK).
            using (new Modal(Choose(export), Press("Yes"), Press("OK")))
                Call("btnKonfiguraciaImport_Click");
            DropLoadedData();
            Assert.Equal((output, false), (Settings.Konfiguracia.Nastavenia[0].AdresarNaUkladanieVystupnychSuborov, Settings.Konfiguracia.Nastavenia[0].AcceptInvalidSsl));
        }

        [Fact]
        public void A_user_profile_is_added_with_a_certificate_of_the_store_changed_by_double_click_and_deleted()
        {
            // The certificate filter is read from the file beside the test binaries before the
            // window opens, so the picker lists certificates through it.
            ConfigReader.CertFilters = new CertificateFilters(File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "certificatefilter.xml")));
            Open();
            Select("tabKonfiguracia");
            Select("tabPouzivatelia");
            // Selects the row whose serial matches Signer and presses OK; it is given twice
            // because the signing and the verifying certificate buttons each open a picker.
            Action<Form> pickSigner = picker =>
            {
                var grid = (DataGridView)picker.Controls["gvCertificates"];
                grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["colSerial"].Value == Signer.SerialNumber).Selected = true;
                ((Button)picker.Controls["btnOK"]).PerformClick();
            };
            // The profile dialog's action opens the two pickers itself, so their actions run while
            // the profile dialog is still open, in the order they come.
            using (new Modal(user =>
            {
                // Find searches nested controls, and Single fails if a name is missing or found
                // twice.
                foreach (var (box, text) in new[] { ("tbUsersFyzickaOsobaMeno", "Jana"), ("tbUsersFyzickaOsobaPriezvisko", "Horváthová"), ("tbUsersFyzickaOsobaFunkcia", "referentka"),
                             ("tbUsersOpravnenaOsobaNazov", "Mesto"), ("tbUsersOpravnenaOsobaIco", "00312345"), ("tbEzzkUserName", "mesto"), ("tbEzzkPassword", "heslo") })
                    user.Controls.Find(box, true).Single().Text = text;
                ((Button)user.Controls.Find("btnSignCert", true).Single()).PerformClick();
                ((Button)user.Controls.Find("btnVerifyCert", true).Single()).PerformClick();
                ((Button)user.Controls.Find("btnUserUlozit", true).Single()).PerformClick();
            }, pickSigner, pickSigner))
                Call("btnUsersAdd_Click");

            DropLoadedData();
            // Single also asserts that exactly one profile was stored.
            var added = Settings.Pouzivatel.User.Single();
            Assert.Equal(("Jana", "Horváthová", Signer.SerialNumber, "heslo"), (added.FyzickaOsobaMeno, added.FyzickaOsobaPriezvisko, added.SignCertSerial, added.EzzkPassword));
            // The new profile becomes the selected user of the window.
            Assert.Equal(added.Id, Get<ComboBox>("cmbUserSelect").SelectedValue);

            var grid = Get<DataGridView>("gridUsers");
            grid.Rows[0].Selected = true;
            using (new Modal(user =>
            {
                user.Controls.Find("tbUsersFyzickaOsobaFunkcia", true).Single().Text = "vedúca";
                ((Button)user.Controls.Find("btnUserUlozit", true).Single()).PerformClick();
            }))
                Call("gridUsers_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, 0));
            DropLoadedData();
            Assert.Equal("vedúca", Settings.Pouzivatel.User.Single().FyzickaOsobaFunkcia);

            grid.Rows[0].Selected = true;
            // Deleting asks a question, answered with Yes.
            using (new Modal(Press("Yes")))
                Call("btnUsersDel_Click");
            DropLoadedData();
            Assert.Empty(Settings.Pouzivatel.User);
        }

        /// <summary>Stores a profile for each name, as the users tab does.</summary>
        private static D.Convert.Data.Pouzivatel Profiles(params (string Meno, string Priezvisko)[] names)
        {
            // The profiles are built in a new dataset and stored through Settings before the
            // window opens, so the window reads them at its start; the caller gets the dataset
            // back for the row Ids.
            var pouzivatel = new D.Convert.Data.Pouzivatel();
            // Every row gets the same fixed values besides the name, and the name joined by a
            // space fills two more columns.
            foreach (var (meno, priezvisko) in names)
                pouzivatel.User.AddUserRow(meno, priezvisko, "referent", "Mesto", "00312345", null, meno + " " + priezvisko, meno + " " + priezvisko, "CN=CA", "0A", 1,
                    "urn:oid:1.3.158.36061701.1.2.3", "sha256", null, null, null, null, 1, 1, 0, null, null, 2, "overovatel", "tajne", null, null, null, null, 1, "EZZK", "mesto", "heslo");
            Settings.Pouzivatel = pouzivatel;
            return pouzivatel;
        }

        [Fact]
        public void The_window_starts_with_the_second_of_three_profiles_as_the_default_user()
        {
            var pouzivatel = Profiles(("Eva", "Nová"), ("Ján", "Novák"), ("Ivo", "Malý"));
            // The second row's Id is made the default before Open; the combo box must then show
            // that name joined by a space.
            Settings.DefaultUser = pouzivatel.User[1].Id;
            Open();
            Assert.Equal("Ján Novák", Get<ComboBox>("cmbUserSelect").Text);
            // The start went on past the user list and filled the code lists.
            Assert.NotEmpty(Get<ComboBox>("cmbSearchDruhDokumentu").Items);
        }

        [Fact]
        public void The_chosen_default_user_is_kept_when_a_profile_is_changed()
        {
            var pouzivatel = Profiles(("Eva", "Nová"), ("Ján", "Novák"));
            Settings.DefaultUser = pouzivatel.User[0].Id;
            var jan = pouzivatel.User[1].Id;
            Open();
            // The user is chosen in the combo box, and its Leave handler takes the choice; the
            // profile change that follows must leave it as the default.
            Get<ComboBox>("cmbUserSelect").SelectedValue = jan;
            Call("cmbUserSelect_Leave");

            Select("tabKonfiguracia");
            Select("tabPouzivatelia");
            var grid = Get<DataGridView>("gridUsers");
            // The row is found by its first-name cell, so the test does not rest on the grid's row
            // order.
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["fyzickaOsobaMenoColumn"].Value == "Ján");
            row.Selected = true;
            using (new Modal(user =>
            {
                user.Controls.Find("tbUsersFyzickaOsobaFunkcia", true).Single().Text = "vedúci";
                ((Button)user.Controls.Find("btnUserUlozit", true).Single()).PerformClick();
            }))
                Call("btnUserChange_Click");

            DropLoadedData();
            Assert.Equal(jan, Settings.DefaultUser);
            Assert.Equal("vedúci", Settings.Pouzivatel.User.FindById(jan).FyzickaOsobaFunkcia);
        }

        [Fact]
        public void A_form_type_is_made_with_its_output_folder_set_as_default_changed_cancelled_and_deleted()
        {
            Open();
            Select("tabTypyFormularov");
            Call("btnTypFormNew_Click");
            Get<ComboBox>("cmbNazov").Text = "Stavebné povolenie";
            Get<TextBox>("tbNazovPovodnehoDokumentu").Text = "Povolenie";
            // Index 0 picks the first kind of original document in the list.
            Get<ComboBox>("cmbDruhPovodnehoDokumentu").SelectedIndex = 0;
            Get<TextBox>("tbPocetListov").Text = "3";
            var output = Directory.CreateDirectory(Path.Combine(Root, "povolenia")).FullName;
            Get<FolderBrowserDialog>("folderBrowserDialog").SelectedPath = output;
            // Confirming the folder dialog sets the type's output folder and turns on its
            // automatic saving, both checked after the save.
            using (new Modal(Press("OK")))
                Call("btnTypFormAdresarPreVystup_Click");
            // A valid save shows no dialog, so no Modal is needed.
            Call("btnTypFormularaSave_Click");

            DropLoadedData();
            var made = Settings.Ciselniky.TypFormulara.Single(t => t.Nazov == "Stavebné povolenie");
            // The sheet count is stored as the typed text, "3".
            Assert.Equal((2, "Povolenie", "3", output, true), (made.TypKonverzie, made.NazovPovodnehoDokumentu, made.PocetListovPovodnehoDokumentu, made.AdresarPreVystup, made.AutomatickyUkladatVystup));
            Assert.Equal(made.Id, Get<ComboBox>("cmbNazov").SelectedValue);

            // Making the new type the default stores its Id; deleting it later clears the default
            // to null.
            Call("btnPredvolit_Click");
            Assert.Equal(made.Id, Settings.DefaultTypFormulara);

            Call("btnTypFormChange_Click");
            Get<TextBox>("tbNazovPovodnehoDokumentu").Text = "Iné";
            // Cancel must bring back the stored name, dropping the edit just typed.
            Call("btnTypFormularaCancel_Click");
            Assert.Equal("Povolenie", Get<TextBox>("tbNazovPovodnehoDokumentu").Text);

            using (new Modal(Press("OK")))
                Call("btnTypFormDelete_Click");
            DropLoadedData();
            Assert.DoesNotContain(Settings.Ciselniky.TypFormulara, t => t.Nazov == "Stavebné povolenie");
            Assert.Null(Settings.DefaultTypFormulara);
        }

        [Fact]
        public void A_code_list_is_edited_saved_exported_and_imported_over_the_current_one()
        {
            Open();
            Select("tabCiselniky");
            var grid = Get<DataGridView>("gridCiselnik");
            // The code-list grid starts on the kinds of original documents.
            Assert.Equal("DruhPovodnehoDokumentu", grid.DataMember);
            grid.Rows[0].Cells[0].Value = "Kúpna zmluva";
            // Editing a cell enables Save.
            Assert.True(Get<Button>("btnCiselnikySave").Enabled);
            using (new Modal(Press("OK")))
                Call("btnCiselnikySave_Click");
            DropLoadedData();
            Assert.Contains(Settings.Ciselniky.DruhPovodnehoDokumentu, d => d.Value == "Kúpna zmluva");

            var export = Path.Combine(Root, "Ciselniky.xml");
            using (new Modal(Choose(export), Press("OK")))
                Call("btnExport_Click");
            Assert.Contains("Kúpna zmluva", File.ReadAllText(export));

            // Overwriting without the form types leaves none of them.
            Get<RadioButton>("rbOverwrite").Checked = true;
            // Import is enabled once a mode is chosen.
            Assert.True(Get<Button>("btnImport").Enabled);
            // The dialogs are the file choice, Yes to the overwrite question and OK to the result.
            using (new Modal(Choose(export), Press("Yes"), Press("OK")))
                Call("btnImport_Click");
            DropLoadedData();
            Assert.Empty(Settings.Ciselniky.TypFormulara);
            // The edited value came through the export and import unchanged.
            Assert.Contains(Settings.Ciselniky.DruhPovodnehoDokumentu, d => d.Value == "Kúpna zmluva");
        }

        [Fact]
        public void About_shows_the_licence_refusal_and_the_framework_version()
        {
            Open();
            var messages = new List<string>();
            // Each message box's text is recorded before it is closed with OK; the licence button
            // shows two boxes in a row.
            Action<Form> read = box => { messages.Add(MessageText(box)); Press("OK")(box); };
            using (new Modal(read, read))
                Call("btnLicenseInfo_Click");
            Assert.Contains("nie je k dispozícii platná licencia", messages[0]);
            Assert.Equal("Aplikáciu nie je možné využívať bez platnej licencie.", messages[1]);
            // Without a licence neither wizard can be started.
            Assert.False(Get<Button>("btnL2EWizardStart").Enabled || Get<Button>("btnE2LWizardStart").Enabled);

            messages.Clear();
            using (new Modal(read))
                Call("btnFrameworkVersion_Click");
            // The framework message must equal what the registry read returns.
            Assert.Equal(Tools.GetFramework45PlusFromRegistry(), messages.Single());
        }
    }
}

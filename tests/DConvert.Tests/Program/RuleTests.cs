/*
 * Checks the rules that handlers of the main window keep: the mandatory means and a valid proxy
 * address in the settings, the mandatory fields, counts and unique name of a form type, how a
 * merge of code lists renumbers and relinks what it adds, and how older settings files are
 * imported with their user profiles. Errors are caught through Error, which adds the error
 * dialog's message and then its detail to one list, so each failure fills two entries.
 * DropLoadedData precedes each look at Settings so that only what was stored is checked.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using D.Convert.Common;
using D.Convert.Data;
using Xunit;

namespace DConvert.Tests.Program
{
    public class RuleTests : MainWindow
    {
        [Fact]
        public void Settings_need_the_means_used_and_a_proxy_address_that_is_a_uri()
        {
            Open();
            Select("tabKonfiguracia");
            var errors = new List<string>();
            // A single space counts as empty, so the save is refused.
            Get<TextBox>("tbPouzityProstriedok").Text = " ";
            using (new Modal(Error(errors)))
                Call("btnKonfiguraciaSave_Click");
            Assert.Equal("Vyplňte správne všetky povinné položky.", errors[0]);
            Assert.Contains("Nastavenia - Použitý prostriedok:", errors[1]);

            errors.Clear();
            Get<TextBox>("tbPouzityProstriedok").Text = "Skener";
            Get<TextBox>("tbProxyUrl").Text = "http://[";
            // The error dialog is one window shown again, which a new Modal answers.
            Modal again = null;
            using (new Modal(form => { Error(errors)(form); again = new Modal(Error(errors)); }))
                Call("btnKonfiguraciaSave_Click");
            // Disposed only after the handler returned, once the dialog has been shown again.
            again.Dispose();
            Assert.Equal("Adresa: nie je platná URL adresa", errors[0]);

            DropLoadedData();
            // Neither refused save stored anything: the shipped value is still there.
            Assert.Equal("D.Convert", Settings.Konfiguracia.Nastavenia[0].PouzityProstriedok);
        }

        [Fact]
        public void A_form_type_needs_its_name_document_name_and_kind_and_a_name_of_its_own()
        {
            Open();
            Select("tabTypyFormularov");
            Call("btnTypFormNew_Click");
            // Counts that are no number, or too large for one, are kept as typed and marked.
            Get<TextBox>("tbPocetListov").Text = "99999999999";
            Get<TextBox>("tbPocetStran").Text = "2.";
            var errors = new List<string>();
            using (new Modal(Error(errors)))
                Call("btnTypFormularaSave_Click");
            Assert.Equal("Vyplňte správne všetky položky", errors[0]);
            // The detail has one field per line, the empty mandatory names first.
            var lines = errors[1].Split('\n').Select(l => l.Trim()).ToArray();
            Assert.Equal(new[] { "Názov:", "Názov pôvodného dokumentu:" }, lines.Take(2).ToArray());
            Assert.Contains("Počet listov: musí byť väčší ako 0", lines);
            Assert.Contains("Počet strán: musí byť väčší ako 0", lines);

            errors.Clear();
            // The counts are emptied so that only the name can fail.
            Get<TextBox>("tbPocetListov").Text = Get<TextBox>("tbPocetStran").Text = "";
            // The name of a shipped type, so the save must be refused as a duplicate.
            Get<ComboBox>("cmbNazov").Text = "Zmluva v listinnej podobe";
            Get<TextBox>("tbNazovPovodnehoDokumentu").Text = "Zmluva";
            Get<ComboBox>("cmbDruhPovodnehoDokumentu").SelectedIndex = 0;
            using (new Modal(Error(errors)))
                Call("btnTypFormularaSave_Click");
            Assert.Equal("Typ formulára s rovnakým názvom sa už nachádza v evidencii.", errors[0]);
            DropLoadedData();
            // The shipped two types are all that is stored.
            Assert.Equal(2, Settings.Ciselniky.TypFormulara.Count);
        }

        [Fact]
        public void A_merge_adds_new_values_and_form_types_with_their_features_pointing_at_the_merged_values()
        {
            // The import file is the shipped code lists plus one new kind (Id 77) and one new form
            // type that refers to it.
            var imported = new Ciselniky();
            imported.ReadXml(Path.Combine(Settings.PathToAppData, "Ciselniky.xml"));
            imported.DruhPovodnehoDokumentu.Rows.Add(77, "Osvedčenie", "osvedcenie");
            var zmluva = imported.TypFormulara[0];
            // An existing type gets another document name, to show that the merge leaves a
            // same-named type as it is.
            zmluva.NazovPovodnehoDokumentu = "iný";
            var osvedcenie = imported.TypFormulara.AddTypFormularaRow("Osvedčenie o vzdelaní", 2, 2, 3, 1, null, "Osvedčenie", 77, "1", null, null, null, false, null);
            osvedcenie.SetFormatPapieraNull();
            // The security feature and the paper format both refer to the new type's Id, so the
            // merge must carry them to the type's new Id.
            imported.BezpecnostnePrvky.AddBezpecnostnePrvkyRow(osvedcenie.Id, 1, 1, imported.MiestoUmiestnenia[0].Id, null, imported.SlovnyOpis[0].Id, 1);
            imported.FormatyPapiera.AddFormatyPapieraRow(osvedcenie.Id, imported.FormatPapiera[0].Id, null, 1);
            // The imported default points at the new type, which the first merge does not bring.
            imported.DefaultValues[0].TypFormulara = osvedcenie.Id;
            var file = Path.Combine(Root, "Ciselniky.xml");
            imported.WriteXml(file);

            Open();
            Select("tabCiselniky");
            Get<RadioButton>("rbMerge").Checked = true;
            // Without the form types, the imported default names a type that is not there: the values are merged, and
            // the default stays.
            var messages = new List<string>();
            // The third dialog's text is recorded and the box is closed without a button.
            using (new Modal(Choose(file), Press("Yes"), box => { messages.Add(MessageText(box)); Modal.Close(box); }))
                Call("btnImport_Click");
            Assert.StartsWith("Import číselníkov úspešne dokončený", messages.Single());
            DropLoadedData();
            Assert.Contains(Settings.Ciselniky.DruhPovodnehoDokumentu, d => d.Value == "Osvedčenie");
            Assert.Equal(1, Settings.DefaultTypFormulara);

            Get<CheckBox>("chkImportujTypyFormularov").Checked = true;
            using (new Modal(Choose(file), Press("Yes"), Press("OK")))
                Call("btnImport_Click");

            DropLoadedData();
            var merged = Settings.Ciselniky;
            var kind = merged.DruhPovodnehoDokumentu.Single(d => d.Value == "Osvedčenie");
            // The merged kind gets an Id of its own instead of 77, and the new type must point at
            // that Id.
            Assert.NotEqual(77, kind.Id);
            // A value already present is not added twice.
            Assert.Single(merged.DruhPovodnehoDokumentu, d => d.Value == "Zmluva");
            var added = merged.TypFormulara.Single(t => t.Nazov == "Osvedčenie o vzdelaní");
            Assert.Equal(kind.Id, added.DruhPovodnehoDokumentu);
            Assert.Single(merged.BezpecnostnePrvky, b => b.TypFormulara == added.Id);
            Assert.Single(merged.FormatyPapiera, f => f.TypFormulara == added.Id);
            // A type of the same name stays as it was, and so does the default.
            Assert.NotEqual("iný", merged.TypFormulara.Single(t => t.Nazov == "Zmluva v listinnej podobe").NazovPovodnehoDokumentu);
            Assert.Equal(1, Settings.DefaultTypFormulara);
        }

        [Fact]
        public void Older_settings_bring_their_general_settings_and_migrate_the_user_profiles_beside_them()
        {
            // A version-2.1 folder holds the settings file and the user file side by side, as the
            // import expects.
            var old = Directory.CreateDirectory(Path.Combine(Root, "v21")).FullName;
            File.WriteAllText(Path.Combine(old, "Konfiguracia.xml"), @"<Konfiguracia xmlns=""http://tempuri.org/KonfiguraciaV21.xsd"">
  <Nastavenia><PouzityProstriedok>Skener v2</PouzityProstriedok><AutomatickyUkladatVystupnySubor>false</AutomatickyUkladatVystupnySubor>
    <AutomatickyNacitavatVstupneSubory>false</AutomatickyNacitavatVstupneSubory><AcceptInvalidSsl>true</AcceptInvalidSsl></Nastavenia>
  <TimestampAuthority><Id>1</Id><Nazov>stará</Nazov><TimestampUrl>https://tsa.example/</TimestampUrl><TsaPolicyId>1.2</TsaPolicyId></TimestampAuthority>
</Konfiguracia>");
            // The policy and the verify certificate are written as Base64 through ToB64.
            File.WriteAllText(Path.Combine(old, "Pouzivatel.xml"), @"<Pouzivatel xmlns=""http://tempuri.org/Pouzivatel.xsd"">
  <User><Id>1</Id><FyzickaOsobaMeno>Jana</FyzickaOsobaMeno><FyzickaOsobaPriezvisko>Horváthová</FyzickaOsobaPriezvisko><OpravnenaOsobaIco>00312345</OpravnenaOsobaIco>
    <SignaturePolicyId>" + "1.2.3".ToB64() + @"</SignaturePolicyId><TsaId>1</TsaId><VerifyCert>" + "cert".ToB64() + @"</VerifyCert></User>
</Pouzivatel>");
            // A version-3.0 file has general settings only and no users.
            var v30 = Path.Combine(Root, "v30.xml");
            File.WriteAllText(v30, @"<Konfiguracia xmlns=""http://tempuri.org/KonfiguraciaV30.xsd""><Nastavenia><PouzityProstriedok>Skener v3</PouzityProstriedok>
  <AutomatickyUkladatVystupnySubor>false</AutomatickyUkladatVystupnySubor><AutomatickyNacitavatVstupneSubory>false</AutomatickyNacitavatVstupneSubory>
  <AcceptInvalidSsl>false</AcceptInvalidSsl></Nastavenia></Konfiguracia>");

            Open();
            Select("tabKonfiguracia");
            using (new Modal(Choose(Path.Combine(old, "Konfiguracia.xml")), Press("Yes"), Press("OK")))
                Call("btnKonfiguraciaImport_Click");
            DropLoadedData();
            Assert.Equal("Skener v2", Settings.Konfiguracia.Nastavenia[0].PouzityProstriedok);
            // The old https address of time-stamp service 1 is replaced by the local one.
            Assert.Equal("http://127.0.0.1:8731/tsa", Settings.Konfiguracia.TimestampAuthority.First(a => a.Id == 1).TimestampUrl);
            var user = Settings.Pouzivatel.User.Single();
            // Fields missing in the old profile get fixed values, and the stored policy id is
            // turned into this URN form.
            Assert.Equal(("EZZK", 1, 1, "urn:oid:1.3.158.36061701.1.2.3", "cert"), (user.EzzkAppId, user.TsaAuthType, user.VerifyAuthType, user.SignaturePolicyId, user.VerifyCert));
            // The migrated user becomes the selected one.
            Assert.Equal(user.Id, Get<ComboBox>("cmbUserSelect").SelectedValue);

            using (new Modal(Choose(v30), Press("Yes"), Press("OK")))
                Call("btnKonfiguraciaImport_Click");
            DropLoadedData();
            Assert.Equal("Skener v3", Settings.Konfiguracia.Nastavenia[0].PouzityProstriedok);
            // The version-3.0 import brings no users, so the migrated profile stays.
            Assert.Equal("Jana", Settings.Pouzivatel.User.Single().FyzickaOsobaMeno);
        }
    }
}

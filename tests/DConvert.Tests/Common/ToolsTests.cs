/*
 * Covers helpers of Tools in the test's data folder. CreateDatabase builds the ZaznamOKonverzii
 * table in the SQLite file of Settings.ConnectionString and keeps its rows on a second call.
 * GetKonfiguraciaType tells the V21, V30 and V31 configuration files apart, and
 * ValidateXmlAgainstDatasetSchema checks a file against a dataset type's schema.
 * NacitajZoradCiselniky loads and sorts the code lists, puts a blank choice first and counts blank
 * values. The key-press and file-extension helpers are checked on single inputs.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using D.Convert.Common;
using D.Convert.Data;
using Xunit;
using KonfiguraciaV21 = D.Convert.Data.KonfiguraciaV21.Konfiguracia;
using KonfiguraciaV30 = D.Convert.Data.KonfiguraciaV30.Konfiguracia;
using KonfiguraciaV31 = D.Convert.Data.KonfiguraciaV31.Konfiguracia;

namespace DConvert.Tests.Common
{
    public class ToolsTests : TestEnv
    {
        [Fact]
        public void CreateDatabase_makes_the_register_table_once()
        {
            Tools.CreateDatabase();

            using (var connection = new SQLiteConnection(Settings.ConnectionString))
            {
                connection.Open();
                var command = connection.CreateCommand();
                // One row inserted by hand, which the second CreateDatabase must keep.
                command.CommandText = "INSERT INTO ZaznamOKonverzii (EvidencneCislo, DatumVykonaniaKonverzie, TypKonverzie, FormatPovodnehoDokumentu, FormatNovovzniknutehoDokumentu, FormatPapiera, DruhPovodnehoDokumentu, NazovPovodnehoDokumentu, FyzickaOsobaMeno, FyzickaOsobaPriezvisko, FyzickaOsobaFunkcia, PouzityProstriedok, PocetListov) VALUES ('EC1', @d, 1, 'pdf', 'papier', 'A4', 'Zmluva', 'Zmluva 1', 'Ján', 'Novák', 'referent', 'skener', 2)";
                command.Parameters.AddWithValue("@d", DateTime.UtcNow);
                command.ExecuteNonQuery();
            }

            // A second call keeps the existing register and its rows.
            Tools.CreateDatabase();
            using (var connection = new SQLiteConnection(Settings.ConnectionString))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "SELECT COUNT(*) FROM ZaznamOKonverzii";
                // SQLite returns COUNT(*) as a long, hence 1L.
                Assert.Equal(1L, command.ExecuteScalar());
            }
        }

        [Fact]
        public void Configuration_files_of_each_version_are_recognised_and_validated()
        {
            var v31 = Shipped("Konfiguracia.xml");
            var v30 = Path.Combine(Root, "v30.xml");
            var v21 = Path.Combine(Root, "v21.xml");
            var old30 = new KonfiguraciaV30();
            // Each older file gets one blank Nastavenia row, written with that dataset's own
            // WriteXml.
            old30.Nastavenia.Rows.Add(old30.Nastavenia.NewRow());
            old30.WriteXml(v30);
            var old21 = new KonfiguraciaV21();
            old21.Nastavenia.Rows.Add(old21.Nastavenia.NewRow());
            old21.WriteXml(v21);

            // Each file must be recognised as its own type and pass validation against it; the
            // error text serves as the assertion message.
            foreach (var (path, type) in new[] { (v31, typeof(KonfiguraciaV31)), (v30, typeof(KonfiguraciaV30)), (v21, typeof(KonfiguraciaV21)) })
            {
                Assert.Equal(type, Tools.GetKonfiguraciaType(path));
                Assert.True(Tools.ValidateXmlAgainstDatasetSchema(path, type, out var error), error);
            }
            Assert.True(Tools.ValidateXmlAgainstDatasetSchema(Shipped("Ciselniky.xml"), typeof(Ciselniky), out var ciselnikyError), ciselnikyError);
        }

        [Fact]
        public void Validation_rejects_a_file_of_another_shape_and_unknown_types()
        {
            var path = Path.Combine(Root, "iny.xml");
            // An unknown element inside Nastavenia: the V31 schema refuses it and names it in the
            // error, and the bare DataSet type is refused as well.
            File.WriteAllText(path, File.ReadAllText(Shipped("Konfiguracia.xml")).Replace("<Nastavenia>", "<Nastavenia><Neznamy>1</Neznamy>"));

            Assert.False(Tools.ValidateXmlAgainstDatasetSchema(path, typeof(KonfiguraciaV31), out var error));
            Assert.Contains("Neznamy", error);
            Assert.False(Tools.ValidateXmlAgainstDatasetSchema(path, typeof(DataSet), out error));

            path = Path.Combine(Root, "neznamy.xml");
            // An unknown namespace makes GetKonfiguraciaType throw; Assert.Throws requires the
            // exact type Exception, not a subclass.
            File.WriteAllText(path, "<Konfiguracia xmlns=\"urn:iny\" />");
            Assert.Throws<Exception>(() => Tools.GetKonfiguraciaType(path));
        }

        [Fact]
        public void NacitajZoradCiselniky_sorts_adds_blank_choices_and_reports_blank_values()
        {
            Shipped("Ciselniky.xml");
            var ciselniky = new Ciselniky();

            // With no file argument, the lists come from the shipped Ciselniky, which holds no
            // blank values, so the count is 0.
            Assert.Equal(0, Tools.NacitajZoradCiselniky(ref ciselniky));

            var druhy = ciselniky.DruhPovodnehoDokumentu.Select(d => d.Value).ToList();
            // The values must already be in current-culture order.
            Assert.Equal(druhy.OrderBy(v => v, StringComparer.CurrentCulture), druhy);
            // A row with Id -1 comes first in SlovnyOpis and StavAutorizacie, so StavAutorizacie
            // holds one row more than its source.
            Assert.Equal(-1, ciselniky.SlovnyOpis[0].Id);
            Assert.Equal(-1, ciselniky.StavAutorizacie[0].Id);
            Assert.Equal(Settings.Ciselniky.StavAutorizacie.Count + 1, ciselniky.StavAutorizacie.Count);

            var source = Settings.Ciselniky;
            // The written file holds one whitespace-only value, so the call returns 1 and that row
            // is not taken in.
            source.FormatPapiera.AddFormatPapieraRow(" ", null);
            var file = Path.Combine(Root, "import.xml");
            source.WriteXml(file);
            Assert.Equal(1, Tools.NacitajZoradCiselniky(ref ciselniky, file));
            Assert.DoesNotContain(ciselniky.FormatPapiera, f => string.IsNullOrWhiteSpace(f.Value));
        }

        [Fact]
        public void A_numbers_only_field_takes_digits_and_backspace_and_refuses_other_characters()
        {
            bool Refused(char key)
            {
                var press = new KeyPressEventArgs(key);
                Tools.AllowNumbersOnly_KeyPress(press);
                return press.Handled;
            }

            // Digits and backspace leave Handled false; each of the listed punctuation keys sets
            // it to true.
            Assert.False(Refused('7') || Refused('\b'));
            Assert.All(".%&'(", key => Assert.True(Refused(key), key.ToString()));
        }

        [Fact]
        public void A_word_document_gets_its_own_extension()
        {
            Assert.Equal(".docx", Tools.GetFileExtension("application/vnd.openxmlformats-officedocument.wordprocessingml.document"));
        }
    }
}

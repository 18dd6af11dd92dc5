/*
 * Checks that Settings keeps Konfiguracia, Ciselniky and Pouzivatel in files under PathToAppData.
 * Values assigned through the properties survive DropLoadedData and are read back, and blank
 * code-list values are left out. The EZZK password is stored Base64 encoded in Pouzivatel.xml but
 * read back as plain text. Before anything is loaded or saved, the user list is empty and the
 * other data are null.
 */
using System.IO;
using System.Linq;
using D.Convert.Common;
using D.Convert.Data;
using Xunit;

namespace DConvert.Tests.Common
{
    public class SettingsTests : TestEnv
    {
        [Fact]
        public void Loads_and_saves_the_three_data_files_with_users_encoded()
        {
            Shipped("Konfiguracia.xml");
            Shipped("Ciselniky.xml");

            var konfiguracia = Settings.Konfiguracia;
            Assert.Equal("D.Convert", konfiguracia.Nastavenia[0].PouzityProstriedok);
            // Changed on the loaded object and saved by assigning the property back; the reload
            // below proves that the assignment wrote it.
            konfiguracia.Nastavenia[0].PouzityProstriedok = "Skener";
            Settings.Konfiguracia = konfiguracia;

            var ciselniky = Settings.Ciselniky;
            ciselniky.DruhPovodnehoDokumentu.AddDruhPovodnehoDokumentuRow("Zmluva", "Z");
            // A row with an empty value, which must be gone after the reload.
            ciselniky.DruhPovodnehoDokumentu.AddDruhPovodnehoDokumentuRow("", null);
            Settings.Ciselniky = ciselniky;

            var pouzivatel = new Pouzivatel();
            var user = pouzivatel.User.AddUserRow("Ján", "Novák", "referent", "Úrad", "00123456", null,
                "cert", "CN=Ján Novák", "CN=CA", "0A", 1, "1.2.3", "http://www.w3.org/2001/04/xmlenc#sha256",
                null, null, null, null, 1, 1, 0, null, null, 2, "overovatel", "tajne", null, null, null, null, 1,
                "app", "ezzk-user", "ezzk-heslo");
            Settings.Pouzivatel = pouzivatel;
            Settings.DefaultUser = user.Id;

            // The file on disk may hold the password only in its Base64 form.
            var stored = File.ReadAllText(Path.Combine(Settings.PathToAppData, "Pouzivatel.xml"));
            Assert.DoesNotContain("ezzk-heslo", stored);
            Assert.Contains("ezzk-heslo".ToB64(), stored);
            Assert.Equal("ezzk-heslo", Settings.Pouzivatel.User[0].EzzkPassword);

            // What a new start reads back from the files.
            DropLoadedData();
            Assert.Equal("Skener", Settings.Konfiguracia.Nastavenia[0].PouzityProstriedok);
            Assert.Contains(Settings.Ciselniky.DruhPovodnehoDokumentu, d => d.Value == "Zmluva");
            Assert.DoesNotContain(Settings.Ciselniky.DruhPovodnehoDokumentu, d => string.IsNullOrEmpty(d.Value));
            Assert.Equal("tajne", Settings.Pouzivatel.User.Single().VerifyLoginPassword);
            Assert.Equal(user.Id, Settings.DefaultUser);
        }

        [Fact]
        public void Missing_files_give_an_empty_user_list_and_no_configuration()
        {
            // Nothing is loaded or saved before these reads.
            Assert.Equal(0, Settings.Pouzivatel.User.Count);
            Assert.Null(Settings.DefaultUser);
            Assert.Null(Settings.Konfiguracia);
            Assert.Null(Settings.Ciselniky);
        }
    }
}

/*
 * Checks the guards that MainForm runs before it starts a wizard by calling its non-public static
 * check methods through reflection. The test loads the shipped configuration, sets the first
 * signing entry's output format to 1 and then 2, and expects CheckDSigner to pass for both. It
 * then fills a user table with three rows: a complete login, a whitespace user name, and no login
 * at all. Only the first row may pass CheckEzzkLogin.
 */
using System.Reflection;
using D.Convert;
using D.Convert.Common;
using D.Convert.Data;
using Xunit;

namespace DConvert.Tests.Program
{
    /// <summary>What the main window checks before it creates a wizard (SetWizard).</summary>
    public class WizardStartTests : TestEnv
    {
        /// <summary>
        /// Finds the method by name among MainForm's non-public static members, invokes it with no
        /// instance, and unboxes the result as bool. A misspelt name makes GetMethod return null,
        /// so the call throws instead of the assertion failing.
        /// </summary>
        private static bool Check(string method, params object[] args) =>
            (bool)typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

        [Fact]
        public void The_signer_is_found_for_both_signature_formats_and_a_user_needs_a_register_login()
        {
            Shipped("Konfiguracia.xml");
            foreach (var format in new[] { 1, 2 })
            {
                var konfiguracia = Settings.Konfiguracia;
                konfiguracia.Podpisovanie[0].VystupnyFormatPodpisu = format;
                // Assigns the edited configuration back through the setter before each check.
                Settings.Konfiguracia = konfiguracia;
                Assert.True(Check("CheckDSigner"), "signature format " + format);
            }

            var pouzivatel = new Pouzivatel();
            var withLogin = (Pouzivatel.UserRow)pouzivatel.User.NewRow();
            withLogin.EzzkUserName = "konvertor";
            withLogin.EzzkPassword = "heslo";
            pouzivatel.User.Rows.Add(withLogin);
            var blank = (Pouzivatel.UserRow)pouzivatel.User.NewRow();
            // A user name of a single space, even with a password, must count as no login.
            blank.EzzkUserName = " ";
            blank.EzzkPassword = "heslo";
            pouzivatel.User.Rows.Add(blank);
            var none = (Pouzivatel.UserRow)pouzivatel.User.NewRow();
            pouzivatel.User.Rows.Add(none);
            Settings.Pouzivatel = pouzivatel;

            Assert.True(Check("CheckEzzkLogin", withLogin.Id));
            Assert.False(Check("CheckEzzkLogin", blank.Id));
            Assert.False(Check("CheckEzzkLogin", none.Id));
        }
    }
}

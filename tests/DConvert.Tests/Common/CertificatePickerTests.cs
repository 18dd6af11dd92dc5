/*
 * Tests the certificate picker form frmEnumCerts against filters built by CertificateFilters,
 * using two certificates installed for the tests. Each test assigns the static
 * ConfigReader.CertFilters before it opens any form, so the forms list the store through whatever
 * filters that test set. The tests cover the shipped certificatefilter.xml, a hand-written filter
 * set with a default filter, and input that yields no filters.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using D.Convert.Common;
using Org.BouncyCastle.Asn1.X509;
using Xunit;

namespace DConvert.Tests.Common
{
    public class CertificatePickerTests : TestEnv
    {
        /// <summary>
        /// Static fields, so each certificate is installed once, when the class is first used, and
        /// all the tests share it. Signer has non-repudiation, clientAuth and C=SK; Encryption has
        /// key encipherment only and C=CZ.
        /// </summary>
        private static readonly X509Certificate2 Signer = TestCerts.Install("CN=Ján Novák, O=Úrad, C=SK", KeyUsage.NonRepudiation, KeyPurposeID.id_kp_clientAuth);
        private static readonly X509Certificate2 Encryption = TestCerts.Install("CN=Šifrovanie, C=CZ", KeyUsage.KeyEncipherment);

        /// <summary>
        /// Reads the serial numbers from the colSerial column of the gvCertificates grid, so the
        /// tests can compare them with SerialNumber of the installed certificates.
        /// </summary>
        private static string[] Listed(frmEnumCerts form)
        {
            var grid = (DataGridView)form.Controls["gvCertificates"];
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["colSerial"].Value).ToArray();
        }

        [Fact]
        public void The_shipped_filters_pick_the_signing_certificates_of_the_store()
        {
            ConfigReader.CertFilters = new CertificateFilters(File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "certificatefilter.xml")));
            // The shipped file must define exactly these two filter IDs, in this order.
            Assert.Equal(new[] { "signing", "SK MQC Zaručená konverzia" }, ConfigReader.CertFilters.Keys);

            using (var form = new frmEnumCerts("SK MQC Zaručená konverzia"))
            {
                form.Show();
                Assert.Contains(Signer.SerialNumber, Listed(form));
                Assert.DoesNotContain(Encryption.SerialNumber, Listed(form));

                var grid = (DataGridView)form.Controls["gvCertificates"];
                // Selects Signer's row before OK, so the form reports that certificate's raw bytes
                // and its subject.
                grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["colSerial"].Value == Signer.SerialNumber).Selected = true;
                ((Button)form.Controls["btnOK"]).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(Signer.RawData, form.SelectedCertificate);
                // Subject holds only the CN value, "Ján Novák" out of "CN=Ján Novák, O=Úrad,
                // C=SK".
                Assert.Equal("Ján Novák", form.Subject);
            }

            // "-" shows the store without a filter, even where a filter is the default.
            using (var form = new frmEnumCerts("-"))
                Assert.Contains(Encryption.SerialNumber, Listed(form));
        }

        [Fact]
        public void Rules_are_alternatives_and_the_checks_of_one_rule_must_all_hold()
        {
            const string ns = "http://www.lorbenia.sk/ep/products/dsigner/configuration/certificatefilter/v2.0";
            ConfigReader.CertFilters = new CertificateFilters($@"<f:CertificateFilters xmlns:f=""{ns}"">
              <f:CertificateFilter ID=""a""><f:Name xml:lang=""SK"">A</f:Name><f:Rules>
                <f:Rule><f:ExtendedKeyUsageOID>clientAuth</f:ExtendedKeyUsageOID><f:SubjectAttrValue>C=CZ</f:SubjectAttrValue></f:Rule>
                <f:Rule><f:KeyUsage>keyEncipherment</f:KeyUsage><f:IssuerAttrValue>CN=Test CA$</f:IssuerAttrValue><f:SubjectAttrValue>C=CZ</f:SubjectAttrValue></f:Rule>
              </f:Rules></f:CertificateFilter>
              <f:CertificateFilter ID=""b""><f:Name xml:lang=""SK"">B</f:Name><f:Default>true</f:Default><f:Rules>
                <f:Rule><f:ExtendedKeyUsageOID>clientAuth</f:ExtendedKeyUsageOID><f:SubjectAttrValue>2.5.4.6=SK</f:SubjectAttrValue></f:Rule>
              </f:Rules></f:CertificateFilter></f:CertificateFilters>");

            // Intersect keeps only the two test certificates, since the store may hold others.
            using (var form = new frmEnumCerts("a"))
                Assert.Equal(new[] { Encryption.SerialNumber }, Listed(form).Intersect(new[] { Signer.SerialNumber, Encryption.SerialNumber }));
            // An unknown id falls back to the filter marked as default.
            using (var form = new frmEnumCerts("neznamy"))
                Assert.Equal(new[] { Signer.SerialNumber }, Listed(form).Intersect(new[] { Signer.SerialNumber, Encryption.SerialNumber }));
        }

        [Fact]
        public void A_broken_filter_file_gives_no_filters()
        {
            // The argument is a path string, not XML text, so the input cannot be parsed as
            // filters.
            Assert.Empty(new CertificateFilters(Path.Combine(Settings.PathToExeFolder, "certificatefilter.xml")));
            // This filter has empty Rules and lacks the ID attribute and Name that the filters
            // above carry.
            Assert.Empty(new CertificateFilters("<f:CertificateFilters xmlns:f=\"http://www.lorbenia.sk/ep/products/dsigner/configuration/certificatefilter/v2.0\"><f:CertificateFilter><f:Rules/></f:CertificateFilter></f:CertificateFilters>"));
        }
    }
}

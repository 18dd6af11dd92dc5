/*
 * Drives the shared wizard base, the Timestamp client, PdfFop and the late-bound DSig signer
 * against the HTTP routes of ServicesFixture. The constructor redirects the IAM and EZZK client
 * endpoints, copies a fresh Konfiguracia.xml into the per-test data folder that TestEnv set up,
 * and points every timestamp authority and the PDF printer at fixture URLs. Each test therefore
 * gets its own settings while sharing one set of services. User writes a default user into
 * Settings.Pouzivatel, and Dialogs captures and closes any modal form. The facts then check the
 * evidence numbers kept in Settings.Konfiguracia.Ezzk, the records under ezzk-records, and the
 * signature and timestamp inside the signed XML.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.ServiceModel.Configuration;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using D.Convert.Common;
using D.Convert.Data;
using DConvert.Tests.Verification;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Tsp;
using Xunit;

namespace DConvert.Tests.Services
{
    /// <summary>
    /// What both wizards share (WizardControl, Timestamp, PdfFop, the DSig lookup), against the stand-in services
    /// started as their own program.
    /// </summary>
    [Collection("services")]
    public class ConversionServicesTests : TestEnv
    {
        /// <summary>
        /// XML Encryption URI for SHA-256. User stores it as the user's digest algorithm, which
        /// SignWithTimestamp hands to Sign, and the second authority added in the timestamp test
        /// uses it too.
        /// </summary>
        private const string Sha256 = "http://www.w3.org/2001/04/xmlenc#sha256";
        private const string RecordNamespace = "urn:dconvert:test:zaznam";
        /// <summary>
        /// The record below matches this schema: one Zaznam element holding one Text string,
        /// qualified in RecordNamespace. CreateObject receives the record, this schema and the
        /// stylesheet together.
        /// </summary>
        private const string Xsd = "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='urn:dconvert:test:zaznam' elementFormDefault='qualified'>"
            + "<xs:element name='Zaznam'><xs:complexType><xs:sequence><xs:element name='Text' type='xs:string'/></xs:sequence></xs:complexType></xs:element></xs:schema>";
        private const string Xslt = "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'><xsl:output method='text'/>"
            + "<xsl:template match='/'><xsl:value-of select='.'/></xsl:template></xsl:stylesheet>";
        /// <summary>
        /// The Text value is what the signature test finds again after signing and what the PDF
        /// test searches for on the printed page.
        /// </summary>
        private const string Record = "<Zaznam xmlns='urn:dconvert:test:zaznam'><Text>Záznam o zaručenej konverzii</Text></Zaznam>";

        private readonly ServicesFixture _services;
        /// <summary>
        /// Texts of every dialog shown while a Dialogs scope is open; tests that expect a silent
        /// run assert that it stays empty.
        /// </summary>
        private readonly List<string> _dialogs = new List<string>();

        public ConversionServicesTests(ServicesFixture services)
        {
            _services = services;
            // This runs in the constructor, before any wizard can create an IAM or EZZK client
            // from the client section.
            PointClientsAt(services);
            // Each test starts from the shipped file, so the edits below never build on another
            // test's changes.
            Shipped("Konfiguracia.xml");
            var konfiguracia = Settings.Konfiguracia;
            // Every authority gets the same fixture route, so whichever TsaId a user picks reaches
            // the test service.
            foreach (var tsa in konfiguracia.TimestampAuthority)
                tsa.TimestampUrl = services.Url("tsa");
            konfiguracia.Nastavenia[0].PdfFopPrinterUri = services.Url("pdf");
            // The edited data set is assigned back to Settings, the same pattern that User and the
            // tests follow after every change.
            Settings.Konfiguracia = konfiguracia;
        }

        /// <summary>A wizard page, as both wizards derive from WizardControl.</summary>
        private sealed class Wizard : WizardControl
        {
            /// <summary>
            /// Gives tests a public way to call the base class's SaveConversionRecordToEzzk, which
            /// takes the signed record as Base64, without driving the wizard's pages.
            /// </summary>
            public void Save(string dataInB64) => SaveConversionRecordToEzzk(dataInB64);
        }

        /// <summary>
        /// The program's IAM and EZZK clients take their endpoints from the configuration file (the tests' App.config),
        /// which Mono reads once per process: the section it has read is pointed at the port of this run's services.
        /// </summary>
        private static void PointClientsAt(ServicesFixture services)
        {
            // Each endpoint's Name selects its route on the fixture, and the endpoint's address
            // becomes that route's URL.
            foreach (ChannelEndpointElement endpoint in ((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints)
                endpoint.Address = new Uri(services.Url(endpoint.Name));
        }

        /// <summary>
        /// Adds one user row and makes it the default. The optional arguments let a test give a
        /// wrong IAM or TSA password or pick another authority. Without a certificate the signing
        /// columns are null; only the first test passes one.
        /// </summary>
        private static Pouzivatel.UserRow User(X509Certificate2 signing = null, string iamPassword = ServicesFixture.IamPassword, string tsaPassword = ServicesFixture.TsaPassword, int tsaId = 5)
        {
            var pouzivatel = Settings.Pouzivatel;
            // Positional columns of the user table. The ones that matter here are the certificate
            // subject, issuer and serial, the policy and digest URIs, tsaId, the TSA login and
            // password, and the IAM login and password.
            var user = pouzivatel.User.AddUserRow("Ján", "Novák", "notár", "Notársky úrad", "00123456", null,
                signing?.Subject, signing?.Subject, signing?.GetCertIssuer(), signing?.SerialNumber, 1, "urn:dconvert:test:politika", Sha256,
                null, null, null, null, 1, tsaId, 2, ServicesFixture.TsaLogin, tsaPassword, 0, null, null, null, null, null, null, 1,
                "dconvert", ServicesFixture.IamLogin, iamPassword);
            Settings.Pouzivatel = pouzivatel;
            Settings.DefaultUser = user.Id;
            // The row is looked up again by Id after the assignment, so later edits, as in the
            // timestamp test, go to the row found in Settings.Pouzivatel.
            return Settings.Pouzivatel.User.FindById(user.Id);
        }

        /// <summary>Records the text of each dialog that a call shows, and closes it.</summary>
        private Modal Dialogs()
        {
            // One step serves all three Modal slots. It prefers the text of a control named
            // lblMessage anywhere in the form, falls back to the form's title, then closes the
            // form.
            Action<Form> step = form =>
            {
                _dialogs.Add(form.Controls.Find("lblMessage", true).FirstOrDefault()?.Text ?? form.Text);
                form.Close();
            };
            return new Modal(step, step, step);
        }

        /// <summary>
        /// Last path segment of the evidence URI. For .../conversion-record/abc it gives abc, the
        /// file name the saved record is looked up under.
        /// </summary>
        private static string EvidenceNumberOf(string uri) => uri.Substring(uri.LastIndexOf('/') + 1);

        [Fact]
        public void A_conversion_gets_a_number_signs_timestamps_and_sends_its_record_and_the_next_one_gets_a_new_number()
        {
            // The certificate is installed with its key before the user row copies its subject,
            // issuer and serial.
            var signing = TestCerts.Install("CN=Ján Novák, O=Notársky úrad, C=SK");
            var user = User(signing);
            string first, second, signed;
            using (Dialogs())
            {
                using (var wizard = new Wizard())
                {
                    wizard.SetUser(user);
                    // The assertions show that SetUser obtains the number: it is kept in Ezzk as
                    // PosledneEC and not yet marked SpotrebovaneEC.
                    first = wizard.ConversionEvidenceNumber;
                    Assert.StartsWith("https://data.gov.sk/id/egov/conversion-record/", first);
                    Assert.Equal(first, Settings.Konfiguracia.Ezzk.Single().PosledneEC);
                    Assert.False(Settings.Konfiguracia.Ezzk.Single().SpotrebovaneEC);

                    signed = SignWithTimestamp(user, Record);
                    // Saving the signed record sets SpotrebovaneEC, so a following wizard has to
                    // ask for a new number.
                    wizard.Save(signed.ToB64());
                    Assert.True(Settings.Konfiguracia.Ezzk.Single().SpotrebovaneEC);
                }
                // A second wizard for the same user must not reuse the consumed number; the
                // assertions below expect a different one, stored as PosledneEC.
                using (var next = new Wizard())
                {
                    next.SetUser(user);
                    second = next.ConversionEvidenceNumber;
                }
            }

            Assert.Empty(_dialogs);
            Assert.NotEqual(first, second);
            Assert.Equal(second, Settings.Konfiguracia.Ezzk.Single().PosledneEC);
            // The record sent is stored byte for byte under ezzk-records in the program folder,
            // named after the last segment of the first number.
            Assert.Equal(signed, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ezzk-records", EvidenceNumberOf(first) + ".xml")));

            // The record is signed by the user's certificate, and its signature carries a timestamp of the authority's policy.
            var document = new XmlDocument { PreserveWhitespace = true };
            // Whitespace is kept on load because the signed digest covers the exact text.
            document.LoadXml(signed);
            var signature = new SignedXml(document);
            signature.LoadXml((XmlElement)document.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
            // With verifySignatureOnly true, CheckSignature tests the value against the given
            // certificate's key without building its chain.
            Assert.True(signature.CheckSignature(signing, true));
            // KeyInfo must carry exactly one certificate, and it must be the user's.
            Assert.Equal(signing.Thumbprint, signature.KeyInfo.OfType<KeyInfoX509Data>().Single().Certificates.Cast<X509Certificate2>().Single().Thumbprint);
            Assert.Contains("Záznam o zaručenej konverzii", document.GetElementsByTagName("Text", RecordNamespace)[0].InnerText);
            // The XAdES EncapsulatedTimeStamp holds a Base64 CMS SignedData, which BouncyCastle
            // reads as the token; its policy must equal the TsaPolicyId the configuration gives
            // the authority.
            var token = new TimeStampToken(new CmsSignedData(Convert.FromBase64String(document.GetElementsByTagName("EncapsulatedTimeStamp", "http://uri.etsi.org/01903/v1.3.2#")[0].InnerText)));
            Assert.Equal("1.2.3.4.1", token.TimeStampInfo.Policy);
        }

        /// <summary>The late-bound calls of the wizards' XAdES-ZEP signing (E2L Wizard.Authorization, L2E Wizard).</summary>
        private static string SignWithTimestamp(Pouzivatel.UserRow user, string xml)
        {
            Type pluginType = Tools.GetTypeFromProgID("DSig.XmlPlugin"), signatureType = Tools.GetTypeFromProgID("DSig.XadesSig");
            object plugin = Activator.CreateInstance(pluginType), signature = Activator.CreateInstance(signatureType);
            // Call invokes a signer method by name. Succeeds requires a return of 0, otherwise it
            // fails the test with the signer's ErrorMessage property.
            object Call(string member, params object[] args) => signatureType.InvokeMember(member, BindingFlags.InvokeMethod, null, signature, args);
            void Succeeds(string member, params object[] args) =>
                Assert.True((int)Call(member, args) == 0, member + ": " + signatureType.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, signature, null));

            // The signer's configuration is a zip of certificatefilter.xml and tsapolicies.xml,
            // sent as Base64. Disposing the archive writes its central directory, and ToArray
            // still works on the MemoryStream after the archive has closed it.
            var configuration = new MemoryStream();
            using (var zip = new ZipArchive(configuration, ZipArchiveMode.Create))
                foreach (var name in new[] { "certificatefilter.xml", "tsapolicies.xml" })
                    zip.CreateEntryFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), name);
            Succeeds("LoadConfiguration", Convert.ToBase64String(configuration.ToArray()));
            // CreateObject packages the record with its schema, namespace, stylesheet and their
            // URIs into the data object that the signature covers.
            var data = pluginType.InvokeMember("CreateObject", BindingFlags.InvokeMethod, null, plugin,
                new object[] { "Object1", "Záznam o konverzii", xml, Xsd, RecordNamespace, "urn:dconvert:test:zaznam.xsd", Xslt, "urn:dconvert:test:zaznam.xslt" });
            Succeeds("AddObject", data);
            // Signs with the digest and policy columns that User put into the row.
            Succeeds("Sign", "Signature1", user.DigestAlgUri, user.SignaturePolicyId);

            // Timestamp settings come from the authority whose Id equals the user's TsaId; First
            // throws if no authority matches.
            var tsa = Settings.Konfiguracia.TimestampAuthority.First(t => t.Id == user.TsaId);
            var timestamp = new Timestamp();
            // The signer builds the request; Timestamp sends it using the user's TSA settings, and
            // an empty ErrorMessage is asserted as success.
            var response = timestamp.GetTimestampResponse((byte[])Call("GetSignatureTimeStampRequest", tsa.TsaPolicyId, tsa.DigestAlgUri), user);
            Assert.Equal("", timestamp.ErrorMessage);
            // The response goes back to the signer, which builds the timestamped signature; the
            // second argument is null.
            Succeeds("CreateXAdESZepT", response, null);
            return (string)signatureType.InvokeMember("SignedXmlWithEnvelopeAndTimeStamp", BindingFlags.GetProperty, null, signature, null);
        }

        [Fact]
        public void Wrong_iam_credentials_show_the_invalid_login_message_and_give_no_number()
        {
            // Only the IAM password is wrong, so login fails and Ezzk stays empty.
            var user = User(iamPassword: "nesprávne");
            using (Dialogs())
            using (var wizard = new Wizard())
            {
                wizard.SetUser(user);
                Assert.Null(wizard.ConversionEvidenceNumber);
            }

            // The exact list has one entry: the invalid-login message is the only dialog shown.
            Assert.Equal(new[] { "Neplatné meno a heslo v konfigurácii prístupu do centrálnej evidencie záznamov" }, _dialogs);
            Assert.Empty(Settings.Konfiguracia.Ezzk);
        }

        [Fact]
        public void A_number_still_outstanding_in_the_register_is_consumed_and_a_new_one_issued()
        {
            var user = User();
            string first, second;
            using (Dialogs())
            {
                using (var wizard = new Wizard())
                {
                    wizard.SetUser(user);
                    first = wizard.ConversionEvidenceNumber;
                }
                // The program has lost the number it kept (a new installation); the register still holds it as
                // outstanding and answers 113.
                var konfiguracia = Settings.Konfiguracia;
                // Clearing Ezzk and assigning it back makes Settings forget the stored number
                // while the register still holds it.
                konfiguracia.Ezzk.Clear();
                Settings.Konfiguracia = konfiguracia;
                using (var wizard = new Wizard())
                {
                    wizard.SetUser(user);
                    // The wizard must get past that answer silently: the assertions need no
                    // dialog, a second, different number, and that number as the new PosledneEC.
                    second = wizard.ConversionEvidenceNumber;
                }
            }

            Assert.Empty(_dialogs);
            Assert.NotNull(first);
            Assert.NotNull(second);
            Assert.NotEqual(first, second);
            Assert.Equal(second, Settings.Konfiguracia.Ezzk.Single().PosledneEC);
        }

        [Fact]
        public void The_timestamp_authority_stamps_the_query_with_a_client_certificate_and_refuses_a_wrong_login()
        {
            // A client-authentication certificate. One user finds it in the store by issuer and
            // serial, the other by the path of a .cer file.
            var client = TestCerts.Install("CN=Klient TSA, C=SK", KeyUsage.DigitalSignature, KeyPurposeID.id_kp_clientAuth);
            var certificateFile = Path.Combine(Root, "klient-tsa.cer");
            File.WriteAllBytes(certificateFile, client.RawData);
            var konfiguracia = Settings.Konfiguracia;
            // Authority 2 points at the same route, with policy 1.2.3.4.1 and SHA-256; both
            // client-certificate users select it through tsaId 2.
            konfiguracia.TimestampAuthority.Rows.Add(2, "S certifikátom", _services.Url("tsa"), "1.2.3.4.1", Sha256, 1);
            Settings.Konfiguracia = konfiguracia;
            var query = new TimeStampRequestGenerator();
            // Asking for the certificate makes the authority include its own in the token, which
            // Validate then checks.
            query.SetCertReq(true);
            // The request carries the SHA-256 of the record and nonce 42; Validate later checks
            // that the reply echoes both.
            var request = query.Generate(TspAlgorithms.Sha256, SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(Record)), BigInteger.ValueOf(42));

            var fromStore = User(tsaId: 2);
            fromStore.TsSslCertIssuer = client.GetCertIssuer();
            fromStore.TsSslCertSerial = client.SerialNumber;
            var fromFile = User(tsaId: 2);
            // The file user sets TsSslCertLocation to 4 and a path in TsSslCert, while the store
            // user gives only issuer and serial.
            fromFile.TsSslCertLocation = 4;
            fromFile.TsSslCert = certificateFile;
            foreach (var user in new[] { fromStore, fromFile })
            {
                var timestamp = new Timestamp();
                var reply = timestamp.GetTimestampResponse(request.GetEncoded(), user);
                // A null reply means failure; ErrorMessage becomes the assertion message.
                Assert.True(reply != null, timestamp.ErrorMessage);
                var response = new TimeStampResponse(reply);
                response.Validate(request);
                Assert.Equal("1.2.3.4.1", response.TimeStampToken.TimeStampInfo.Policy);
            }

            var refused = new Timestamp();
            // This user keeps the default tsaId 5 but has a wrong TSA password; the refusal gives
            // a null reply and an ErrorMessage that contains 401.
            Assert.Null(refused.GetTimestampResponse(request.GetEncoded(), User(tsaPassword: "nesprávne")));
            Assert.Contains("401", refused.ErrorMessage);
        }

        [Fact]
        public void Prints_an_xml_file_to_a_pdf()
        {
            // PrintPdf gets the raw record, a null second argument, and the printer URI that the
            // constructor pointed at the fixture.
            var result = new PdfFop().PrintPdf(Record, null, Settings.Konfiguracia.Nastavenia[0].PdfFopPrinterUri);

            Assert.Equal(0, result.Code);
            // ISO-8859-1 maps each byte to one character, so the binary PDF can be searched as
            // text.
            var pdf = Encoding.GetEncoding("ISO-8859-1").GetString(result.PdfData);
            Assert.StartsWith("%PDF-1.4", pdf);
            Assert.EndsWith("%%EOF\n", pdf);
            // PDF string syntax writes á as the octal escape \341 (225, its Latin-1 code), and Tj
            // draws the line; the second accented letter is expected without its diacritic.
            Assert.Contains(@"(  <Text>Z\341znam o zarucenej konverzii</Text>) Tj", pdf);
        }
    }
}

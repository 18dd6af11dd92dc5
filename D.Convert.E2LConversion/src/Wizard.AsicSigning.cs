/*
 * Signs the conversion record XML through two late-bound signing components created from ProgIDs,
 * and returns an ASiC envelope holding a timestamped signature. The plugin object wraps the XML
 * with its XSD and XSLT into a data object, which is then added to the signature object. The
 * signature object loads a zipped configuration and signs, then builds a timestamp request that
 * the Timestamp class sends. The response goes back to the signature object to produce the final
 * envelope. Every call on the components goes through InvokeMember, so member names and argument
 * order must match them exactly, and both instances are released in the finally block.
 */
namespace D.Convert.E2LConversion
{
    // Imports...
    using D.Convert.Common;
    using D.Convert.Data.KonfiguraciaV31;
    using ICAVerifyWithZEPClientNET;
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Wizard for conversion of the document to a printed form.
    /// </summary>
    public sealed partial class Wizard : WizardControl
    {
        /// <summary>
        /// Signs an XML file with ASiC-S signature.
        /// </summary>
        /// <param name="xmlForSign">Contents of XML file for sign.</param>
        /// <param name="signedXml">Signed XML in ASiC-S format.</param>
        /// <param name="signerIdentification">Serial number of signing certificate.</param>
        /// <param name="signingCert">Signing certificate.</param>
        /// <param name="errorMsg">When false, gets a error message.</param>
        /// <returns>True if OK, false otherwise.</returns>
        private bool SignXmlWithAsic(string xmlForSign, out string signedXml, out string signerIdentification, out string signingCert, out string errorMsg)
        {
            // Out values are cleared first so the early returns leave them null; after a
            // successful Sign, signerIdentification and signingCert stay set even if the timestamp
            // step later fails and false is returned.
            errorMsg = null;
            signedXml = null;
            signerIdentification = null;
            signingCert = null;

            ShowStatus("Podpisovanie dokumentu...", true, false);

            Type typeXmlPlugin;
            try
            {
                // Any exception from the lookup becomes errorMsg, prefixed with the ProgID, and
                // the method returns before any component instance exists that would need
                // releasing.
                typeXmlPlugin = Tools.GetTypeFromProgID("DSig.XmlBpPlugin");
            }
            catch (Exception e)
            {
                errorMsg = "DSig.XmlBpPlugin: " + e.Message;
                return false;
            }

            Type typeXadesSig;
            try
            {
                typeXadesSig = Tools.GetTypeFromProgID("DSig.XadesBpSig");
            }
            catch (Exception e)
            {
                errorMsg = "DSig.XadesBpSig: " + e.Message;
                return false;
            }

            object dXmlPlugin;
            try
            {
                // Instances are created one at a time so that errorMsg names the component that
                // failed; from here on dXmlPlugin has to be released on each exit path.
                dXmlPlugin = Activator.CreateInstance(typeXmlPlugin);
            }
            catch (Exception e)
            {
                errorMsg = "CreateInstance(typeXmlPlugin): " + e.Message;
                return false;
            }

            object dXadesSignature;
            try
            {
                dXadesSignature = Activator.CreateInstance(typeXadesSig);
            }
            catch (Exception e)
            {
                errorMsg = "CreateInstance(typeXadesSig): " + e.Message;
                // The finally below is not reached from here, so the object made above is released here.
                if (Marshal.IsComObject(dXmlPlugin))
                    Marshal.FinalReleaseComObject(dXmlPlugin);
                return false;
            }

            try
            {
                // Both configuration files are read from the executable's folder; if either is
                // missing, the throw below reaches the catch, which shows the error and returns
                // false.
                string certificatefilterPath = Path.Combine(Settings.PathToExeFolder, "certificatefilter.xml");
                string tsapoliciesPath = Path.Combine(Settings.PathToExeFolder, "tsapolicies.xml");
                // Konfigurácia.
                if (File.Exists(certificatefilterPath) && File.Exists(tsapoliciesPath))
                {
                    // Vytvorenie zip súboru.
                    byte[] content;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // The archive is built only in memory, and the inner using ends before
                        // ms.ToArray() so the zip is finished before its bytes are taken.
                        using (ZipStorer zip = ZipStorer.Create(ms, string.Empty))
                        {
                            // Načítanie súboru certificatefilter.xml.
                            string s = File.ReadAllText(certificatefilterPath, System.Text.Encoding.UTF8);
                            // The text is re-encoded to UTF-8 bytes, so the entry holds UTF-8
                            // without a byte order mark, whatever encoding mark the file had.
                            using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(s)))
                            {
                                // ConversionDateTime is used as the entry's modification time, the
                                // same value that later names the data object and the signature.
                                zip.AddStream(ZipStorer.Compression.Deflate, "certificatefilter.xml", memoryStream, ConversionDateTime, null);
                            }

                            // Načítanie súboru tsapolicies.xml.
                            s = File.ReadAllText(tsapoliciesPath, System.Text.Encoding.UTF8);
                            using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(s)))
                            {
                                zip.AddStream(ZipStorer.Compression.Deflate, "tsapolicies.xml", memoryStream, ConversionDateTime, null);
                            }
                        }

                        content = ms.ToArray();
                    }

                    // Base64 data.
                    string zipBase64 = System.Convert.ToBase64String(content);
                    // The component takes the whole zip as one Base64 string and returns 0 on
                    // success; any other code is turned into an exception carrying the component's
                    // ErrorMessage.
                    int si = (int)typeXadesSig.InvokeMember("LoadConfiguration", BindingFlags.InvokeMethod, null, dXadesSignature, new object[] { zipBase64 });
                    if (si != 0)
                    {
                        throw new Exception(typeXadesSig.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, dXadesSignature, null).ToString());
                    }
                }
                else
                {
                    throw new Exception("Nepodarilo sa načítať konfiguračné súbory '" + certificatefilterPath + "' a '" + tsapoliciesPath + "'.");
                }

                // The second row of ZaznamOKonverzii (index 1) supplies the description, the XSD
                // and XSLT file names and their URIs; with fewer than two rows the indexer throws
                // into the catch.
                Konfiguracia.ZaznamOKonverziiRow konverzneData;

                // Podpis zostupom
                konverzneData = Settings.Konfiguracia.ZaznamOKonverzii[1];
                // CreateObject takes its arguments by position, and two of them are constants read
                // as fields from the plugin instance itself. The "yyyyMMddHHmmssfff" format always
                // gives 17 digits, so the object name is "Object" followed by 17 digits and
                // ".xml".
                object dXmlObj = typeXmlPlugin.InvokeMember("CreateObject", BindingFlags.InvokeMethod, null, dXmlPlugin,
                    new object[] {
                        "Object" + ConversionDateTime.ToString("yyyyMMddHHmmssfff") + ".xml",
                        konverzneData.XmlObjectDescription,
                        "http://data.gov.sk/doc/eform/50349287.ConversionRecordOfElectronicDocumentToPaper.sk/1.0",
                        xmlForSign,
                        "http://data.gov.sk/doc/eform/50349287.ConversionRecordOfElectronicDocumentToPaper.sk/1.0",
                        "1.0",
                        File.ReadAllText(Path.Combine(Settings.PathToExeFolder, konverzneData.XsdData)),
                        konverzneData.XsdUri,
                        File.ReadAllText(Path.Combine(Settings.PathToExeFolder, konverzneData.XsltData)),
                        konverzneData.XsltUri,
                        typeXmlPlugin.InvokeMember("MEDIA_DESTINATION_TYPE_DESC_TXT", BindingFlags.GetField, null, dXmlPlugin, null),
                        "sk",
                        null,
                        true,
                        typeXmlPlugin.InvokeMember("XDC_NAMESPACE_URI_V1_1", BindingFlags.GetField, null, dXmlPlugin, null)
                    });

                // A null result means failure. Returning here inside the try still runs the
                // finally, so the components are released, and because errorMsg is still null the
                // += yields only the new text.
                if (dXmlObj == null)
                {
                    errorMsg += "CreateObject: " + typeXmlPlugin.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, dXmlPlugin, null);
                    return false;
                }

                // Add the XML data object to the Signature object
                if ((int)typeXadesSig.InvokeMember("AddObject", BindingFlags.InvokeMethod, null, dXadesSignature, new object[] { dXmlObj }) != 0)
                {
                    errorMsg += "AddObject: " + typeXadesSig.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, dXadesSignature, null);
                    return false;
                }

                // The window size is set before Sign.
                typeXadesSig.InvokeMember("SetWindowSize", BindingFlags.InvokeMethod, null, dXadesSignature, new object[] { 1024, 768 });

                // Sign the document
                object[] args = new object[] { "Signature" + ConversionDateTime.ToString("yyyyMMddHHmmssfff"), SelectedUser.DigestAlgUri, SelectedUser.SignaturePolicyId };
                // Sign takes the signature id, built from the same 17-digit stamp as the object
                // name, plus the selected user's digest algorithm URI and signature policy id; 0
                // means the document was signed.
                int result = (int)typeXadesSig.InvokeMember("Sign", BindingFlags.InvokeMethod, null, dXadesSignature, args);
                if (result == 0)
                {
                    signedXml = typeXadesSig.InvokeMember("SignatureWithASiCEnvelopeBase64", BindingFlags.GetProperty, null, dXadesSignature, null).ToString();
                    signerIdentification = typeXadesSig.InvokeMember("SignerIdentification", BindingFlags.GetProperty, null, dXadesSignature, null).ToString();
                    signingCert = typeXadesSig.InvokeMember("SigningCertificate", BindingFlags.GetProperty, null, dXadesSignature, null).ToString();
                }
                else
                {
                    string s = typeXadesSig.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, dXadesSignature, null).ToString();
                    // An empty or blank ErrorMessage after a non-zero result is reported as
                    // cancelled by the user; otherwise the component's text is passed on with a
                    // "Sign: " prefix.
                    errorMsg = string.IsNullOrWhiteSpace(s) ? "Sign: Zrušené používateľom" : "Sign: " + s;
                    return false;
                }

                string tsapoliciesPathForTimeStamp = Path.Combine(Settings.PathToExeFolder, "tsapolicies.xml");
                // Before timestamping, the configuration is loaded again from tsapolicies.xml
                // alone; if the file no longer exists, this block is skipped and no second
                // LoadConfiguration call is made.
                if (File.Exists(tsapoliciesPathForTimeStamp))
                {
                    // Vytvorenie zip súboru.
                    byte[] content;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (ZipStorer zip = ZipStorer.Create(ms, string.Empty))
                        {
                            // Načítanie súboru tsapolicies.xml.
                            string s = File.ReadAllText(tsapoliciesPathForTimeStamp, System.Text.Encoding.UTF8);
                            using (MemoryStream memoryStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(s)))
                            {
                                zip.AddStream(ZipStorer.Compression.Deflate, "tsapolicies.xml", memoryStream, ConversionDateTime, null);
                            }
                        }

                        content = ms.ToArray();
                    }

                    // Base64 data.
                    string zipBase64 = System.Convert.ToBase64String(content);
                    int si = (int)typeXadesSig.InvokeMember("LoadConfiguration", BindingFlags.InvokeMethod, null, dXadesSignature, new object[] { zipBase64 });
                    if (si != 0)
                    {
                        throw new Exception(typeXadesSig.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, dXadesSignature, null).ToString());
                    }
                }

                // Používateľ si k podpisu pripája časovú pečiatku.
                Konfiguracia.TimestampAuthorityRow tsa = Settings.Konfiguracia.TimestampAuthority.First(t => t.Id == SelectedUser.TsaId);
                // The request is built from the matching authority's policy id and digest
                // algorithm. First throws when no authority has the user's TsaId, and that
                // exception, like the throws below, ends in the catch.
                byte[] request = (byte[])typeXadesSig.InvokeMember("GetSignatureTimeStampRequest", BindingFlags.InvokeMethod, null, dXadesSignature, new object[] { tsa.TsaPolicyId, tsa.DigestAlgUri });
                if (request == null)
                {
                    errorMsg = typeXadesSig.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, dXadesSignature, null).ToString();
                    // errorMsg is set before throwing, so the caller receives the component's text
                    // as well as the dialog showing it.
                    throw new Exception("Pripojenie časovej pečiatky k podpisu nebolo úspešné.", new Exception(errorMsg));
                }

                Timestamp timeStamp = new Timestamp();
                // A null response is treated as failure, and the Timestamp instance's ErrorMessage
                // becomes both errorMsg and the inner exception.
                byte[] response = timeStamp.GetTimestampResponse(request, SelectedUser);
                if (response == null)
                {
                    errorMsg = timeStamp.ErrorMessage;
                    throw new Exception("Pripojenie časovej pečiatky k podpisu nebolo úspešné.", new Exception(timeStamp.ErrorMessage));
                }

                // Vytvorenie nového podpisu.
                int siTs = (int)typeXadesSig.InvokeMember("CreateXAdESZepBpT", BindingFlags.InvokeMethod, null, dXadesSignature, new object[] { response, null });
                // The response goes back to the same signature object that produced the request,
                // and a non-zero code is turned into an exception with the component's
                // ErrorMessage.
                if (siTs != 0)
                {
                    errorMsg = typeXadesSig.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, dXadesSignature, null).ToString();
                    throw new Exception("Pripojenie časovej pečiatky k podpisu nebolo úspešné.", new Exception(errorMsg));
                }

                string sb64ts = typeXadesSig.InvokeMember("SignatureAndTimeStampWithASiCEnvelopeBase64", BindingFlags.GetProperty, null, dXadesSignature, null).ToString();
                if (string.IsNullOrEmpty(sb64ts))
                {
                    throw new Exception("Nepodarilo sa získať podpísaný dokument s časovou pečiatkou.", new Exception("Property SignatureAndTimeStampWithASiCEnvelope is null."));
                }
                // The timestamped envelope replaces the one read right after Sign, so on success
                // the caller gets the signature together with its timestamp.
                signedXml = sb64ts;
                return true;
            }
            catch (Exception ex)
            {
                // Each exception from the try ends here: the dialog shows it and false is
                // returned. errorMsg keeps only what was set before the throw, so it stays null
                // when a configuration load fails.
                ErrorForm.Show("Pri podpisovaní nastala chyba", ex);
                return false;
            }
            finally
            {
                // Runs on every exit from the try, including the early returns after CreateObject,
                // AddObject and Sign failures, and fully releases both component instances.
                if (Marshal.IsComObject(dXmlPlugin))
                {
                    Marshal.FinalReleaseComObject(dXmlPlugin);
                }

                if (Marshal.IsComObject(dXadesSignature))
                {
                    Marshal.FinalReleaseComObject(dXadesSignature);
                }

                if (Marshal.IsComObject(typeXmlPlugin))
                {
                    Marshal.FinalReleaseComObject(typeXmlPlugin);
                }

                if (Marshal.IsComObject(typeXadesSig))
                {
                    Marshal.FinalReleaseComObject(typeXadesSig);
                }

                // A forced collection followed by waiting for pending finalizers lets any
                // remaining COM wrappers be finalized before the status is hidden and the method
                // returns.
                GC.Collect();
                GC.WaitForPendingFinalizers();

                HideStatus(true);
            }
        }
    }
}

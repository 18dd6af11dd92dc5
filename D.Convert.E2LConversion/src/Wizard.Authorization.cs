/*
 * Builds the readable texts that describe a document's electronic signature and the outcome of its
 * verification, and signs an XML document through two COM components reached by late binding. The
 * signing path works in order. It resolves both components by ProgID and loads a zipped
 * configuration into the signer. It then wraps the XML with its XSD and XSLT into a signable
 * object and signs it. Last, it gets a time-stamp request, fetches the response and embeds it.
 * Settings, SelectedUser, ConversionDateTime and VerificationResultTuple are shared wizard state
 * read here, and ConversionDateTime supplies both element ids and the zip entry times.
 */
using D.Convert.Common;
using System;
using System.IO;
using System.Linq;
using System.Text;
using ICAVerifyWithZEPClientNET;
using System.Windows.Forms;
using D.Convert.Data.KonfiguraciaV31;

namespace D.Convert.E2LConversion
{
    partial class Wizard
    {
        /// <summary>
        /// Maps a signature type code to a bilingual English and Slovak description. Several codes
        /// from different signature families share one text: for example, both "CAdES_T" and
        /// "XadesBPLevelT" give the "Electronic signature with time" text. A code with no case is
        /// returned as it stands. A null code also falls to the default, so the result is then just
        /// ".".
        /// </summary>
        private static string GetAutorizacneUdaje(string typPodpisu)
        {
            string udaje;
            switch (typPodpisu)
            {
                case @"CAdES_BES":
                case @"XadesBPLevelB":
                    udaje = @"EN: Basic Electronic Signature, SK: Základný elektronický podpis";
                    break;
                case @"CAdES_EPES":
                case @"XadesZepEpes":
                    udaje = @"EN: Explicit policy electronic signature, SK: Elektronický podpis s explicitnou referenciou podpisovej politiky";
                    break;
                case @"XadesZepT":
                case @"XadesBPLevelT":
                case @"CAdES_T":
                    udaje = @"EN: Electronic signature with time, SK: Elektronický podpis s časovou pečiatkou";
                    break;
                case @"CAdES_C":
                    udaje = @"EN: Electronic signature with complete validation data references, SK: Elektronický podpis s úplnými referenciami validačných dát";
                    break;
                case @"XadesZepX1":
                case @"CAdES_X1":
                    udaje = @"EN: Extended electronic signature with time-stamp over signature and validation data references, SK: Rozšírený elektronický podpis s časovou pečiatkou podpisu a referencií validačných dát";
                    break;
                case @"CAdES_X2":
                    udaje = @"EN: Extended electronic signature with time-stamp over validation data references, SK: Rozšírený elektronický podpis s časovou pečiatkou referencií validačných dát";
                    break;
                case @"CAdES_XL":
                    udaje = @"EN: Extended long electronic signatures, SK: Rozšírená dlhá forma elektronického podpisu s hodnotami validačných dát";
                    break;
                case @"CAdES_XL1":
                    udaje = @"EN: Extended long electronic signatures with time-stamp over signature and validation data references, SK: Rozšírená dlhá forma elektronického podpisu s časovou pečiatkou podpisu a referencií validačných dát";
                    break;
                case @"CAdES_XL2":
                    udaje = @"EN: Extended long electronic signatures with time-stamp over validation data references, SK: Rozšírená dlhá forma elektronického podpisu s časovou pečiatkou referencií validačných dát";
                    break;
                case @"LT":
                    udaje = @"EN: Electronic signature conformant to LT-level, SK: Elektronický podpis v súlade s LT-úrovňou";
                    break;
                case @"LTA":
                    udaje = @"EN: Electronic signature conformant to LTA-level, SK: Elektronický podpis v súlade s LTA-úrovňou";
                    break;
                case @"XadesZepA":
                case @"CAdES_A":
                case @"XadesBPLevelLTA":
                    udaje = @"EN: Archival electronic signature, SK: Archívny elektronický podpis";
                    break;
                // The literal "Unknown" becomes the Slovak word for unknown instead of passing
                // through unchanged.
                case @"Unknown":
                    udaje = @"neznáme";
                    break;
                default:
                    udaje = typPodpisu;
                    break;
            }
            // The period is added on every path, so "Unknown" yields "neznáme." and an unmapped
            // "Foo" yields "Foo.".
            return udaje + @".";
        }

        /// <summary>
        /// Composes the Slovak verification statement from two parts. The authorization part is
        /// left out when the no-authorization check box is ticked; the time-stamp part is always
        /// present. When tsExists is true, stavTs must be given, while a null issuer or issue time
        /// prints as empty text. For example, tsExists false with chkZiadnaAutorizacia checked
        /// gives only the sentence saying the signature has no time stamp.
        /// </summary>
        private string GetVysledokOverenia(
            bool tsExists,
            Settings.StavAutorizacie? stavAutorizacie,
            DateTime? casAutorizacie,
            DateTime? casOverenia,
            Settings.StavCasovejPeciatky? stavTs = null,
            string vydavatelTs = null,
            DateTime? casVystaveniaTs = null)
        {
            // Checked up front so the later stavTs.Value cannot throw; the exception is raised
            // even when the authorization part would be skipped.
            if (tsExists && !stavTs.HasValue)
            {
                throw new ArgumentNullException(@"stavTs", @"Musí byť zadaný stav časovej pečiatky.");
            }

            string vysledok = string.Empty;
            if (!chkZiadnaAutorizacia.Checked)
            {
                vysledok = @"Elektronický podpis: Overenie platnosti autorizácie dokumentu s výsledkom ";
                // A null stavAutorizacie matches no case and ends in the default branch, so
                // callers must pass a state whenever the authorization part is written.
                switch (stavAutorizacie)
                {
                    case Settings.StavAutorizacie.Platna:
                        vysledok += @"PLATNÁ.";
                        break;
                    case Settings.StavAutorizacie.Neplatna:
                        vysledok += @"NEPLATNÁ.";
                        break;
                    case Settings.StavAutorizacie.NieJeMozneZistit:
                        vysledok += @"NIE JE MOŽNÉ ZISTIŤ.";
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(@"stavAutorizacie", stavAutorizacie, null);
                }

                // VerificationResultTuple may itself be null; the null-conditional access then
                // leaves both reports null, which counts as the person having stated the result.
                VerificationReport report = VerificationResultTuple?.Item1;
                VerificationReportTL reportTl = VerificationResultTuple?.Item2;

                /* vysledok sa nezhoduje s automatickym overenim, resp. overenie nie je k dispozicii */
                bool vysledokUviedlaOsoba = report == null && reportTl == null;
                // The first report disagrees with the chosen state in three cases: Platna when the
                // status is not Valid, Neplatna when the status is not Invalid, or
                // NieJeMozneZistit while the report is definite. Example: Platna against an
                // Invalid report sets the flag; Platna against Valid leaves it false.
                if (!vysledokUviedlaOsoba && report != null)
                {
                    vysledokUviedlaOsoba =
                        (stavAutorizacie == Settings.StavAutorizacie.Platna && report.Status != VerificationReport.VerificationStatus.Valid)
                        || (stavAutorizacie == Settings.StavAutorizacie.Neplatna && report.Status != VerificationReport.VerificationStatus.Invalid)
                        || (stavAutorizacie == Settings.StavAutorizacie.NieJeMozneZistit
                            && (report.Status == VerificationReport.VerificationStatus.Valid || report.Status == VerificationReport.VerificationStatus.Invalid));
                }
                // The second report is consulted only while no disagreement has been found, so
                // agreement here never clears a mismatch found above. TotalPassed and TotalFailed
                // play the roles of Valid and Invalid.
                if (!vysledokUviedlaOsoba && reportTl != null)
                {
                    vysledokUviedlaOsoba =
                        (stavAutorizacie == Settings.StavAutorizacie.Platna && reportTl.Indication != VerificationReportTL.IndicationType.TotalPassed)
                        || (stavAutorizacie == Settings.StavAutorizacie.Neplatna && reportTl.Indication != VerificationReportTL.IndicationType.TotalFailed)
                        || (stavAutorizacie == Settings.StavAutorizacie.NieJeMozneZistit
                            && (reportTl.Indication == VerificationReportTL.IndicationType.TotalPassed || reportTl.Indication == VerificationReportTL.IndicationType.TotalFailed));
                }
                if (vysledokUviedlaOsoba)
                {
                    // Appended when there was no automatic report or one disagreed, marking the
                    // outcome as entered by the person doing the conversion.
                    vysledok += @" Výsledok autorizácie uviedla osoba vykonávajúca konverziu.";
                }

                // Nullable dates are formatted with the current culture's default DateTime text; a
                // null date leaves an empty gap in the sentence.
                vysledok += string.Format(@" Autorizácia dokumentu bola vykonaná dňa {0}. Overenie platnosti autorizácie bolo vykonané dňa {1}.", casAutorizacie, casOverenia);
            }

            // When the authorization part was skipped, the result begins with this time-stamp
            // sentence, leading space included.
            if (tsExists)
            {
                vysledok += @" Časová pečiatka: Overenie platnosti časovej pečiatky s výsledkom ";
                // .Value cannot throw here because the check at the top rejects tsExists without
                // stavTs.
                switch (stavTs.Value)
                {
                    case Settings.StavCasovejPeciatky.Platna:
                        vysledok += @"PLATNÁ.";
                        break;
                    case Settings.StavCasovejPeciatky.Neplatna:
                        vysledok += @"NEPLATNÁ.";
                        break;
                    case Settings.StavCasovejPeciatky.NieJeMozneZistit:
                        vysledok += @"NIE JE MOŽNÉ ZISTIŤ.";
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(@"stavTs", stavTs, null);
                }
                // casOverenia is used again, so the time stamp and the authorization are reported
                // as verified at the same moment.
                vysledok += string.Format(@" Poskytovateľ služby časovej pečiatky {0} vystavil časovú pečiatku {1}.", vydavatelTs, casVystaveniaTs)
                    + string.Format(@" Overenie platnosti časovej pečiatky bolo vykonané dňa {0}.", casOverenia);
            }
            else
            {
                vysledok += @" Časová pečiatka: Elektronický podpis neobsahuje časovú pečiatku.";
            }
            return vysledok;
        }

        /*
        Podpise dokument a pripoji k podpisu casovu peciatku. V pripade chyby vrati false.
        */
        private bool SignXmlWithXadesZep(
            string xmlForSign,
            out string signedXml,
            out string signerIdentification,
            out string signingCert,
            out string errorMsg)
        {
            // All outputs start as null so every failure path leaves them assigned. On success,
            // signedXml holds the time-stamped XML and the other two hold texts read from the
            // signer component.
            errorMsg = null;
            signedXml = null;
            signerIdentification = null;
            signingCert = null;

            // The status shown here is hidden again in the finally that closes the main signing
            // block.
            ShowStatus(@"Podpisovanie dokumentu...", true, false);

            /* natiahnutie komponentov na podpisovanie dokumentu */
            Type typeXmlPlugin;
            Type typeXadesSig;
            object XmlPlugin;
            object XadesSig;
            try
            {
                // Each loading step has its own catch, so errorMsg starts with the ProgID or the
                // call that failed, followed by the exception text. These failures return false
                // without showing the error form.
                typeXmlPlugin = Tools.GetTypeFromProgID(@"DSig.XmlPlugin");
            }
            catch (Exception exc)
            {
                errorMsg = @"DSig.XmlPlugin: " + exc.Message;
                return false;
            }
            try
            {
                typeXadesSig = Tools.GetTypeFromProgID(@"DSig.XadesSig");
            }
            catch (Exception exc)
            {
                errorMsg = @"DSig.XadesSig: " + exc.Message;
                return false;
            }
            try
            {
                XmlPlugin = Activator.CreateInstance(typeXmlPlugin);
            }
            catch (Exception exc)
            {
                errorMsg = @"CreateInstance(typeXmlPlugin): " + exc.Message;
                return false;
            }
            try
            {
                XadesSig = Activator.CreateInstance(typeXadesSig);
            }
            catch (Exception exc)
            {
                errorMsg = @"CreateInstance(typeXadesSig): " + exc.Message;
                // The finally below is not reached from here, so the object made above is released here.
                if (System.Runtime.InteropServices.Marshal.IsComObject(XmlPlugin))
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(XmlPlugin);
                return false;
            }

            // From here on, most failures are exceptions that the outer catch shows in the error
            // form. Where a component call returns an error code, the method instead returns false
            // with errorMsg set.
            try
            {
                {
                    // Both configuration files must sit in the executable folder. They are packed
                    // into one in-memory zip, which the signer receives as a Base64 string.
                    string certificateFilterPath = Path.Combine(Settings.PathToExeFolder, @"certificatefilter.xml");
                    string tsaPoliciesPath = Path.Combine(Settings.PathToExeFolder, @"tsapolicies.xml");
                    if (File.Exists(certificateFilterPath) && File.Exists(tsaPoliciesPath))
                    {
                        byte[] zipArray;
                        using (MemoryStream zipStream = new MemoryStream())
                        {
                            using (ZipStorer zip = ZipStorer.Create(zipStream, String.Empty))
                            {
                                // Reading as text and re-encoding with Encoding.UTF8.GetBytes
                                // stores the entry as UTF-8 without a byte order mark, whatever
                                // mark the file had.
                                string text = File.ReadAllText(certificateFilterPath, Encoding.UTF8);
                                using (MemoryStream textStream = new MemoryStream(Encoding.UTF8.GetBytes(text)))
                                {
                                    // ConversionDateTime is used as the entry's modification time,
                                    // so the archive does not depend on the files' own dates.
                                    zip.AddStream(ZipStorer.Compression.Deflate, @"certificatefilter.xml", textStream, ConversionDateTime, null);
                                }
                                text = File.ReadAllText(tsaPoliciesPath, Encoding.UTF8);
                                using (MemoryStream textStream = new MemoryStream(Encoding.UTF8.GetBytes(text)))
                                {
                                    zip.AddStream(ZipStorer.Compression.Deflate, @"tsapolicies.xml", textStream, ConversionDateTime, null);
                                }
                            }
                            // The array is taken after the ZipStorer has been disposed, which is
                            // when the archive is completed; MemoryStream.ToArray still works on a
                            // closed stream.
                            zipArray = zipStream.ToArray();
                        }
                        string base64 = System.Convert.ToBase64String(zipArray);
                        // The component reports success as 0. Any other value makes the method
                        // throw the component's ErrorMessage, which the outer catch shows.
                        object returnValue = typeXadesSig.InvokeMember(@"LoadConfiguration", System.Reflection.BindingFlags.InvokeMethod, null, XadesSig, new object[] { base64 });
                        if ((int)returnValue != 0)
                        {
                            throw new Exception(typeXadesSig.InvokeMember(@"ErrorMessage", System.Reflection.BindingFlags.GetProperty, null, XadesSig, null).ToString());
                        }
                    }
                    else
                    {
                        // Missing either file aborts signing; errorMsg stays null and the message
                        // reaches the user only through the error form.
                        throw new Exception(@"Nepodarilo sa načítať konfiguračné súbory '" + certificateFilterPath + @"' a '" + tsaPoliciesPath + @"'.");
                    }
                }

                // Only the first conversion record row is used; an empty table throws and ends in
                // the outer catch.
                var zaznamOKonverzii = Settings.Konfiguracia.ZaznamOKonverzii[0];
                // These eight positional arguments are passed to CreateObject in this order:
                // object id, description, the XML itself, XSD text, XSD namespace URI, XSD URI,
                // XSLT text and XSLT URI. The XSD and XSLT are file contents read relative to the
                // executable folder, while the URIs come straight from the configuration. The id
                // is "Object" plus ConversionDateTime as 17 digits from year to milliseconds, the
                // same suffix the signature id uses below.
                object[] arguments = new object[]
                {
                    @"Object" + ConversionDateTime.ToString(@"yyyyMMddHHmmssfff"),
                    zaznamOKonverzii.XmlObjectDescription,
                    xmlForSign,
                    File.ReadAllText(Path.Combine(Settings.PathToExeFolder, zaznamOKonverzii.XsdData)),
                    zaznamOKonverzii.XsdNsUri,
                    zaznamOKonverzii.XsdUri,
                    File.ReadAllText(Path.Combine(Settings.PathToExeFolder, zaznamOKonverzii.XsltData)),
                    zaznamOKonverzii.XsltUri,
                };
                try
                {
                    // A null object means the plugin failed. errorMsg is still null here, so +=
                    // produces just "CreateObject: " followed by the plugin's ErrorMessage.
                    object XmlDsigObject = typeXmlPlugin.InvokeMember(@"CreateObject", System.Reflection.BindingFlags.InvokeMethod, null, XmlPlugin, arguments);
                    if (XmlDsigObject == null)
                    {
                        errorMsg += @"CreateObject: " + typeXmlPlugin.InvokeMember(@"ErrorMessage", System.Reflection.BindingFlags.GetProperty, null, XmlPlugin, null);
                        return false;
                    }
                    {
                        // The object is added before Sign is called. A nonzero result returns
                        // false, and the finally still releases the components.
                        object returnValue = typeXadesSig.InvokeMember(@"AddObject", System.Reflection.BindingFlags.InvokeMethod, null, XadesSig, new object[] { XmlDsigObject });
                        if ((int)returnValue != 0)
                        {
                            errorMsg += @"AddObject: " + typeXadesSig.InvokeMember(@"ErrorMessage", System.Reflection.BindingFlags.GetProperty, null, XadesSig, null);
                            return false;
                        }
                    }
                }
                catch (System.Runtime.InteropServices.COMException comExc)
                {
                    // Any failure in this block, including one in AddObject, is rethrown with a
                    // message naming CreateObject and the original as inner exception, then shown
                    // by the outer catch.
                    throw new System.Runtime.InteropServices.COMException(@"Nepodarilo sa spustiť 'CreateObject' metódu komponentu DSig.XmlPlugin.", comExc);
                }
                catch (Exception exc)
                {
                    throw new Exception(@"Pri volaní 'CreateObject' metódy komponentu DSig.XmlPlugin nastala chyba.", exc);
                }
                try
                {
                    typeXadesSig.InvokeMember(@"SetWindowSize", System.Reflection.BindingFlags.InvokeMethod, null, XadesSig, new object[] { 1024, 768 });
                    arguments = new object[]
                    {
                        @"Signature" + ConversionDateTime.ToString(@"yyyyMMddHHmmssfff"),
                        SelectedUser.DigestAlgUri,
                        SelectedUser.SignaturePolicyId
                    };
                    // The signature id, digest algorithm URI and signature policy id come from
                    // ConversionDateTime and SelectedUser; a zero result means signing succeeded.
                    object returnValue = typeXadesSig.InvokeMember(@"Sign", System.Reflection.BindingFlags.InvokeMethod, null, XadesSig, arguments);
                    if ((int)returnValue == 0)
                    {
                        // These three results are read only on success, and signedXml is replaced
                        // later by the time-stamped version.
                        signedXml = typeXadesSig.InvokeMember(@"SignedXmlWithEnvelope", System.Reflection.BindingFlags.GetProperty, null, XadesSig, null).ToString();
                        signerIdentification = typeXadesSig.InvokeMember(@"SignerIdentification", System.Reflection.BindingFlags.GetProperty, null, XadesSig, null).ToString();
                        signingCert = typeXadesSig.InvokeMember(@"SigningCertificate", System.Reflection.BindingFlags.GetProperty, null, XadesSig, null).ToString();
                    }
                    else
                    {
                        string msg = typeXadesSig.InvokeMember(@"ErrorMessage", System.Reflection.BindingFlags.GetProperty, null, XadesSig, null).ToString();
                        // A nonzero result with a blank error message is reported as cancellation
                        // by the user; any other message is prefixed with "Sign: ".
                        errorMsg = String.IsNullOrWhiteSpace(msg) ? @"Sign: Zrušené používateľom" : @"Sign: " + msg;

                        return false;
                    }
                }
                catch (System.Runtime.InteropServices.COMException comExc)
                {
                    throw new System.Runtime.InteropServices.COMException(@"Nepodarilo sa spustiť 'Sign' metódu komponentu DSig.XadesSig.", comExc);
                }
                catch (Exception exc)
                {
                    throw new Exception(@"Pri volaní 'Sign' metódy komponentu DSig.XadesSig nastala chyba.", exc);
                }

                {
                    byte[] timeStampRequest;
                    {
                        ShowStatus(@"Pripojenie časovej pečiatky...", true, false);

                        // Unlike the first load, a missing policy file here is not an error; the
                        // configuration call is simply skipped.
                        string tsaPoliciesPath = Path.Combine(Settings.PathToExeFolder, @"tsapolicies.xml");
                        if (File.Exists(tsaPoliciesPath))
                        {
                            byte[] zipArray;
                            // Disposed in a finally instead of a using block; the array is copied
                            // out before disposal.
                            MemoryStream zipStream = null;
                            try
                            {
                                zipStream = new MemoryStream();
                                using (ZipStorer zip = ZipStorer.Create(zipStream, String.Empty))
                                {
                                    string text = File.ReadAllText(tsaPoliciesPath, Encoding.UTF8);
                                    using (MemoryStream textStream = new MemoryStream(Encoding.UTF8.GetBytes(text)))
                                    {
                                        zip.AddStream(ZipStorer.Compression.Deflate, @"tsapolicies.xml", textStream, ConversionDateTime, null);
                                    }
                                }
                                zipArray = zipStream.ToArray();
                            }
                            finally
                            {
                                zipStream?.Dispose();
                            }
                            try
                            {
                                object returnValue = typeXadesSig.InvokeMember(@"LoadConfiguration", System.Reflection.BindingFlags.InvokeMethod, null, XadesSig, new object[] { System.Convert.ToBase64String(zipArray) });
                                if ((int)returnValue != 0)
                                {
                                    throw new Exception(typeXadesSig.InvokeMember(@"ErrorMessage", System.Reflection.BindingFlags.GetProperty, null, XadesSig, null).ToString());
                                }
                            }
                            catch (System.Runtime.InteropServices.COMException comExc)
                            {
                                throw new System.Runtime.InteropServices.COMException(@"Nepodarilo sa spustiť 'LoadConfiguration' metódu komponentu DSig.XadesSig.", comExc);
                            }
                            catch (Exception exc)
                            {
                                throw new Exception(@"Pri volaní 'LoadConfiguration' metódy komponentu DSig.XadesSig nastala chyba.", exc);
                            }
                        }

                        // First throws when no authority row has the user's TsaId, and that
                        // exception goes straight to the outer catch.
                        var tsa = Settings.Konfiguracia.TimestampAuthority.First(
                            delegate (Konfiguracia.TimestampAuthorityRow authority)
                            {
                                return authority.Id == SelectedUser.TsaId;
                            });
                        try
                        {
                            // The request is built for the chosen authority's policy id and digest
                            // algorithm and comes back as raw bytes.
                            timeStampRequest = (byte[])typeXadesSig.InvokeMember(@"GetSignatureTimeStampRequest", System.Reflection.BindingFlags.InvokeMethod, null, XadesSig, new object[] { tsa.TsaPolicyId, tsa.DigestAlgUri });
                        }
                        catch (System.Runtime.InteropServices.COMException comExc)
                        {
                            throw new System.Runtime.InteropServices.COMException(@"Nepodarilo sa spustiť 'GetSignatureTimeStampRequest' metódu komponentu DSig.XadesSig.", comExc);
                        }
                        catch (Exception exc)
                        {
                            throw new Exception(@"Pri volaní 'GetSignatureTimeStampRequest' metódy komponentu DSig.XadesSig nastala chyba.", exc);
                        }
                    }

                    // A null request means the component failed. errorMsg keeps its ErrorMessage
                    // even though the method then throws, so the caller still has it after the
                    // false return.
                    if (timeStampRequest == null)
                    {
                        errorMsg = typeXadesSig.InvokeMember(@"ErrorMessage", System.Reflection.BindingFlags.GetProperty, null, XadesSig, null).ToString();
                        throw new Exception(@"Pripojenie časovej pečiatky k podpisu nebolo úspešné.", new Exception(errorMsg));
                    }

                    Timestamp ts = new Timestamp();
                    // The request is sent through Timestamp with the selected user's settings; a
                    // null response means failure, and the instance's ErrorMessage describes it.
                    byte[] timeStampResponse = ts.GetTimestampResponse(timeStampRequest, SelectedUser);
                    if (timeStampResponse == null)
                    {
                        errorMsg = ts.ErrorMessage;
                        throw new Exception(@"Pripojenie časovej pečiatky k podpisu nebolo úspešné.", new Exception(ts.ErrorMessage));
                    }

                    {
                        try
                        {
                            // The response is embedded into the signature. A nonzero result
                            // throws, and the catch below wraps that exception again under the
                            // CreateXAdESZepT message.
                            object returnValue = typeXadesSig.InvokeMember(@"CreateXAdESZepT", System.Reflection.BindingFlags.InvokeMethod, null, XadesSig, new object[] { timeStampResponse, null });
                            if ((int)returnValue != 0)
                            {
                                errorMsg = typeXadesSig.InvokeMember(@"ErrorMessage", System.Reflection.BindingFlags.GetProperty, null, XadesSig, null).ToString();
                                throw new Exception(@"Pripojenie časovej pečiatky k podpisu nebolo úspešné.", new Exception(errorMsg));
                            }

                            var signedXmlWithTimestamp = typeXadesSig.InvokeMember(@"SignedXmlWithEnvelopeAndTimeStamp", System.Reflection.BindingFlags.GetProperty, null, XadesSig, null).ToString();
                            // An empty result counts as failure even when CreateXAdESZepT returned
                            // 0.
                            if (string.IsNullOrEmpty(signedXmlWithTimestamp))
                            {
                                throw new Exception(@"Nepodarilo sa získať podpísaný dokument s časovou pečiatkou.", new Exception("Property SignedXmlWithEnvelopeAndTimeStamp is null."));
                            }

                            // signedXml is overwritten only here. If a step after Sign fails, it
                            // still holds the signature without a time stamp while the method
                            // returns false, so callers must go by the return value.
                            signedXml = signedXmlWithTimestamp;
                        }
                        catch (System.Runtime.InteropServices.COMException comExc)
                        {
                            throw new System.Runtime.InteropServices.COMException(@"Nepodarilo sa spustiť 'CreateXAdESZepT' metódu komponentu DSig.XadesSig.", comExc);
                        }
                        catch (Exception exc)
                        {
                            throw new Exception(@"Pri volaní 'CreateXAdESZepT' metódy komponentu DSig.XadesSig nastala chyba.", exc);
                        }
                    }
                }
                // true is returned only after the time stamp has been embedded and read back.
                return true;
            }
            catch (Exception exc)
            {
                // Every exception thrown in the signing block lands here, is shown to the user and
                // becomes false. errorMsg keeps whatever a step set before throwing.
                ErrorForm.Show(@"Pri podpisovaní nastala chyba", exc);
                return false;
            }
            finally
            {
                // The finally runs on every exit from the try, including the false returns inside
                // it. It releases each of the four references that is a COM wrapper.
                if (System.Runtime.InteropServices.Marshal.IsComObject(XmlPlugin))
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(XmlPlugin);
                }
                if (System.Runtime.InteropServices.Marshal.IsComObject(XadesSig))
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(XadesSig);
                }
                if (System.Runtime.InteropServices.Marshal.IsComObject(typeXmlPlugin))
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(typeXmlPlugin);
                }
                if (System.Runtime.InteropServices.Marshal.IsComObject(typeXadesSig))
                {
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(typeXadesSig);
                }
                // A full collection followed by waiting for finalizers gives wrappers no longer
                // referenced, such as XmlDsigObject, a chance to be finalized before the status is
                // hidden.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                HideStatus(true);
            }
        }
    }
}

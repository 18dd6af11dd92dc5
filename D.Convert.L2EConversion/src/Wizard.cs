/*
 * Signs a conversion record through late-bound COM components, in either a XAdES ZEP or an ASiC
 * variant, and then attaches a timestamp from the user's timestamp authority. The same class part
 * also caches SHA-256 file digests, formats bytes as hex, chooses the output directory from
 * form-type and global settings, stamps the conversion time, and deletes a record from the SQLite
 * database. Both signing methods take the record text from XmlPrePodpisanie. They take their
 * object and signature ids from ConversionDateTime, which SetConversionDateTime assigns. They
 * write SignedConversionRecord, SignerIdentification and _signingCert, and they release their COM
 * objects in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using D.Convert.Common;
using D.Convert.Data;
using D.Convert.Data.KonfiguraciaV31;

namespace D.Convert.L2EConversion
{
	public sealed partial class Wizard : WizardControl
	{
		/// <summary>
		/// Returns false with errorMsg set when a component cannot be resolved or created, or when
		/// CreateObject, AddObject or Sign fails. Exceptions inside the main try are shown through
		/// ErrorForm and also return false, possibly with errorMsg still empty. Once Sign succeeds,
		/// the method returns true even if the timestamp step fails, so errorMsg can be non-empty
		/// on a true result.
		/// </summary>
		private bool SignRecordWithXadesZep(out string errorMsg)
		{
			errorMsg = string.Empty;
			lblStatus.Text = "Podpisovanie dokumentu...";
			lblStatus.Visible = (progressBar.Visible = true);
			Type typeXmlPlugin;
			try
			{
				// Each lookup and creation has its own try, so errorMsg names the exact component
				// or step that failed.
				typeXmlPlugin = Tools.GetTypeFromProgID("DSig.XmlPlugin");
			}
			catch (Exception ex)
			{
				errorMsg = "DSig.XmlPlugin: " + ex.Message;
				return false;
			}
			Type typeXadesSig;
			try
			{
				typeXadesSig = Tools.GetTypeFromProgID("DSig.XadesSig");
			}
			catch (Exception ex)
			{
				errorMsg = "DSig.XadesSig: " + ex.Message;
				return false;
			}
			object xmlPlugin;
			try
			{
				xmlPlugin = Activator.CreateInstance(typeXmlPlugin);
			}
			catch (Exception ex)
			{
				errorMsg = "CreateInstance(typeXmlPlugin): " + ex.Message;
				return false;
			}
			object xadesSig;
			try
			{
				xadesSig = Activator.CreateInstance(typeXadesSig);
			}
			catch (Exception ex)
			{
				errorMsg = "CreateInstance(typeXadesSig): " + ex.Message;
				// The finally below is not reached from here, so the object made above is released here.
				if (Marshal.IsComObject(xmlPlugin))
					Marshal.FinalReleaseComObject(xmlPlugin);
				return false;
			}
			try
			{
				// The configuration row for conversion type 3 supplies the object description and
				// the XSD and XSLT file names and URIs. If it is missing, the throw lands in the
				// catch below.
				Konfiguracia.ZaznamOKonverziiRow zaznamOKonverziiRow = Settings.Konfiguracia.ZaznamOKonverzii.FindByTypKonverzie(3);
				if (zaznamOKonverziiRow == null)
				{
					throw new Exception("Nepodarilo sa načítať parametre nastavení pre podpísanie dokumentu.");
				}
				// The arguments are positional for the late-bound CreateObject, so their order
				// matters. The id is "Object" plus a 17-digit time string. The XSD and XSLT
				// contents are read from files under the exe folder, and a missing file throws
				// into the catch below.
				object[] objectArgs = new object[8]
				{
					"Object" + base.ConversionDateTime.ToString("yyyyMMddHHmmssfff"),
					zaznamOKonverziiRow.XmlObjectDescription,
					XmlPrePodpisanie,
					File.ReadAllText(Path.Combine(Settings.PathToExeFolder, zaznamOKonverziiRow.XsdData)),
					zaznamOKonverziiRow.XsdNsUri,
					zaznamOKonverziiRow.XsdUri,
					File.ReadAllText(Path.Combine(Settings.PathToExeFolder, zaznamOKonverziiRow.XsltData)),
					zaznamOKonverziiRow.XsltUri
				};
				// CreateObject signals failure with null, and the reason is then read from the
				// plugin's ErrorMessage property.
				object xmlObject = typeXmlPlugin.InvokeMember("CreateObject", BindingFlags.InvokeMethod, null, xmlPlugin, objectArgs);
				if (xmlObject == null)
				{
					errorMsg += "CreateObject: " + typeXmlPlugin.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, xmlPlugin, null);
					return false;
				}
				// AddObject and Sign are treated as successful only when they return 0.
				if ((int)typeXadesSig.InvokeMember("AddObject", BindingFlags.InvokeMethod, null, xadesSig, new object[1] { xmlObject }) != 0)
				{
					errorMsg += "AddObject: " + typeXadesSig.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, xadesSig, null);
					return false;
				}
				// The return value of SetWindowSize is not checked.
				typeXadesSig.InvokeMember("SetWindowSize", BindingFlags.InvokeMethod, null, xadesSig, new object[2] { 1024, 768 });
				object[] signArgs = new object[3]
				{
					"Signature" + base.ConversionDateTime.ToString("yyyyMMddHHmmssfff"),
					base.SelectedUser.DigestAlgUri,
					base.SelectedUser.SignaturePolicyId
				};
				if ((int)typeXadesSig.InvokeMember("Sign", BindingFlags.InvokeMethod, null, xadesSig, signArgs) == 0)
				{
					// If the property returns null, ToString throws a NullReferenceException that
					// the catch below reports. The explicit check covers empty or whitespace
					// output.
					SignedConversionRecord = typeXadesSig.InvokeMember("SignedXmlWithEnvelope", BindingFlags.GetProperty, null, xadesSig, null).ToString();
					if (string.IsNullOrWhiteSpace(SignedConversionRecord))
					{
						throw new Exception("Nepodarilo sa získať podpísaný dokument.", new Exception("SignedXmlWithEnvelope is null."));
					}
					SignerIdentification = typeXadesSig.InvokeMember("SignerIdentification", BindingFlags.GetProperty, null, xadesSig, null).ToString();
					_signingCert = typeXadesSig.InvokeMember("SigningCertificate", BindingFlags.GetProperty, null, xadesSig, null).ToString();
				}
				else
				{
					string errorText = typeXadesSig.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, xadesSig, null).ToString();
					// An empty error text after a failed Sign is replaced by a fixed cancellation
					// message instead of an empty reason.
					errorMsg = (string.IsNullOrWhiteSpace(errorText) ? "Sign: Zrušené používateľom" : ("Sign: " + errorText));
					return false;
				}
				lblStatus.Text = "Pripojenie časovej pečiatky...";
				// First throws InvalidOperationException when no timestamp authority row matches
				// the user's TsaId, and the catch below then reports it.
				Konfiguracia.TimestampAuthorityRow timestampAuthorityRow = Settings.Konfiguracia.TimestampAuthority.First((Konfiguracia.TimestampAuthorityRow tsa) => tsa.Id == base.SelectedUser.TsaId);
				// From here on, failures are only shown through ErrorForm and copied into
				// errorMsg. SignedConversionRecord keeps the signature without a timestamp, and
				// the method still returns true.
				byte[] timestampRequest = (byte[])typeXadesSig.InvokeMember("GetSignatureTimeStampRequest", BindingFlags.InvokeMethod, null, xadesSig, new object[2]
				{
					timestampAuthorityRow.TsaPolicyId,
					timestampAuthorityRow.DigestAlgUri
				});
				if (timestampRequest == null)
				{
					errorMsg = typeXadesSig.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, xadesSig, null).ToString();
					ErrorForm.Show("Pripojenie časovej pečiatky k podpisu nebolo úspešné.", new Exception(errorMsg));
				}
				else
				{
					Timestamp timestamp = new Timestamp();
					// GetTimestampResponse signals failure with null and leaves the reason in
					// ErrorMessage.
					byte[] timestampResponse = timestamp.GetTimestampResponse(timestampRequest, base.SelectedUser);
					if (timestampResponse == null)
					{
						errorMsg = timestamp.ErrorMessage;
						ErrorForm.Show("Pripojenie časovej pečiatky k podpisu nebolo úspešné.", new Exception(timestamp.ErrorMessage));
					}
					else if ((int)typeXadesSig.InvokeMember("CreateXAdESZepT", BindingFlags.InvokeMethod, null, xadesSig, new object[2] { timestampResponse, null }) != 0)
					{
						// Reached when CreateXAdESZepT returned non-zero for the timestamp
						// response.
						errorMsg = typeXadesSig.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, xadesSig, null).ToString();
						ErrorForm.Show("Pripojenie časovej pečiatky k podpisu nebolo úspešné.", new Exception(errorMsg));
					}
					else
					{
						// The timestamped output replaces the earlier record only when it is
						// non-blank. Otherwise the plain signature stays.
						string signedWithTimestamp = typeXadesSig.InvokeMember("SignedXmlWithEnvelopeAndTimeStamp", BindingFlags.GetProperty, null, xadesSig, null).ToString();
						if (string.IsNullOrWhiteSpace(signedWithTimestamp))
						{
							ErrorForm.Show("Nepodarilo sa získať podpísaný dokument s časovou pečiatkou.", new Exception("Property SignedXmlWithEnvelopeAndTimeStamp is null."));
						}
						else
						{
							SignedConversionRecord = signedWithTimestamp;
						}
					}
				}
				// Reached whenever Sign succeeded, whatever the outcome of the timestamp step.
				return true;
			}
			catch (Exception exception)
			{
				ErrorForm.Show("Pri podpisovaní nastala chyba", exception);
				return false;
			}
			finally
			{
				// Runs for every exit from the main try, including its early false returns.
				// FinalReleaseComObject drops the wrapper's reference count to zero so the
				// component is released at once.
				if (Marshal.IsComObject(xmlPlugin))
				{
					Marshal.FinalReleaseComObject(xmlPlugin);
				}
				if (Marshal.IsComObject(xadesSig))
				{
					Marshal.FinalReleaseComObject(xadesSig);
				}
				if (Marshal.IsComObject(typeXmlPlugin))
				{
					Marshal.FinalReleaseComObject(typeXmlPlugin);
				}
				if (Marshal.IsComObject(typeXadesSig))
				{
					Marshal.FinalReleaseComObject(typeXadesSig);
				}
				// Forces a collection and waits for finalizers so that unreferenced runtime
				// wrappers are finalized before the method returns.
				GC.Collect();
				GC.WaitForPendingFinalizers();
				lblStatus.Visible = (progressBar.Visible = false);
			}
		}

		/// <summary>
		/// Follows the same flow and error rules as SignRecordWithXadesZep, but uses the Bp
		/// components. It calls CreateObject with 15 arguments, stores the Base64 ASiC output
		/// properties, and attaches the timestamp with CreateXAdESZepBpT.
		/// </summary>
		private bool SignRecordWithAsic(out string errorMsg)
		{
			errorMsg = string.Empty;
			lblStatus.Text = "Podpisovanie dokumentu...";
			lblStatus.Visible = (progressBar.Visible = true);
			Type typeXmlPlugin;
			try
			{
				typeXmlPlugin = Tools.GetTypeFromProgID("DSig.XmlBpPlugin");
			}
			catch (Exception ex)
			{
				errorMsg = "DSig.XmlBpPlugin: " + ex.Message;
				return false;
			}
			Type typeXadesSig;
			try
			{
				typeXadesSig = Tools.GetTypeFromProgID("DSig.XadesBpSig");
			}
			catch (Exception ex)
			{
				errorMsg = "DSig.XadesBpSig: " + ex.Message;
				return false;
			}
			object xmlPlugin;
			try
			{
				xmlPlugin = Activator.CreateInstance(typeXmlPlugin);
			}
			catch (Exception ex)
			{
				errorMsg = "CreateInstance(typeXmlPlugin): " + ex.Message;
				return false;
			}
			object xadesSig;
			try
			{
				xadesSig = Activator.CreateInstance(typeXadesSig);
			}
			catch (Exception ex)
			{
				errorMsg = "CreateInstance(typeXadesSig): " + ex.Message;
				// The finally below is not reached from here, so the object made above is released here.
				if (Marshal.IsComObject(xmlPlugin))
					Marshal.FinalReleaseComObject(xmlPlugin);
				return false;
			}
			try
			{
				Konfiguracia.ZaznamOKonverziiRow zaznamOKonverziiRow = Settings.Konfiguracia.ZaznamOKonverzii.FindByTypKonverzie(3);
				if (zaznamOKonverziiRow == null)
				{
					throw new Exception("Nepodarilo sa načítať parametre nastavení pre podpísanie dokumentu.");
				}
				// The positional arguments differ from the XAdES variant. The object name gets an
				// ".xml" suffix, a fixed namespace URI is passed twice with version "1.0", and the
				// XSD namespace is not taken from the configuration row. Two values are read as
				// fields from the plugin object itself, followed by "sk", null and true.
				object[] objectArgs = new object[15]
				{
					"Object" + base.ConversionDateTime.ToString("yyyyMMddHHmmssfff") + ".xml",
					zaznamOKonverziiRow.XmlObjectDescription,
					"http://data.gov.sk/doc/eform/50349287.ConversionRecordOfPaperToElectronicDocument.sk/1.0",
					XmlPrePodpisanie,
					"http://data.gov.sk/doc/eform/50349287.ConversionRecordOfPaperToElectronicDocument.sk/1.0",
					"1.0",
					File.ReadAllText(Path.Combine(Settings.PathToExeFolder, zaznamOKonverziiRow.XsdData)),
					zaznamOKonverziiRow.XsdUri,
					File.ReadAllText(Path.Combine(Settings.PathToExeFolder, zaznamOKonverziiRow.XsltData)),
					zaznamOKonverziiRow.XsltUri,
					typeXmlPlugin.InvokeMember("MEDIA_DESTINATION_TYPE_DESC_TXT", BindingFlags.GetField, null, xmlPlugin, null),
					"sk",
					null,
					true,
					typeXmlPlugin.InvokeMember("XDC_NAMESPACE_URI_V1_1", BindingFlags.GetField, null, xmlPlugin, null)
				};
				object xmlObject = typeXmlPlugin.InvokeMember("CreateObject", BindingFlags.InvokeMethod, null, xmlPlugin, objectArgs);
				if (xmlObject == null)
				{
					errorMsg += "CreateObject: " + typeXmlPlugin.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, xmlPlugin, null);
					return false;
				}
				if ((int)typeXadesSig.InvokeMember("AddObject", BindingFlags.InvokeMethod, null, xadesSig, new object[1] { xmlObject }) != 0)
				{
					errorMsg += "AddObject: " + typeXadesSig.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, xadesSig, null);
					return false;
				}
				typeXadesSig.InvokeMember("SetWindowSize", BindingFlags.InvokeMethod, null, xadesSig, new object[2] { 1024, 768 });
				object[] signArgs = new object[3]
				{
					"Signature" + base.ConversionDateTime.ToString("yyyyMMddHHmmssfff"),
					base.SelectedUser.DigestAlgUri,
					base.SelectedUser.SignaturePolicyId
				};
				if ((int)typeXadesSig.InvokeMember("Sign", BindingFlags.InvokeMethod, null, xadesSig, signArgs) == 0)
				{
					// This property holds Base64 text rather than XML, so SignedConversionRecord
					// holds Base64 in this variant.
					SignedConversionRecord = typeXadesSig.InvokeMember("SignatureWithASiCEnvelopeBase64", BindingFlags.GetProperty, null, xadesSig, null).ToString();
					if (string.IsNullOrWhiteSpace(SignedConversionRecord))
					{
						throw new Exception("Nepodarilo sa získať podpísaný dokument.", new Exception("SignatureWithASiCEnvelopeBase64 is null."));
					}
					SignerIdentification = typeXadesSig.InvokeMember("SignerIdentification", BindingFlags.GetProperty, null, xadesSig, null).ToString();
					_signingCert = typeXadesSig.InvokeMember("SigningCertificate", BindingFlags.GetProperty, null, xadesSig, null).ToString();
				}
				else
				{
					string errorText = typeXadesSig.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, xadesSig, null).ToString();
					errorMsg = (string.IsNullOrWhiteSpace(errorText) ? "Sign: Zrušené používateľom" : ("Sign: " + errorText));
					return false;
				}
				lblStatus.Text = "Pripojenie časovej pečiatky...";
				Konfiguracia.TimestampAuthorityRow timestampAuthorityRow = Settings.Konfiguracia.TimestampAuthority.First((Konfiguracia.TimestampAuthorityRow tsa) => tsa.Id == base.SelectedUser.TsaId);
				byte[] timestampRequest = (byte[])typeXadesSig.InvokeMember("GetSignatureTimeStampRequest", BindingFlags.InvokeMethod, null, xadesSig, new object[2]
				{
					timestampAuthorityRow.TsaPolicyId,
					timestampAuthorityRow.DigestAlgUri
				});
				if (timestampRequest == null)
				{
					errorMsg = typeXadesSig.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, xadesSig, null).ToString();
					ErrorForm.Show("Pripojenie časovej pečiatky k podpisu nebolo úspešné.", new Exception(errorMsg));
				}
				else
				{
					Timestamp timestamp = new Timestamp();
					byte[] timestampResponse = timestamp.GetTimestampResponse(timestampRequest, base.SelectedUser);
					if (timestampResponse == null)
					{
						errorMsg = timestamp.ErrorMessage;
						ErrorForm.Show("Pripojenie časovej pečiatky k podpisu nebolo úspešné.", new Exception(timestamp.ErrorMessage));
					}
					else if ((int)typeXadesSig.InvokeMember("CreateXAdESZepBpT", BindingFlags.InvokeMethod, null, xadesSig, new object[2] { timestampResponse, null }) != 0)
					{
						// Reached when CreateXAdESZepBpT returned non-zero for the timestamp
						// response.
						errorMsg = typeXadesSig.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, xadesSig, null).ToString();
						ErrorForm.Show("Pripojenie časovej pečiatky k podpisu nebolo úspešné.", new Exception(errorMsg));
					}
					else
					{
						// The same replace-only-if-non-blank rule as the XAdES variant applies to
						// the timestamped Base64 output.
						string signedWithTimestamp = typeXadesSig.InvokeMember("SignatureAndTimeStampWithASiCEnvelopeBase64", BindingFlags.GetProperty, null, xadesSig, null).ToString();
						if (string.IsNullOrWhiteSpace(signedWithTimestamp))
						{
							ErrorForm.Show("Nepodarilo sa získať podpísaný dokument s časovou pečiatkou.", new Exception("Property SignatureAndTimeStampWithASiCEnvelope is null."));
						}
						else
						{
							SignedConversionRecord = signedWithTimestamp;
						}
					}
				}
				return true;
			}
			catch (Exception exception)
			{
				ErrorForm.Show("Pri podpisovaní nastala chyba", exception);
				return false;
			}
			finally
			{
				if (Marshal.IsComObject(xmlPlugin))
				{
					Marshal.FinalReleaseComObject(xmlPlugin);
				}
				if (Marshal.IsComObject(xadesSig))
				{
					Marshal.FinalReleaseComObject(xadesSig);
				}
				if (Marshal.IsComObject(typeXmlPlugin))
				{
					Marshal.FinalReleaseComObject(typeXmlPlugin);
				}
				if (Marshal.IsComObject(typeXadesSig))
				{
					Marshal.FinalReleaseComObject(typeXadesSig);
				}
				GC.Collect();
				GC.WaitForPendingFinalizers();
				lblStatus.Visible = (progressBar.Visible = false);
			}
		}

		/// <summary>
		/// Adds a SHA-256 digest to _filesHash for each path not already present, so repeated calls
		/// hash only new paths. A missing file throws FileNotFoundException, and digests added
		/// earlier in the same call stay in the dictionary.
		/// </summary>
		private void GetHash(IEnumerable<string> pathsToFiles)
		{
			SHA256Managed sha256 = new SHA256Managed();
			foreach (string path in pathsToFiles)
			{
				if (_filesHash.ContainsKey(path))
				{
					continue;
				}
				if (!File.Exists(path))
				{
					throw new FileNotFoundException("Nenašiel sa súbor " + path, path);
				}
				// The stream opens read-only with the constructor's default share mode, so a file
				// held open for writing by another process makes this throw.
				using (FileStream inputStream = new FileStream(path, FileMode.Open, FileAccess.Read))
				{
					byte[] hash = sha256.ComputeHash(inputStream);
					_filesHash.Add(path, hash);
				}
			}
		}

		/// <summary>
		/// Null input gives null and an empty sequence gives an empty string. Each byte becomes two
		/// upper-case hex digits, so {0x0A, 0xFF} gives "0AFF" and a 32-byte SHA-256 digest gives
		/// 64 characters.
		/// </summary>
		private static string BytesToHexStr(IEnumerable<byte> bytes)
		{
			if (bytes == null)
			{
				return null;
			}
			StringBuilder stringBuilder = new StringBuilder();
			foreach (byte b in bytes)
			{
				stringBuilder.AppendFormat("{0:X2}", b);
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Only with exactly one original document does its form type take part. If that form type
		/// is not found and global auto-save is off, the result is empty. A found form type with
		/// auto-save on keeps its own directory. Otherwise global auto-save on picks the global
		/// directory. A found form type with auto-save off and global auto-save off still returns
		/// the form type's directory. Null becomes an empty string.
		/// </summary>
		private string GetOutputPath()
		{
			bool automatickyUkladat = false;
			string adresar = null;
			if (numPocetPovodnychDokumentov.Value == 1m)
			{
				Ciselniky.TypFormularaRow typFormularaRow = ciselniky.TypFormulara.Cast<Ciselniky.TypFormularaRow>().FirstOrDefault((Ciselniky.TypFormularaRow tf) => tf.Id == ucPovodnyDokument1.SablonaId);
				// Nastavenia[0] requires at least one settings row, and an empty table throws
				// here.
				if (typFormularaRow == null && !Settings.Konfiguracia.Nastavenia[0].AutomatickyUkladatVystupnySubor)
				{
					return string.Empty;
				}
				if (typFormularaRow != null)
				{
					// The null check comes first because reading a typed row column that holds
					// DBNull throws.
					automatickyUkladat = !typFormularaRow.IsAutomatickyUkladatVystupNull() && typFormularaRow.AutomatickyUkladatVystup;
					adresar = typFormularaRow.AdresarPreVystup;
				}
			}
			// Also covers more than one original document, where only the global setting decides.
			if (!automatickyUkladat && Settings.Konfiguracia.Nastavenia[0].AutomatickyUkladatVystupnySubor)
			{
				adresar = Settings.Konfiguracia.Nastavenia[0].AdresarNaUkladanieVystupnychSuborov;
			}
			return adresar ?? string.Empty;
		}

		/// <summary>
		/// The signing methods build their object and signature ids from this value, so it should
		/// be set before signing. The value is UTC and is shown unconverted in the date box.
		/// </summary>
		private void SetConversionDateTime()
		{
			base.ConversionDateTime = DateTime.UtcNow;
			tbDatumKonverzie.Text = base.ConversionDateTime.ToString("dd. MM. yyyy HH:mm:ss");
			tbEvidencneCislo.Text = base.ConversionEvidenceNumber;
		}

		/// <summary>
		/// Deletes every row whose EvidencneCislo equals the current evidence number. A null number
		/// is sent as an empty string, which matches only rows holding an empty string and not
		/// NULL.
		/// </summary>
		private void DeleteZaznamOKonverzii()
		{
			string cmdText = "DELETE FROM ZaznamOKonverzii WHERE EvidencneCislo = @EvidencneCislo";
			SQLiteConnection connection = new SQLiteConnection(Settings.ConnectionString);
			try
			{
				connection.Open();
				using (SQLiteCommand command = connection.CreateCommand())
				{
					command.CommandText = cmdText;
					command.CommandType = System.Data.CommandType.Text;
					command.Parameters.AddWithValue("@EvidencneCislo", base.ConversionEvidenceNumber ?? string.Empty);
					command.ExecuteNonQuery();
				}
			}
			finally
			{
				// The finally closes the connection even when Open or ExecuteNonQuery throws. The
				// exception still propagates to the caller.
				if (connection.State != System.Data.ConnectionState.Closed)
				{
					connection.Close();
				}
			}
		}

		/// <summary>
		/// Disposes the designer's component container before the base control disposes itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

/*
 * Carries out the converter's call protocol for one session. InvokeMethod maps a case-insensitive
 * method name onto private handlers. Initialize finds the external converter and makes a fresh
 * working directory, convert writes the inputs there and runs the converter, and three getters
 * return its output files as Base64. The working directory and errorMessage persist between calls,
 * so initialize must come before convert, and convert before the getters. Every failure throws
 * AppException with a generic user message and leaves the technical detail in errorMessage for a
 * later geterrormessage call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lorbenia.Zep.DBridge2Net;
using Lorbenia.DBridge2Net.DConvert.Utils;
using Microsoft.Win32;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace Lorbenia.DBridge2Net.DConvert.Invokers
{
    class DConvertInvoker : IDInvoker
    {
        private string appId;
        /// <summary>
        /// Null until initialize succeeds. Convert checks it explicitly; the getters instead fail
        /// when Path.Combine throws on null, which ends in their generic catch.
        /// </summary>
        private string workingDir;
        /// <summary>
        /// Full path of the converter executable, read again on each initialize.
        /// </summary>
        private string dconvertAppPath;

        /// <summary>
        /// Holds the detail of the last failure or the success text. Each failing handler
        /// overwrites it before throwing, and a successful convert replaces it.
        /// </summary>
        private string errorMessage = String.Empty;

        public DConvertInvoker(string appId)
        {
            this.appId = appId;
        }

        public object InvokeMethod(string methodName, object[] args)
        {
            // Null or blank names throw here through unknownMethod, so ToLower below never sees
            // null.
            if (String.IsNullOrWhiteSpace(methodName))
            {
                unknownMethod(methodName, args, null);
            }
            object retval = null;
            // Matching uses the lowered name, so "Convert" and "CONVERT" both reach the convert
            // case.
            switch (methodName.ToLower())
            {
                case "initialize":
                    // The handler's 0 is dropped; callers get null on success and an exception on
                    // failure.
                    methodInitialize();
                    retval = null;
                    break;

                case "convert":
                    retval = methodConvert(args);
                    break;

                case "getoutdataobjectb64":
                    retval = methodGetOutDataObjectB64();
                    break;

                case "getconversionrecordb64":
                    retval = methodGetConversionRecordB64();
                    break;

                case "getoutparams":
                    retval = methodGetOutParams();
                    break;

                case "geterrormessage":
                    retval = methodGetErrorMessage();
                    break;
                default:
                    unknownMethod(methodName, args, null);
                    retval = null;
                    break;
            }
            return retval;
        }

        /// <summary>
        /// Always throws; the message lists argument types, e.g. "Unknown method
        /// sk.lorbenia.dconvert: foo(System.String,null)".
        /// </summary>
        private void unknownMethod(string methodName, object[] arguments, Exception e)
        {
            var args = new StringBuilder();

            //create report with the arguments types
            foreach (var arg in arguments == null ? new List<object>(0) : new List<object>(arguments))
            {
                if (arg == null)
                {
                    args.Append("null,");
                }
                else
                {
                    args.Append(arg.GetType().FullName + ",");
                }
            }

            //delete last ,
            if (args.Length > 0)
            {
                args.Remove(args.Length - 1, 1);
            }

            var message = String.Format("Unknown method {0}: {1}({2})", appId, methodName, args);
            // The given exception, if any, becomes the inner exception; both callers in
            // InvokeMethod pass null.
            throw new DBridgeException(DBridgeException.DB_UNKNOWN_METHOD, message, e);
        }

        private int methodInitialize()
        {
            try 
            {
                // Old directories are pruned first; each initialize then gets a new directory, and
                // any previous one is left for a later cleanup.
                Tools.CleanTempDir();
                dconvertAppPath = Tools.GetDConvertAppPath();
                workingDir = Tools.CreateTempDir();
                return 0;
            }
            catch(Exception e)
            {
                errorMessage = "DConvertInvoker.methodInitialize 10: " + e.ToString();
                // Any failure ends here, such as a missing registry value or converter file; the
                // exception value is null.
                throw new AppException(null, "Inicializácia nebola úspešná");
            }
        }

        private bool methodConvert(object[] args)
        {
            try
            {
                // Exactly two arguments are required: the Base64 input document and the parameter
                // XML text.
                if ((args == null) || (args.Length != 2))
                {
                    errorMessage = "DConvertInvoker.methodConvert 1: Invalid input.";
                    throw new AppException(false, "Počas operácie nastala neočakávaná chyba.");
                }
                if (String.IsNullOrWhiteSpace(workingDir))
                {
                    errorMessage = "DConvertInvoker.methodConvert 2: The plugin is not initialized.";
                    throw new AppException(false, "Počas operácie nastala neočakávaná chyba.");
                }

                // If args[0] is not a string it becomes null. Decoding null or malformed Base64
                // throws, which lands in the generic catch with code 10.
                string inDataObjectPath = System.IO.Path.Combine(workingDir, "inDataObject.bin");
                Tools.WriteFile(inDataObjectPath, args[0] as string);

                // Parameters that are not well-formed XML are silently skipped; the converter then
                // runs without inParams.xml, also where an earlier call of the session left one.
                if (Tools.CheckXmlDocument(args[1] as string))
                {
                    Tools.WriteTextFile(System.IO.Path.Combine(workingDir, "inParams.xml"), args[1] as string);
                }
                else
                {
                    // File.Delete does not throw for an absent file, so the first call passes
                    // through this branch without error.
                    System.IO.File.Delete(System.IO.Path.Combine(workingDir, "inParams.xml"));
                }

                // The converter reads inputs from and writes outputs to workingDir; nonzero exit
                // codes are passed as the exception value. The outputs of an earlier call go first.
                foreach (string output in new[] { "OutDataObject.asice", "ConversionRecord.asice", "OutParams.xml", "Error.txt" })
                {
                    // Clearing these outputs means that after a failed run the getters cannot
                    // return files left over from an earlier successful conversion.
                    System.IO.File.Delete(System.IO.Path.Combine(workingDir, output));
                }
                // Blocks until the converter process exits.
                int result = Tools.RunDConvert(dconvertAppPath, workingDir);

                if (result == 0)
                {
                    // After a success errorMessage holds a success text rather than staying empty.
                    errorMessage = "Operácia vykonaná úspešne.";
                    return true;
                }
                else
                {
                    // Error.txt is written by the converter (ErrorForm); if absent the detail is empty.
                    errorMessage = "DConvertInvoker.methodConvert 3: D.Convert error detail: " + Tools.ReadTextFile(System.IO.Path.Combine(workingDir, "Error.txt"));
                    throw new AppException(result, "Počas operácie nastala neočakávaná chyba.");
                }
            }
            catch(AppException e)
            {
                // AppExceptions raised by the checks above pass through, so the generic handler
                // below does not overwrite their specific errorMessage.
                throw e;
            }
            catch(Exception e)
            {
                errorMessage = "DConvertInvoker.methodConvert 10: " + e.ToString();
                throw new AppException(null, "Počas operácie nastala neočakávaná chyba.");
            }
        }

        /// <summary>
        /// Works only after a convert that wrote OutDataObject.asice; the file's bytes come back as
        /// Base64.
        /// </summary>
        private string methodGetOutDataObjectB64()
        {
            try
            {
                string outDataObjectPath = System.IO.Path.Combine(workingDir, "OutDataObject.asice");
                if (!System.IO.File.Exists(outDataObjectPath))
                {
                    // Convert deletes earlier outputs before each run, so this message means the
                    // latest run wrote no such file, or convert was never called.
                    errorMessage = "DConvertInvoker.methodGetOutDataObjectB64 1: File OutDataObject.asice does not exist.";
                    throw new AppException(null, "Súbor OutDataObject.asice sa nenašiel.");
                }
                return Tools.ReadFile(outDataObjectPath);
            }
            catch (AppException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                errorMessage = "DConvertInvoker.methodGetOutDataObjectB64 10: " + e.ToString();
                throw new AppException(null, "Počas operácie nastala neočakávaná chyba.");
            }
        }

        /// <summary>
        /// Follows the same pattern as methodGetOutDataObjectB64, but for the conversion record
        /// file.
        /// </summary>
        private string methodGetConversionRecordB64()
        {
            try
            {
                string conversionRecordPath = System.IO.Path.Combine(workingDir, "ConversionRecord.asice");
                if (!System.IO.File.Exists(conversionRecordPath))
                {
                    errorMessage = "DConvertInvoker.methodGetConversionRecordB64 1: File ConversionRecord.asice does not exist.";
                    throw new AppException(null, "Súbor ConversionRecord.asice sa nenašiel.");
                }
                return Tools.ReadFile(conversionRecordPath);
            }
            catch (AppException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                errorMessage = "DConvertInvoker.methodGetConversionRecordB64 10: " + e.ToString();
                throw new AppException(null, "Počas operácie nastala neočakávaná chyba.");
            }
        }

        /// <summary>
        /// Returns OutParams.xml as Base64 of its raw bytes, not as XML text, unlike inParams.xml,
        /// which convert writes as UTF-8 text.
        /// </summary>
        private string methodGetOutParams()
        {
            try
            {
                string outParamsPath = System.IO.Path.Combine(workingDir, "OutParams.xml");
                if (!System.IO.File.Exists(outParamsPath))
                {
                    errorMessage = "DConvertInvoker.methodGetOutParams 1: File OutParams.xml does not exist.";
                    throw new AppException(null, "Súbor OutParams.xml sa nenašiel.");
                }
                return Tools.ReadFile(outParamsPath);
            }
            catch (AppException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                errorMessage = "DConvertInvoker.methodGetOutParams 10: " + e.ToString();
                throw new AppException(null, "Počas operácie nastala neočakávaná chyba.");
            }
        }

        /// <summary>
        /// Never throws; before any handler sets it, the result is String.Empty.
        /// </summary>
        private string methodGetErrorMessage()
        {
            return errorMessage;
        }
    }
}

/*
 * Static helpers behind the invoker's file and process work. Working directories live in a
 * DConvert folder under the system temp path, one per initialize, and old ones are pruned.
 * Payloads cross the bridge as Base64 and are written and read as raw bytes, while parameter and
 * error files are UTF-8 text. The converter executable is found through the current user's
 * registry and started with the working directory as its only argument, and the caller waits for
 * its exit code.
 */
using System;
using System.Linq;
using System.Text;
using Lorbenia.Zep.DBridge2Net;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Xml;

namespace Lorbenia.DBridge2Net.DConvert.Utils
{
    class Tools
    {
        public static void CleanTempDir()
        {
            try
            {
                string pluginDir = Path.Combine(Path.GetTempPath(), "DConvert");
                if (Directory.Exists(pluginDir))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(pluginDir);
                    DirectoryInfo[] directories = dirInfo.EnumerateDirectories().ToArray();
                    foreach (DirectoryInfo dir in directories)
                    {
                        // A directory that cannot be deleted, for example one still in use, is
                        // skipped so the rest are still processed.
                        try
                        {
                            // Deletes directories created more than two hours ago: at 14:00, one
                            // made at 11:30 is removed and one made at 12:30 stays.
                            if (dir.CreationTime < DateTime.Now.AddHours(-2))
                            {
                                dir.Delete(true);
                            }
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        public static string GetDConvertAppPath()
        {
            using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software\\Lorbenia\\DConvert"))
            {
                string dconvertAppPath = regKey?.GetValue("ApplicationPath")?.ToString();
                // A missing key or value gives null through the ?. chain, and a path to a file
                // that does not exist is rejected the same way.
                if ((String.IsNullOrWhiteSpace(dconvertAppPath)) || (!File.Exists(dconvertAppPath)))
                {
                    throw new Exception("Unable to get D.Convert application path.");
                }
                return dconvertAppPath;
            }
        }

        public static string CreateTempDir()
        {
            // CreateDirectory also creates the DConvert parent if it is absent; the GUID keeps
            // each session's directory apart.
            String tempDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "DConvert", Guid.NewGuid().ToString());
            if (!Directory.CreateDirectory(tempDir).Exists)
            {
                throw new Exception("Unable to create temporary directory.");
            }
            return tempDir;
        }

        public static void WriteFile(string path, string dataB64)
        {
            File.WriteAllBytes(path, Convert.FromBase64String(dataB64));
        }

        public static void WriteTextFile(string path, string text)
        {
            File.WriteAllText(path, text, Encoding.UTF8);
        }

        public static string ReadFile(string path)
        {
            return Convert.ToBase64String(File.ReadAllBytes(path));
        }

        public static string ReadTextFile(string path)
        {
            try 
            {
                // Missing or unreadable files give String.Empty, so the error message can still be
                // built.
                if (File.Exists(path))
                {
                    return File.ReadAllText(path, Encoding.UTF8);
                }
                return String.Empty;
            }
            catch { return String.Empty; }
        }

        public static bool CheckXmlDocument(string xmlDocument)
        {
            if (String.IsNullOrWhiteSpace(xmlDocument))
            {
                return false;
            }
            XmlDocument doc = new XmlDocument();

            try
            {
                // Checks only that the text is well-formed; any parse exception gives false.
                doc.LoadXml(xmlDocument);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static int RunDConvert(string dconvertAppPath, string workingDir)
        {
            // The working directory is quoted so that a temp path with spaces arrives as one
            // argument.
            ProcessStartInfo startInfo = new ProcessStartInfo
                    {
                        FileName = dconvertAppPath,
                        UseShellExecute = true,
                        Arguments = "\"" + workingDir + "\""
                    };

            using (Process process = Process.Start(startInfo))
            {
                // There is no timeout, so the caller blocks until the converter exits.
                process.WaitForExit();

                return process.ExitCode;
            }
        }
    }
}

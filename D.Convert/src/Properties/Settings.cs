/*
 * Keeps the window state and a first-run flag in an XML file under the data folder. The
 * constructor runs once, when Default is first read, and fills values from the file; a missing
 * file or a value that won't parse leaves that property's default in place. Save creates the
 * folder and rewrites the whole file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace D.Convert.Properties
{
    /// <summary>
    /// The program's user settings, kept in the data folder as 1.0.0.0\user.config (the file whose presence tells
    /// MainForm that the first run is done). They are read when Default is first used and written by Save.
    /// </summary>
    internal sealed class Settings
    {
        private static Settings _default;

        public static Settings Default => _default ??= new Settings();

        private static string FileName => Path.Combine(Common.Settings.PathToAppData, "1.0.0.0", "user.config");

        public FormWindowState WindowState { get; set; } = FormWindowState.Normal;

        public bool FirstRunV3324121001 { get; set; } = true;

        private Settings()
        {
            if (!File.Exists(FileName))
            {
                return;
            }
            // Duplicate setting names make ToDictionary throw, so loading fails rather than
            // choosing one of them.
            var values = XDocument.Load(FileName).Descendants("setting").ToDictionary(s => (string)s.Attribute("name"), s => (string)s.Element("value"));
            // Enum.TryParse also accepts numbers, so "2" gives Maximized.
            if (values.TryGetValue(nameof(WindowState), out var windowState) && Enum.TryParse(windowState, out FormWindowState state))
            {
                WindowState = state;
            }
            if (values.TryGetValue(nameof(FirstRunV3324121001), out var firstRun) && bool.TryParse(firstRun, out var first))
            {
                FirstRunV3324121001 = first;
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            // XElement writes the enum by name, for example "Maximized", and the bool as "true" or
            // "false", which the constructor's TryParse calls read back.
            new XDocument(new XElement("configuration", new XElement("userSettings", new XElement(typeof(Settings).FullName,
                Setting(nameof(WindowState), WindowState), Setting(nameof(FirstRunV3324121001), FirstRunV3324121001))))).Save(FileName);
        }

        private static XElement Setting(string name, object value) =>
            new XElement("setting", new XAttribute("name", name), new XAttribute("serializeAs", "String"), new XElement("value", value));
    }
}

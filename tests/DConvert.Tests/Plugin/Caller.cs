using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using D.Convert.Common;
using D.Convert.Data;
using Lorbenia.DBridge2Net.DConvert;
using Lorbenia.Zep.DBridge2Net.DBridgeServerPlugin;
using Microsoft.Win32;

namespace DConvert.Tests.Plugin
{
    /// <summary>
    /// A caller of the plug-in, as the DBridge2Net host: its session, initialized, and in the plug-in's working folder
    /// the document and the parameters that its convert puts there before it starts the program on that folder. The
    /// program's own steps then run in a process of their own (InProgram), beginning with Started.
    /// </summary>
    public sealed class Caller
    {
        private readonly ISession _session;

        public string Folder { get; }

        /// <summary>What the program writes on start: where it is, which the plug-in reads to start it.</summary>
        public static void ProgramInstalled()
        {
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Lorbenia\DConvert"))
                key.SetValue("ApplicationPath", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "D.Convert.exe"));
        }

        public Caller(byte[] document, string conversionType)
        {
            ProgramInstalled();
            _session = new DConvertDBridgeServerPlugin().CreateSession(null).Result;
            Call("initialize");
            Folder = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "DConvert")).GetDirectories().OrderBy(d => d.CreationTimeUtc).Last().FullName;
            File.WriteAllBytes(Path.Combine(Folder, "inDataObject.bin"), document);
            File.WriteAllText(Path.Combine(Folder, "inParams.xml"), "<InputParams xmlns=\"http://tempuri.org/Params.xsd\"><ConversionType>" + conversionType + "</ConversionType>"
                + "<ExpectedOutput><WriteToOutput>B64</WriteToOutput></ExpectedOutput></InputParams>");
        }

        public object Call(string method) => _session.OnInvocation(method, new List<object>()).GetAwaiter().GetResult();

        /// <summary>In the program's process: what the program takes from the working folder that it is started on.</summary>
        public static void Started(string folder)
        {
            Settings.PathToInputDir = folder;
            using (var reader = File.OpenRead(Path.Combine(folder, "inParams.xml")))
                Settings.InputParams = (InputParamsCType)new XmlSerializer(typeof(InputParamsCType)).Deserialize(reader);
            Settings.OutputParams = new OutputParamsCType();
            Environment.ExitCode = -1;
        }
    }
}

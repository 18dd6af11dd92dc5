/*
 * Drives the plug-in through a session's OnInvocation, as the DBridge2Net host does. A test calls
 * initialize and then convert while a background task plays the user at the program's windows. It
 * then checks what convert left in the newest working folder and what geterrormessage and the
 * output getters report. The session is a field, so xUnit's new instance per test gives each test
 * an uninitialized session.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Lorbenia.DBridge2Net.DConvert;
using Lorbenia.Zep.DBridge2Net;
using Lorbenia.Zep.DBridge2Net.DBridgeServerPlugin;
using Xunit;

namespace DConvert.Tests.Plugin
{
    /// <summary>The plug-in as the DBridge2Net host calls it, with the program started for real on its working folder.</summary>
    public class PluginTests : TestEnv
    {
        private readonly ISession session = new DConvertDBridgeServerPlugin().CreateSession(null).Result;

        public PluginTests()
        {
            // Writes the program's path to the registry, where the plug-in looks for it before
            // starting it.
            Caller.ProgramInstalled();
        }

        private object Call(string method, params object[] args) => session.OnInvocation(method, args.ToList()).GetAwaiter().GetResult();

        /// <summary>Converts while a user answers the program: Return on its message, and closes its error and main windows.</summary>
        private AppException Convert(string inParams)
        {
            var home = Environment.GetEnvironmentVariable("HOME");
            // The program runs with HOME under the test's Root; the previous value is put back in
            // the finally block.
            Environment.SetEnvironmentVariable("HOME", Path.Combine(Root, "home"));
            var done = new CancellationTokenSource();
            var user = Task.Run(() =>
            {
                // Once a second: close the main window or the error window ("Chyba") if either is
                // open, else press Return on whatever message has the keys.
                while (!done.IsCancellationRequested)
                {
                    Thread.Sleep(1000);
                    var window = Desktop.Window("D.Convert") ?? Desktop.Window("Chyba");
                    if (window != null) Desktop.Close(window);
                    else Desktop.Xdotool("key Return");
                }
            });
            try
            {
                // The document is the UTF-8 bytes of "dokument" in Base64, and convert must fail
                // with an AppException.
                return Assert.Throws<AppException>(() => Call("convert", System.Convert.ToBase64String(Encoding.UTF8.GetBytes("dokument")), inParams));
            }
            finally
            {
                // Stop and wait for the user task before HOME is restored, so that it presses no
                // keys after this conversion ends.
                done.Cancel();
                user.Wait();
                Environment.SetEnvironmentVariable("HOME", home);
            }
        }

        /// <summary>
        /// The newest directory under the temp DConvert folder by creation time, taken as the one
        /// that initialize made.
        /// </summary>
        private static string WorkingFolder => new DirectoryInfo(Path.Combine(Path.GetTempPath(), "DConvert")).GetDirectories().OrderBy(d => d.CreationTimeUtc).Last().FullName;

        [Fact]
        public void The_program_runs_on_the_working_folder_and_its_licence_refusal_ends_the_conversion()
        {
            Assert.Null(Call("initialize"));
            var inParams = "<InputParams xmlns=\"http://tempuri.org/Params.xsd\"><ConversionType>LocalToExternal</ConversionType>"
                + "<ExpectedOutput><WriteToOutput>B64</WriteToOutput></ExpectedOutput></InputParams>";

            var refusal = Convert(inParams);

            // Closing the window without a conversion is the program's code 610 (of which a Linux process keeps the
            // low 8 bits); it wrote no outputs.
            Assert.Equal(610 & 0xFF, refusal.Value);
            // Convert wrote the document decoded from Base64, so the file holds the plain text.
            Assert.Equal("dokument", File.ReadAllText(Path.Combine(WorkingFolder, "inDataObject.bin")));
            Assert.Equal(inParams, File.ReadAllText(Path.Combine(WorkingFolder, "inParams.xml")));
            Assert.Equal("DConvertInvoker.methodConvert 3: D.Convert error detail: ", Call("geterrormessage"));
            Assert.Equal("Súbor OutParams.xml sa nenašiel.", Assert.Throws<AppException>(() => Call("getoutparams")).Message);
            Assert.Equal("Súbor OutDataObject.asice sa nenašiel.", Assert.Throws<AppException>(() => Call("getoutdataobjectb64")).Message);
            Assert.Equal("Súbor ConversionRecord.asice sa nenašiel.", Assert.Throws<AppException>(() => Call("getconversionrecordb64")).Message);
        }

        [Fact]
        public void Parameters_of_another_shape_are_reported_by_the_program_with_its_error_text()
        {
            Call("initialize");

            var error = Convert("<Parametre><Typ>E2L</Typ></Parametre>");

            // 520 is also cut to its low byte: 520 & 0xFF = 8, as 610 & 0xFF = 98 above.
            Assert.Equal(520 & 0xFF, error.Value);
            var message = (string)Call("geterrormessage");
            Assert.StartsWith("DConvertInvoker.methodConvert 3: D.Convert error detail: Vstupné parametre (inParams.xml) nie je možné načítať.", message);
            Assert.Contains("InvalidOperationException", message);
        }

        [Fact]
        public void Calls_before_initialize_and_unknown_methods_are_refused()
        {
            // Without initialize, convert throws only a general message, while geterrormessage
            // names step 2 and the cause.
            Assert.Equal("Počas operácie nastala neočakávaná chyba.", Assert.Throws<AppException>(() => Call("convert", "", "")).Message);
            Assert.Equal("DConvertInvoker.methodConvert 2: The plugin is not initialized.", Call("geterrormessage"));

            var unknown = Assert.Throws<DBridgeException>(() => Call("podpis", 1, null));
            Assert.Equal(DBridgeException.DB_UNKNOWN_METHOD, unknown.Code);
            // The refusal lists each argument's runtime type, with null written as "null".
            Assert.Equal("Unknown method sk.lorbenia.dconvert: podpis(System.Int32,null)", unknown.Message);
        }
    }
}

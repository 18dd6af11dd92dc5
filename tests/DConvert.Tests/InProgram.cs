using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Xunit;

namespace DConvert.Tests
{
    /// <summary>
    /// Runs a test's steps in a process of its own whose program folder is the test output, where the program's files
    /// lie (Settings.PathToExeFolder is the folder of the running executable, which under the test host is the SDK's).
    /// The process shares the test's data folder and certificate stores through the environment.
    /// </summary>
    public static class InProgram
    {
        /// <summary>Runs the public static method of the given type with string arguments; its output is returned.</summary>
        public static string Run(Type type, string method, params string[] args)
        {
            var exe = typeof(InProgram).Assembly.Location;
            var mono = Type.GetType("Mono.Runtime") != null;
            var arguments = string.Join(" ", new[] { type.FullName + "." + method }.Concat(args).Select(a => "\"" + a + "\""));
            using (var process = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            }))
            {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, output + error.Result);
                return output;
            }
        }

        [STAThread]
        public static int Main(string[] args)
        {
            var name = args[0];
            var type = typeof(InProgram).Assembly.GetType(name.Substring(0, name.LastIndexOf('.')), true);
            try
            {
                type.GetMethod(name.Substring(name.LastIndexOf('.') + 1)).Invoke(null, args.Skip(1).ToArray<object>());
                return 0;
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return 1;
            }
        }
    }
}

/*
 * Runs the real program under Mono as a separate process, with its home, data and config folders
 * moved under the test root, so that the data folder, registry keys and user.config it writes land
 * there. StartAndEnd presses Return once a second to answer the licence refusal until a visible
 * window titled exactly D.Convert appears, runs the test's own steps against the running process,
 * and kills it in the end. One test checks what a first start writes and that the time-stamp
 * services are reset only when user.config is missing; the other checks that an exception left by
 * a handler is shown while the program keeps running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using D.Convert.Common;
using D.Convert.Data.KonfiguraciaV31;
using Xunit;

namespace DConvert.Tests.Program
{
    /// <summary>The program itself (mono D.Convert.exe) on a home and data folder of the test's own.</summary>
    public class ProgramStartTests : TestEnv
    {
        private string Home => Path.Combine(Root, "home");

        /// <summary>Starts the program, answers its licence refusal and waits for the main window; then does what the user does, and ends it.</summary>
        private void StartAndEnd(Action<Process> use = null)
        {
            // The executable is taken from the test's own folder, and Root is passed as its
            // argument; both paths are quoted so that spaces do not split them.
            var program = new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "D.Convert.exe")}\" \"{Root}\"") { UseShellExecute = false };
            program.EnvironmentVariables["HOME"] = Home;
            program.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(Root, "data");
            program.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(Home, ".config");
            // Makes Mono ignore case and backslashes in the program's paths.
            program.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = Process.Start(program))
            {
                try
                {
                    // The main window shows once the refusal is answered.
                    var shown = false;
                    // At most 60 tries one second apart; the loop also stops once the window shows
                    // or the program exits.
                    for (var i = 0; i < 60 && !shown && !process.HasExited; i++)
                    {
                        Thread.Sleep(1000);
                        Run("xdotool", "key Return");
                        // The title is anchored at both ends; xdotool prints a window id only when
                        // one matches.
                        shown = Run("xdotool", "search --onlyvisible --name ^D.Convert$").Trim().Length > 0;
                    }
                    Assert.True(shown, "the main window did not show");
                    use?.Invoke(process);
                }
                finally
                {
                    // The program is killed even when an assert fails, so no process is left
                    // running.
                    if (!process.HasExited) process.Kill();
                    process.WaitForExit();
                }
            }
        }

        private static string Run(string file, string arguments)
        {
            using (var p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // Standard output is read to its end before waiting, so a full pipe cannot stall
                // the child.
                var output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void The_first_start_makes_the_data_folder_and_registry_keys_and_a_second_start_keeps_them()
        {
            // Deleting the data folder makes the next start a first one.
            Directory.Delete(Settings.PathToAppData, true);
            StartAndEnd();

            foreach (var file in new[] { "Konfiguracia.xml", "Ciselniky.xml", "ZaznamyOKonverzii.sqlite", "Update.log", Path.Combine("1.0.0.0", "user.config") })
                Assert.True(File.Exists(Path.Combine(Settings.PathToAppData, file)), file);
            var keys = File.ReadAllText(Path.Combine(Home, ".mono", "registry", "CurrentUser", "software", "lorbenia", "dconvert", "values.xml"));
            Assert.Contains(Settings.PathToAppData, keys);
            Assert.Contains("D.Convert.exe", keys);
            Assert.Contains("<value>false</value>", File.ReadAllText(Path.Combine(Settings.PathToAppData, "1.0.0.0", "user.config")));

            // A first run over an older settings file brings its time-stamp services back to the shipped, local ones.
            var log = File.ReadAllText(Path.Combine(Settings.PathToAppData, "Update.log"));
            var konfiguracia = Settings.Konfiguracia;
            konfiguracia.TimestampAuthority.First(a => a.Id == 5).TimestampUrl = "https://tsa.example/";
            Settings.Konfiguracia = konfiguracia;
            // The changed address goes unnoticed while user.config exists: the log stays the same.
            StartAndEnd();
            Assert.Equal(log, File.ReadAllText(Path.Combine(Settings.PathToAppData, "Update.log")));

            // With user.config gone, the start counts as a first run again and resets the
            // time-stamp addresses, which the log and the stored settings then show.
            File.Delete(Path.Combine(Settings.PathToAppData, "1.0.0.0", "user.config"));
            StartAndEnd();
            Assert.Contains("TimestampAuthority.TimestampUrl updated.", File.ReadAllText(Path.Combine(Settings.PathToAppData, "Update.log")));
            var stored = new Konfiguracia();
            stored.ReadXml(Path.Combine(Settings.PathToAppData, "Konfiguracia.xml"));
            Assert.All(stored.TimestampAuthority, a => Assert.StartsWith("http://127.0.0.1:", a.TimestampUrl));
        }

        [Fact]
        public void An_exception_that_a_window_handler_leaves_is_shown_and_the_program_goes_on()
        {
            StartAndEnd(program =>
            {
                // A double-click on the about tab's caption reveals the signing tab, then fails to start explorer.exe. The
                // pointer goes back to the middle of the screen, where the next program's message box takes the keys.
                for (var i = 0; i < 5; i++)
                {
                    Desktop.Xdotool("key ctrl+Tab");
                    Thread.Sleep(300);
                }
                var caption = "";
                // Up to 20 tries half a second apart, for a visible window whose title begins with
                // the program name and a space.
                for (var i = 0; i < 20 && caption.Length == 0; i++, Thread.Sleep(500))
                    caption = Desktop.Xdotool("search --onlyvisible --name \"^D\\.Convert \"");
                // Two clicks 80 ms apart at 10,10 inside the window make the double-click, and the
                // pointer is then moved back.
                Desktop.Xdotool($"mousemove --window {caption} 10 10 click --repeat 2 --delay 80 1 mousemove --polar 0 0");
                string error = null;
                // Waits up to 20 tries half a second apart for the error window titled "Chyba";
                // Window gives null until it shows.
                for (var i = 0; i < 20 && (error = Desktop.Window("Chyba")) == null; i++)
                    Thread.Sleep(500);
                Assert.NotNull(error);
                Desktop.Close(error);
                Thread.Sleep(1000);
                // After the error is closed the process must still run and its main window still
                // be there.
                Assert.False(program.HasExited);
                Assert.NotNull(Desktop.Window("D.Convert"));
            });
        }
    }
}

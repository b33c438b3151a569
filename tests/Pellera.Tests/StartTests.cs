using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BELLERO;
using Xunit;

namespace Pellera.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Program.Main on its own STA thread, as the program starts, up to the shown main window
        /// with its first folder loaded; then File > Exit, which saves the settings and ends Main.
        /// The test host's command line is more than one path, so the program reports it (and the
        /// path it can't parse) in error dialogs before it opens its fallback folder: those are
        /// closed like a user would.
        /// </summary>
        [Fact]
        public void StartShowsTheMainWindowAndExitSavesTheSettingsAndEndsMain()
        {
            var main = typeof(FormMain).Assembly.GetType("Pellera.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            var earlier = FormMain.Get;
            var errors = new List<string>();
            string settings = null;
            DateTime started = DateTime.UtcNow;
            var thread = new Thread(() => main.Invoke(null, null)) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            // Mono's WinForms context posts to one control, made on the first thread that made a
            // control (another test's, which pumps no messages now), so the program's workers
            // would never finish; the program, alone on its thread, runs without that context.
            bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
            WindowsFormsSynchronizationContext.AutoInstall = false;
            thread.Start();

            for (int i = 0; i < 300 && settings == null && thread.IsAlive; i++) {
                Thread.Sleep(200);
                var form = FormMain.Get;
                if (form == earlier || form == null || !form.IsHandleCreated) continue;
                var call = form.BeginInvoke((MethodInvoker)delegate {
                    foreach (var error in Application.OpenForms.OfType<FormError>().ToArray()) {
                        errors.Add(error.Str + " " + error.Err?.Message);
                        error.Close();
                    }
                    if (form.Visible && DocMain.Get.FolderPath != null) {
                        settings = Settings.Get._Path;
                        form.Exit_Click(null, EventArgs.Empty);
                    }
                });
                if (!call.AsyncWaitHandle.WaitOne(30000)) break;
            }

            bool ended = settings != null && thread.Join(30000);
            WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
            Assert.True(settings != null, "no shown main window with a loaded folder; errors: " + string.Join(" | ", errors));
            Assert.True(ended, "Main did not end after File > Exit");
            Assert.True(File.GetLastWriteTimeUtc(settings) >= started.AddSeconds(-1), settings + " was not saved");
        }

        /// <summary>
        /// The program started as a user starts it, with no argument and a new profile (so it
        /// restores the default side tab), in its own process: the test host's command line
        /// can't be emptied. The favourites folder is made as the side panel is built, just before
        /// the main form's restore; the program must still be running some seconds after that.
        /// </summary>
        [Fact]
        public void StartWithNoArgumentAndDefaultSettingsGetsPastTheRestore()
        {
            string home = Path.Combine(Path.GetTempPath(), "pellera-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(home, "Pictures"));
            string exe = typeof(FormMain).Assembly.Location;
            bool mono = Type.GetType("Mono.Runtime") != null;
            var info = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\"" : "") {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
            };
            info.EnvironmentVariables["HOME"] = home;
            info.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            using (var program = Process.Start(info)) {
                var output = program.StandardOutput.ReadToEndAsync();
                var errors = program.StandardError.ReadToEndAsync();
                string favorites = Path.Combine(home, ".config", "BELLERO", "Pellera", "Favorites");
                for (int i = 0; i < 300 && !Directory.Exists(favorites) && !program.HasExited; i++) {
                    Thread.Sleep(200);
                }
                bool running = !program.WaitForExit(8000);
                if (running) program.Kill();
                program.WaitForExit();
                Directory.Delete(home, true);
                Assert.True(running, "the program ended: " + output.Result + errors.Result);
            }
        }
    }
}

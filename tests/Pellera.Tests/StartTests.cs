using System;
using System.Collections.Generic;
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
    }
}

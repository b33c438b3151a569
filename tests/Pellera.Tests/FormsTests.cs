using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Pellera.Tests
{
    /// <summary>
    /// The forms and panels that take their texts and layout from their own .resx
    /// (ComponentResourceManager.ApplyResources), opened as the program opens them.
    /// </summary>
    public class FormsTests
    {
        static readonly string[] Names = {
            "BELLERO.FormBookmark", "BELLERO.FormError", "BELLERO.FormQuery", "BELLERO.FormRegist",
            "BELLERO.FormRegistered", "Pellera.FormAbout", "Pellera.FormCreateFolder", "Pellera.FormLoadImages",
            "Pellera.FormMosaic", "Pellera.FormPassword", "Pellera.FormSelectFolder",
            "Pellera.FormSettings", "Pellera.FormSpotlight", "Pellera.FormUnsharp", "Pellera.FormWipe",
            "Pellera.PanelMenu", "Pellera.PanelPlay", "Pellera.PanelSide",
        };

        [Fact]
        public void EveryControlIsLabelledAndInsideItsParent()
        {
            // Mono's WinForms context posts to the first thread that made a control, another
            // test's, which pumps no messages now: the forms here run without it.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // The main form is made first, as the program makes it: the dialogs read its view.
            // Its own .resx holds only its context menus, which are checked for their texts.
            var main = new FormMain();
            foreach (var name in new[] { "contextMenuStripImage", "contextMenuStripSpace" })
                foreach (ToolStripItem item in ((ContextMenuStrip)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).Items)
                    Assert.True(item is ToolStripSeparator || item.Text.Length > 0, $"FormMain: {item.Name} has no text");
            var program = Assembly.Load("Pellera");
            foreach (var type in Names.Select(n => program.GetType(n, true))) {
                var ctor = type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .OrderBy(c => c.GetParameters().Length).First();
                var control = (Control)ctor.Invoke(new object[ctor.GetParameters().Length]);
                var form = control as Form ?? new Form { ClientSize = control.Size };
                if (form != control) form.Controls.Add(control);
                try {
                    form.Show();
                    Application.DoEvents();
                    Check(form, type.Name);
                } finally {
                    form.Dispose();
                }
            }
            main.Dispose();
            WindowsFormsSynchronizationContext.AutoInstall = true;
        }

        static void Check(Control parent, string form)
        {
            foreach (Control c in parent.Controls) {
                if (!c.Visible) continue;
                if (!(c is TabPage || c is SplitterPanel)) {
                    Assert.True(c.Width > 0 && c.Height > 0 && parent.ClientRectangle.Contains(c.Bounds),
                        $"{form}: {c.Name} {c.Bounds} lies outside {parent.Name} {parent.ClientRectangle}");
                }
                if ((c is ButtonBase b && b.Image == null) || c is GroupBox) {
                    Assert.False(string.IsNullOrEmpty(c.Text), $"{form}: {c.Name} has no text");
                }
                if (c is TabControl tabs) {
                    foreach (TabPage page in tabs.TabPages) {
                        Assert.False(string.IsNullOrEmpty(page.Text), $"{form}: {page.Name} has no text");
                        tabs.SelectedTab = page;
                        Application.DoEvents();
                        Check(page, form);
                    }
                } else {
                    Check(c, form);
                }
            }
        }
    }
}

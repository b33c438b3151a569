using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Pellera.Tests
{
    public class FormsTests
    {
        [Fact]
        public void TheMainFormsContextMenusAreLabelled()
        {
            // Mono's WinForms context posts to the first thread that made a control, another
            // test's, which pumps no messages now: the form here runs without it.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // The main form's own .resx holds only its context menus, which are checked for their texts.
            using (var main = new FormMain())
                foreach (var name in new[] { "contextMenuStripImage", "contextMenuStripSpace" })
                    foreach (ToolStripItem item in ((ContextMenuStrip)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).Items)
                        Assert.True(item is ToolStripSeparator || item.Text.Length > 0, $"FormMain: {item.Name} has no text");
            WindowsFormsSynchronizationContext.AutoInstall = true;
        }
    }
}

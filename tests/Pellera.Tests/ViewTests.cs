/*
 * Tests ViewMain as FormMain builds it. The constructor sizes the form to 800x600, writes ten
 * empty .jpg files to a temp folder, lists them and loads them into DocMain with index 7 as the
 * opened target. xunit makes a new instance for each test, so every test starts from that state.
 * The tests drive the view's timer by calling timer_Tick directly, and drive input by invoking the
 * protected mouse handlers and setting Shift in Mono's keyboard state table.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BELLERO;
using Xunit;

namespace Pellera.Tests
{
    // The view as FormMain builds and joins it, on a folder of empty files (their loads fail,
    // which finishes them); the tests run the view's timer tick themselves.
    public class ViewTests : IDisposable
    {
        readonly FormMain main;
        readonly ViewMain view;
        readonly string dir;

        public ViewTests()
        {
            // Making a control installs a WinForms context, on which xunit's continuations would wait.
            var context = SynchronizationContext.Current;
            main = new FormMain();
            SynchronizationContext.SetSynchronizationContext(context);
            // The layout depends on the client size, and the frame counts asserted below hold for
            // this size.
            main.ClientSize = new Size(800, 600);
            view = main.MainView;

            dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // The names alternate a0, b1, a2 and so on, so the sorted list has all the "a" files
            // before all the "b" files.
            for (int i = 0; i < 10; i++)
                File.WriteAllBytes(Path.Combine(dir, (i % 2 == 0 ? "a" : "b") + i + ".jpg"), new byte[0]);
            var list = new TargetListTask { Idl = ItemIDList.FromPath(dir) };
            list.Exec();
            // Index 7 is b5.jpg in the sorted list, and the layout has to keep it in view.
            DocMain.Get.AddTargets(list.List, new DocChangeEventArgs(DocChangeType.Load) { Index = 7 });
        }

        public void Dispose()
        {
            main.Dispose();
        }

        int[] Shown()
        {
            // Maps each laid-out frame to the index of its target in Targets.
            return view.LayoutNow.Frames.Select(f => view.Targets.IndexOf(f.Target)).ToArray();
        }

        void TickUntil(Func<bool> done)
        {
            // Ticks for up to 10 seconds, sleeping briefly between ticks so that background loads
            // can finish. A timeout fails at the final assert.
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 10000)
            {
                view.timer_Tick(null, EventArgs.Empty);
                Thread.Sleep(5);
            }
            Assert.True(done());
        }

        [Fact]
        public void ADocumentChangeLaysOutItsTargetsWithTheOpenedOneInView()
        {
            Assert.Equal(new[] { "a0.jpg", "a2.jpg", "a4.jpg", "a6.jpg", "a8.jpg", "b1.jpg", "b3.jpg", "b5.jpg", "b7.jpg", "b9.jpg" },
                view.Targets.Select(t => t.Name));
            Assert.Equal(4, view.LayoutNow.Param.FrameCount);   // 2 rows of 2 square cells
            // b5.jpg at index 7 is shown in the page that starts at 6, which holds the last four
            // targets.
            Assert.Equal(new[] { 6, 7, 8, 9 }, Shown());
        }

        [Fact]
        public void PagingAndTheSlideshowStepOnTheTickAndLoopWrapsAround()
        {
            // One wheel step back moves the first index from 6 to 2, which is one page of four.
            view.PageDelta(WinUtil.WheelDelta(true));
            TickUntil(() => view.LayoutNow.FirstTargetIndex == 2);
            Assert.Equal(new[] { 2, 3, 4, 5 }, Shown());

            int period = Settings.Get.SlideShowPeriod;
            // A period of 0 lets every tick step the slideshow. The shared setting is restored in
            // finally.
            Settings.Get.SlideShowPeriod = 0;
            try
            {
                view.Loop = true;
                view.Playing = true;
                // From 2 the slideshow reaches the last page at 6, then Loop wraps it to 0, and
                // Playing stays true after the wrap.
                TickUntil(() => view.LayoutNow.FirstTargetIndex == 6);
                TickUntil(() => view.LayoutNow.FirstTargetIndex == 0);
                Assert.True(view.Playing);
            }
            finally
            {
                view.Playing = false;
                Settings.Get.SlideShowPeriod = period;
            }
        }

        [Fact]
        public void ASearchTextHidesTheTargetsItDoesNotMatchAndABadOneChangesNothing()
        {
            // "^B" with IgnoreCase keeps only the names that start with b, so the "a" targets
            // leave Targets.
            view.SearchSetting = new SearchSetting("^B", SearchOption.IgnoreCase);
            Assert.Equal(new[] { "b1.jpg", "b3.jpg", "b5.jpg", "b7.jpg", "b9.jpg" }, view.Targets.Select(t => t.Name));
            // The indices now point into the filtered list: b3, which was at 6, is now at 1 and is
            // still the first one shown.
            Assert.Equal(new[] { 1, 2, 3, 4 }, Shown());   // b3 stays first

            // "(" does not parse as a pattern, so SearchErr is set and the five targets from
            // before stay.
            view.SearchSetting = new SearchSetting("(", SearchOption.IgnoreCase);
            Assert.NotNull(view.SearchErr);
            Assert.Equal(5, view.Targets.Count);
        }

        [Fact]
        public void AClickSetsTheAnchorAndAShiftClickSelectsUpToIt()
        {
            Frame[] frames = view.LayoutNow.Frames;
            // frames[0] is b3.jpg, and a plain click sets the anchor without selecting anything.
            Click(frames[0]);
            Assert.Empty(view.Targets.Where(t => t.IsSelected));
            SetShift(true);
            try
            {
                // The shift-click selects from the anchor to frames[2], which gives b3, b5 and b7.
                Click(frames[2]);
            }
            finally
            {
                SetShift(false);
            }
            Assert.Equal(new[] { "b3.jpg", "b5.jpg", "b7.jpg" }, view.Targets.Where(t => t.IsSelected).Select(t => t.Name));
        }

        [Fact]
        public void AFolderTypedWithoutTheFinalSeparatorOpensThatFolder()
        {
            string sub = Path.Combine(dir, "sub");
            Directory.CreateDirectory(sub);
            File.WriteAllBytes(Path.Combine(sub, "c.jpg"), new byte[0]);
            var menu = main.Controls.OfType<PanelMenu>().Single();
            // The address is given without a final separator.
            menu.Address = sub;
            // Enter is sent as WM_KEYDOWN through PreProcessMessage, the way the combo box gets
            // its keys.
            var enter = Message.Create(IntPtr.Zero, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);   // WM_KEYDOWN
            menu.Controls.Find("comboBoxAddress", true)[0].PreProcessMessage(ref enter);
            var watch = Stopwatch.StartNew();
            // The folder loads asynchronously, so messages are pumped until FolderPath is set or
            // 10 seconds pass.
            while (DocMain.Get.FolderPath == null && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Assert.Equal(new[] { "c.jpg" }, view.Targets.Select(t => t.Name));
        }

        void Click(Frame frame)
        {
            // Clicks the centre of the frame's rectangle. The protected OnMouseDown and then
            // OnMouseUp are called through reflection.
            var e = new MouseEventArgs(MouseButtons.Left, 1, frame.Rect.X + frame.Rect.Width / 2, frame.Rect.Y + frame.Rect.Height / 2, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { e });
        }

        // Mono's X11 keyboard keeps the state that Control.ModifierKeys reads.
        static void SetShift(bool down)
        {
            // Walks from XplatUI's driver to its keyboard and then to that keyboard's
            // key_state_table.
            const BindingFlags all = BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            object driver = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetField("driver", all).GetValue(null);
            object keyboard = driver.GetType().GetField("Keyboard", all).GetValue(driver);
            var state = (byte[])keyboard.GetType().GetField("key_state_table", all).GetValue(keyboard);
            // The 0x80 bit in the ShiftKey entry marks Shift as down, and 0 releases it. The table
            // is process-wide, which is why callers reset it in finally.
            state[(int)Keys.ShiftKey] = (byte)(down ? 0x80 : 0);
        }
    }
}

/*
 * Runs the program's loading pieces synchronously on temporary files. ImageLoader is run on a GIF,
 * an empty folder and a password-protected zip entry. ShellListNextTask steps to the next sibling
 * folder, and LoadImageManager decides which targets to load, in what order and at what size.
 * Failures are read back from Info.Err or Err, not caught as exceptions from Exec. Password
 * prompts are set to canceled for the zip test and reset in finally.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using BELLERO;
using BELLERO.Archive;
using BELLERO.Imaging;
using BELLERO.ImageLoaderNS;
using Xunit;

namespace Pellera.Tests
{
    public class LoaderTests
    {
        static string TempFile(string ext)
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ext);
        }

        /// <summary>
        /// Encodes a blank w×h bitmap as GIF bytes, so the loader has a real image of a known size.
        /// </summary>
        static byte[] Gif(int w, int h)
        {
            using (var bitmap = new Bitmap(w, h))
            using (var ms = new MemoryStream())
            {
                bitmap.Save(ms, ImageFormat.Gif);
                return ms.ToArray();
            }
        }

        static ImageLoader Run(ImageLoader loader)
        {
            // Exec runs the load on the calling thread, so the task is asserted complete straight
            // after it returns.
            loader.Exec();
            Assert.True(loader.IsCompleted);
            return loader;
        }

        [Fact]
        public void OnlyInfoReadsTheSizeAndStopsBeforePixels()
        {
            string path = TempFile(".gif");
            File.WriteAllBytes(path, Gif(3, 2));
            var loader = Run(new ImageLoader { Path = path, Option = ImageLoaderOption.OnlyInfo });
            Assert.Null(loader.Info.Err);
            Assert.Equal(new Size(3, 2), loader.Info.Size);
            // OnlyInfo reads the size without decoding frames, so Count is 0 and IsMemory is
            // false.
            Assert.Equal(0, loader.Count);
            Assert.False(loader.IsMemory);
        }

        [Fact]
        public void AFolderWithNoImageEndsInInfoErrNotAnException()
        {
            string path = TempFile("");
            Directory.CreateDirectory(path);
            // A folder path with a resize target ends with the no-image-folder message in
            // Info.Err, not a thrown exception.
            var loader = Run(new ImageLoader { Path = path, ResizeWidth = 100, ResizeHeight = 100 });
            Assert.Equal(Pellera.Properties.Resources.StringErrNoImageFolder, loader.Info.Err.Message);
            Assert.Equal(0, loader.Count);
        }

        [Fact]
        public void AnEncryptedEntryWithoutItsPasswordEndsInWrongPassword()
        {
            string path = TempFile(".zip");
            using (var zip = new Ionic.Zip.ZipFile())
            {
                zip.Password = "secret";
                zip.AddEntry("a.gif", Gif(3, 2));
                zip.Save(path);
            }
            var archiver = new ArchiverZip();
            archiver.Open(path);
            // With every prompt canceled, the loader gets no password and does not ask for one.
            // ClearCanceled in finally undoes this for other tests.
            PasswordManager.Get.SetCanceledAll();
            try
            {
                var loader = Run(new ImageLoader { ArchiveEntry = archiver.FindEntry("a.gif"), Option = ImageLoaderOption.OnlyInfo });
                Assert.IsType<ArchiveWrongPasswordException>(loader.Info.Err);
            }
            finally
            {
                PasswordManager.Get.ClearCanceled();
                archiver.Dispose();
            }
        }

        [Fact]
        public void NextFolderSkipsEmptyFoldersOnlyWhenAsked()
        {
            string root = TempFile("");
            foreach (var d in new[] { "a", "b", "c" })
                Directory.CreateDirectory(Path.Combine(root, d));
            File.WriteAllBytes(Path.Combine(root, "a", "1.jpg"), new byte[0]);
            File.WriteAllBytes(Path.Combine(root, "c", "2.jpg"), new byte[0]);
            // Any path that is an existing directory counts as a folder, and anything else counts
            // as a non-target.
            ShellListTask.CheckHandler folders = (f, idl) =>
                Directory.Exists(f.GetDisplayNameOf(idl, SHGDN.FORPARSING)) ? SLT_CHECK.FOLDER : SLT_CHECK.NON_TARGET;

            foreach (bool skipEmpty in new[] { true, false })
            {
                var next = new ShellListNextTask(new TargetListTask())
                {
                    Idl = ItemIDList.FromPath(Path.Combine(root, "a")), Skip = 1, SkipEmptyFolder = skipEmpty, Check = folders,
                };
                next.Exec();
                Assert.Null(next.Err);
                Assert.Equal(Path.Combine(root, skipEmpty ? "c" : "b"), next.Idl.Path());
                // The count is 1 for c, which holds 2.jpg, and 0 for the empty b.
                Assert.Equal(skipEmpty ? 1 : 0, next.ListTask.Count);
            }
        }

        [Fact]
        public void ManagerLoadsVisibleFramesThenTheMotionThenPreloadsAlternately()
        {
            var targets = new TargetList();
            for (int i = 0; i < 8; i++)
                targets.Add(new Target { info = new ImageInfo { Width = 400, Height = 300 } });
            // Target 4 already holds its bitmap at the size it is drawn.
            targets[4].SetInfo(targets[4].info, false);
            targets[4].SetResizedBitmap(0, new ImageInfoPerFrame(), new Bitmap(200, 150), null);

            // EndTargetIndex is one past the last frame: 6 for frames 3, 4 and 5. Target 5's image
            // rect is empty.
            var layout = new Layout { BeginTargetIndex = 3, EndTargetIndex = 6 };
            layout.Frames = new[] { 3, 4, 5 }.Select(i => new Frame
            {
                Target = targets[i],
                Rect = new Rectangle(0, 0, 200, 200),
                ImageRect = i == 5 ? Rectangle.Empty : new Rectangle(0, 25, 200, 150),
            }).ToArray();
            // The motion begins from a layout over targets 2..6, so 2 and 6 are loaded as
            // thumbnails for the motion.
            var motion = new LayoutMotionLinear { LayoutBegin = new Layout { BeginTargetIndex = 2, EndTargetIndex = 7 } };

            var manager = new LoadImageManager
            {
                Targets = targets, Layout = layout, LayoutMotion = motion,
                Limitter = new MemoryLimitter(1 << 30), ThumbnailWidth = 64, ThumbnailHeight = 48,
            };
            // The order is the visible frames without a bitmap (3, then 5), then the motion's
            // extra targets 2 and 6 as thumbnails. Preloads follow, alternating forward and back
            // from the range: 7, then 1, then 0, since 7 is the last target.
            var loaders = manager.SetupTasks().Cast<ImageLoader>().ToList();
            var order = loaders.Select(l => (LoadParam)l.Param)
                .Select(p => (targets.IndexOf(p.Target), p.IsThumbnail, p.IsPreload));
            Assert.Equal(new[] {
                (3, false, false), (5, false, false),
                (2, true, false), (6, true, false),
                (7, true, true), (1, true, true), (0, true, true),
            }, order);
            // Target 3 is resized to its 200×150 image rect, while target 5, whose image rect is
            // empty, takes its 200×200 frame. Thumbnails use the manager's 64×48.
            Assert.Equal(new Size(200, 150), new Size(loaders[0].ResizeWidth, loaders[0].ResizeHeight));
            Assert.Equal(new Size(200, 200), new Size(loaders[1].ResizeWidth, loaders[1].ResizeHeight));
            Assert.Equal(new Size(64, 48), new Size(loaders[2].ResizeWidth, loaders[2].ResizeHeight));
        }
    }
}

/*
 * Binds five performance combo boxes of the settings form to a Settings object. The constructor
 * fills the drop-down choices. SetSettings must come before UpdateCtrl or UpdateData, because both
 * use the stored settings. UpdateCtrl shows the current values and UpdateData parses them back.
 * Invalid input raises a ControlException naming the offending box, and fields handled before that
 * box are already written to settings.
 */
using System.Windows.Forms;
using BELLERO;

namespace Pellera
{
    internal class SettingSetterOptimize : SettingSetter
    {
        public SettingSetterOptimize(FormSettings form,
            ComboBox comboBoxThreadCount,
            ComboBox comboBoxThumbnailSize,
            ComboBox comboBoxBufferSize,
            ComboBox comboBoxBufferingCount,
            ComboBox comboBoxBufferingSize)
        {
            this.form = form;
            this.comboBoxThreadCount = comboBoxThreadCount;
            this.comboBoxThumbnailSize = comboBoxThumbnailSize;
            this.comboBoxBufferSize = comboBoxBufferSize;
            this.comboBoxBufferingCount = comboBoxBufferingCount;
            this.comboBoxBufferingSize = comboBoxBufferingSize;

            // memorySizes supplies the list for both the buffer size box and the buffering size
            // box.
            FormUtil.AddInts(comboBoxThreadCount, threadCounts);
            FormUtil.AddInts(comboBoxThumbnailSize, imageSizes);
            FormUtil.AddInts(comboBoxBufferSize, memorySizes);
            FormUtil.AddInts(comboBoxBufferingCount, fileCounts);
            FormUtil.AddInts(comboBoxBufferingSize, memorySizes);
        }

        public override void SetSettings(object settings)
        {
            // An argument that is not a Settings leaves settings null.
            this.settings = settings as Settings;
        }

        public override void UpdateEnableCtrl()
        {
            // One flag from ProductManager enables or disables all five boxes together.
            bool canEdit = ProductManager.Get.CanOptimize();

            comboBoxThreadCount.Enabled = canEdit;
            comboBoxThumbnailSize.Enabled = canEdit;
            comboBoxBufferSize.Enabled = canEdit;
            comboBoxBufferingCount.Enabled = canEdit;
            comboBoxBufferingSize.Enabled = canEdit;
        }

        public override void UpdateCtrl()
        {
            comboBoxThreadCount.Text = settings.ThreadCount.ToString();
            comboBoxThumbnailSize.Text = settings.ThumbnailSize.ToString();
            comboBoxBufferSize.Text = settings.BufferSizeMByte.ToString();
            comboBoxBufferingCount.Text = settings.BufferingCount.ToString();
            comboBoxBufferingSize.Text = settings.BufferingSizeMByte.ToString();
        }

        public override void UpdateData()
        {
            // Thread count is checked against the Default limits, and the error message shows both
            // limits.
            int threadCount = FormUtil.ParseInt(comboBoxThreadCount);

            if (!Util.InRange(threadCount, Default.MinThreadCount, Default.MaxThreadCount))
            {
                string message = string.Format(Properties.Resources.StringErrorThreadCountOutOfRange, Default.MinThreadCount, Default.MaxThreadCount);
                throw new ControlException(comboBoxThreadCount, message);
            }

            settings.ThreadCount = threadCount;

            settings.ThumbnailSize = FormUtil.ParseInt(comboBoxThumbnailSize, 50, 999);

            long bufferSize = FormUtil.ParseLong(comboBoxBufferSize);

            // Buffer size is in megabytes. Values beyond 0x800 (2048) are rejected outright.
            // Values beyond 0x400 (1024) need a Yes from the user, and a refusal throws a cancel
            // error on the same box. For example, 1536 passes the first check, triggers the
            // question, and is stored only after Yes.
            if (!Util.InRange(bufferSize, 0x00L, 0x800L))
            {
                throw new ControlException(comboBoxBufferSize, Properties.Resources.StringErrBufferSizeOutOfRange);
            }

            if (!Util.InRange(bufferSize, 0x00L, 0x400L))
            {
                DialogResult dr = FormQuery.QueryYesNoS(form, Properties.Resources.StringQueryBufferSizeOutOfSafe);
                if (dr != DialogResult.Yes)
                {
                    throw new ControlException(comboBoxBufferSize, BELLERO.Properties.Resources.StringErrCancelValue);
                }
            }

            settings.BufferSizeMByte = bufferSize;

            // Buffering count and size are parsed here without range bounds.
            settings.BufferingCount = FormUtil.ParseInt(comboBoxBufferingCount);
            settings.BufferingSizeMByte = FormUtil.ParseLong(comboBoxBufferingSize);
        }


        private FormSettings form;
        private ComboBox comboBoxThreadCount;
        private ComboBox comboBoxThumbnailSize;
        private ComboBox comboBoxBufferSize;
        private ComboBox comboBoxBufferingCount;
        private ComboBox comboBoxBufferingSize;

        private Settings settings;

        private int[] threadCounts = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
        private int[] imageSizes = new int[] { 100, 120, 200, 240, 300, 320, 360 };
        private int[] memorySizes = new int[] { 0, 128, 256, 512, 768, 1024, 1536 };
        private int[] fileCounts = new int[] { 0, 10, 20, 50, 100, 200, 400, 800, 1000, 2000 };
    }
}

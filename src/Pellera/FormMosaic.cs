/*
 * Modeless dialog that edits a mosaic cell size and a grid spacing, held in the public MosaicSize
 * and MosaicGrid fields. Each combo box and track bar handler reads its control, calls SetSize or
 * SetGrid, and copies the value to the paired control. SetSize and SetGrid raise Changed only when
 * a value actually differs, so echoes from syncing the controls stop there. The initialized flag
 * keeps the handlers idle until FormMosaic_Shown has filled the controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BELLERO;

 namespace Pellera
{
    public partial class FormMosaic : Form
    {
        ////////////////////////////////////////////////////////////////
        // events

        public event EventHandler Changed;

        ////////////////////////////////////////////////////////////////

        public int MosaicSize = 4;
        /// <summary>
        /// A grid of 0 or 1 counts as no grid, and UpdateMosaicGridCtrl shows the none text for it.
        /// </summary>
        public int MosaicGrid = 4;

        public FormMosaic()
        {
            InitializeComponent();

            // フォントの上端位置調整
            FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(this.Font.SizeInPoints));
        }

        public void SetSize(int value)
        {
            if (MosaicSize == value)
            {
                return;
            }

            // Changing the size resets the grid to match: SetSize(3) gives size 3 and grid 3,
            // while a size of 1 or less gives grid 0.
            MosaicGrid = MosaicSize = value;
            if (MosaicSize <= 1)
            {
                MosaicGrid = 0;
            }

            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        public void SetGrid(int value)
        {
            if (MosaicGrid == value)
            {
                return;
            }
            MosaicGrid = value;

            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        public void Show(Control control)
        {
            // Paired with the decrement in OnClosed.
            ModelessCounter.Get.Increment();
            Rectangle rc = control.RectangleToScreen(control.ClientRectangle);
            Location = SizeUtil.Centering(rc, Size);
            base.Show(control);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            ModelessCounter.Get.Decrement();
        }

        protected void UpdateMosaicGridCtrl()
        {
            if (MosaicGrid <= 1)
            {
                // Setting Text can raise comboBoxGrid_TextChanged. When MosaicGrid is 0, the none
                // text fails to parse there and SetGrid(0) returns early. A number parses back to
                // the current grid, so the echo raises no second Changed.
                comboBoxGrid.Text = Properties.Resources.StringGridNone;
            }
            else
            {
                comboBoxGrid.Text = NoUtil.FormatNo(MosaicGrid);
            }
            FormUtil.SetTrackbarValue(trackBarGrid, MosaicGrid);
        }

        ////////////////////////////////////////////////////////////////
        // UI Event Handlers
        ////////////////////////////////////////////////////////////////

        private int[] sizes = { 2, 3, 4 };
        /// <summary>
        /// The first entry is the none text, which fails Int32.Parse in comboBoxGrid_TextChanged
        /// and so selects grid 0.
        /// </summary>
        private string[] grids = { 
            Properties.Resources.StringGridNone,
            "2",  "3", "4", "5",  "6",  "7",  "8",  "9",  "10", "20", "30"
        };

        /// <summary>
        /// Set in a finally block so the handlers work even if filling the controls throws; until
        /// then, setup's Text and value assignments do not reach SetSize or SetGrid.
        /// </summary>
        private bool initialized;

        private void FormMosaic_Shown(object sender, EventArgs e)
        {
            try
            {
                FormUtil.AddValues(comboBoxSize, sizes);
                int size = MosaicSize;
                trackBarSize.Maximum = 4;
                FormUtil.SetTrackbarValue(trackBarSize, size);
                comboBoxSize.Text = NoUtil.FormatNo(size);

                FormUtil.AddValues(comboBoxGrid, grids);
                UpdateMosaicGridCtrl();
            }
            finally
            {
                initialized = true;
            }
        }

        private void comboBoxSize_TextChanged(object sender, EventArgs e)
        {
            if (!initialized)
            {
                return;
            }

            ComboBox control = sender as ComboBox;
            try
            {
                int value = Int32.Parse(control.Text);
                // Typed values are clamped to 1..4, the size track bar's range, so "9" becomes 4.
                // Non-numeric text lands in the empty catch and leaves the size unchanged.
                Util.Bound(ref value, 1, 4);
                SetSize(value);
                FormUtil.SetTrackbarValue(trackBarSize, value);
                // Refreshed because SetSize may have reset the grid.
                UpdateMosaicGridCtrl();
            }
            catch
            {
            }
        }

        private void trackBarSize_Scroll(object sender, EventArgs e)
        {
            if (!initialized)
            {
                return;
            }

            TrackBar control = sender as TrackBar;
            SetSize(control.Value);
            comboBoxSize.Text = NoUtil.FormatNo(control.Value);
            UpdateMosaicGridCtrl();
        }

        private void comboBoxGrid_TextChanged(object sender, EventArgs e)
        {
            if (!initialized)
            {
                return;
            }

            ComboBox control = sender as ComboBox;
            try
            {
                // Not clamped here; the grid track bar's own range is 2 to 30.
                int value = Int32.Parse(control.Text);

                SetGrid(value);
                FormUtil.SetTrackbarValue(trackBarGrid, value);
            }
            catch
            {
                // Unparseable text, including the none entry, sets the grid to 0.
                SetGrid(0);
                FormUtil.SetTrackbarValue(trackBarGrid, 0);
            }
        }

        private void trackBarGrid_Scroll(object sender, EventArgs e)
        {
            if (!initialized)
            {
                return;
            }

            TrackBar control = sender as TrackBar;
            SetGrid(control.Value);
            UpdateMosaicGridCtrl();
        }
    }
}

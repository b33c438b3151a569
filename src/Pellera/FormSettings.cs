/*
 * Runs a tabbed settings dialog by handing each group of designer controls to a setter object and
 * driving all of them through one SettingSetters collection. The constructor builds the controls
 * and adds a preview panel next to the designer's placeholder panel. It then registers the
 * setters. Assigning Settings passes value.Clone() to the collection through SetSettings. Load
 * fills the controls and then their enabled states. OK and Apply read the controls back through
 * UpdateData, and only if that succeeds do they raise Apply; OK then also closes the dialog.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Resources;
using System.Windows;
using System.Windows.Forms;

using Microsoft.Win32;

using BELLERO;

// ReSharper disable InconsistentNaming
namespace Pellera
{
    internal partial class FormSettings : Form
    {
        /// <summary>
        /// Handlers get this form as sender, and both raising sites pass null for the event
        /// arguments, so handlers must not read e.
        /// </summary>
        public delegate void ApplyHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised only after UpdateData has accepted the controls, from both the OK and the Apply
        /// button, so one dialog session can raise it several times.
        /// </summary>
        public event ApplyHandler Apply;
        private readonly DocMain doc;
        private Settings settings;

        /// <summary>
        /// Kept as a field as well as in setters so that FnameFilterSetting can reach this
        /// particular instance.
        /// </summary>
        private SettingSetterFnameFilter fnameSetter;
        /// <summary>
        /// Kept as a field as well as in setters so that FolderFnameFilterSetting can reach it.
        /// </summary>
        private SettingSetterFnameFilter folderFnameSetter;
        /// <summary>
        /// Only read in FormSettings_Load; when true, the dialog opens on the design tab.
        /// </summary>
        private bool design;

        /// <summary>
        /// Added to groupBoxInfo beside panelInfo, copying its location, size, TabStop and
        /// TabIndex.
        /// </summary>
        private PanelInfoPreview infoPreviewPanel;
        /// <summary>
        /// Holds the designer text of labelInfoHeight, used as a composite format string with the
        /// preview panel's LineHeight as argument {0}.
        /// </summary>
        private string infoHeightFormat;
        private readonly SettingSetters setters = new SettingSetters();

        public FormSettings(DocMain doc)
        {
            this.doc = doc;

            // Must run before the following lines, which read panelInfo, labelInfoHeight and
            // groupBoxInfo; these fields are null until the designer code creates them.
            InitializeComponent();
            
            this.infoPreviewPanel = new PanelInfoPreview();
            this.infoPreviewPanel.Location = this.panelInfo.Location;
            this.infoPreviewPanel.Name = "infoPreviewPanel";
            this.infoPreviewPanel.Size = this.panelInfo.Size;
            this.infoPreviewPanel.TabStop = this.panelInfo.TabStop;
            this.infoPreviewPanel.TabIndex = this.panelInfo.TabIndex;
            this.groupBoxInfo.Controls.Add(this.infoPreviewPanel);
            // Captured before any setter is created, so the format survives later rewrites of the
            // label text by UpdateInfoHeight.
            this.infoHeightFormat = this.labelInfoHeight.Text;

            FontUtil.ChangeFontUseAscent(this, FontPool.Get.GetFont(this.Font.SizeInPoints));

            this.setters.Add(new SettingSetterLocale(
                this,
                this.comboBoxLanguage));
            this.setters.Add(new SettingSetterInitialPath(
                this,
                this.comboBoxOpen, this.buttonCurrentFolder, this.buttonOpen));
            this.setters.Add(new SettingSetterUI(
                this,
                this.checkBoxDisableEdit, this.checkBoxQueryDeleteVisibleFiles));
            this.setters.Add(new SettingSetterHistory(
                this,
                this.comboBoxMaxHistory, this.comboBoxMaxSaveHistory, this.buttonEraseHistory));
            this.setters.Add(new SettingSetterArchive(
                this,
                this.comboBoxSkipArchiveFnameRegex));
            this.setters.Add(new SettingSetterTouch(
                this,
                this.checkBoxTouchMode));
            this.setters.Add(new SettingSetterFullscreen(
                this,
                this.checkBoxTopMostOnFullscreen));
            this.setters.Add(new SettingSetterMouse(
                this,
                this.comboBoxLLongPush, this.comboBoxRDrag, this.comboBoxZoomDirection,
                this.checkBoxInvertScroll));
            this.setters.Add(new SettingSetterMouseMulti(
                this,
                this.comboBoxWheelScrollType));
            this.setters.Add(new SettingSetterMouseSingle(
                this,
                this.comboBoxStopScroll, this.comboBoxStopScrollPeriod));
            this.setters.Add(new SettingSetterMouseWheel(
                this,
                this.textBoxWheelSense, this.panelWheelSense));
            this.setters.Add(new SettingSetterContextMenu(
                this,
                this.checkBoxShowContextMenuAll, this.checkBoxShowFolderContextMenuAll, 
                this.checkBoxShowContextMenuHelp));
            this.setters.Add(new SettingSetterCustomButton(
                this,
                this.comboBoxCustomButtonType));
            this.setters.Add(new SettingSetterFont(
                this,
                this.comboBoxViewFontName, this.comboBoxViewFontSize,
                this.infoPreviewPanel, this.labelInfoHeight));
            // One SettingSetterMargin class serves four margin groups, with Type choosing which
            // margin it edits and null standing for controls a group lacks. InfoMargin gets the
            // preview panel and height label, Margin gets a Y combo box, and Margin1 and both cell
            // margins get an enabling checkbox instead.
            this.setters.Add(new SettingSetterMargin(
                this, this.settings, SettingSetterMargin.Type.InfoMargin,
                this.comboBoxInfoMarginLeft, this.comboBoxInfoMarginTop,
                this.comboBoxInfoMarginRight, this.comboBoxInfoMarginBottom,
                this.comboBoxInfoMarginX, null, null,
                this.infoPreviewPanel, this.labelInfoHeight));
            this.setters.Add(new SettingSetterInfo(
                this,
                this.buttonInfoTextColor, this.comboBoxInfoBk, 
                this.infoPreviewPanel, this.labelInfoHeight, this.colorDialog));
            this.setters.Add(new SettingSetterBackground(
                this,
                this.comboBoxBack, this.buttonBack, 
                this.pictureBoxBackColor, this.buttonBackColor, this.colorDialog));
            this.setters.Add(new SettingSetterDesign(
                this,
                this.comboBoxFrameType, this.comboBoxActiveFrameType));
            this.setters.Add(new SettingSetterMargin(
                this, this.settings, SettingSetterMargin.Type.Margin,
                this.comboBoxMarginLeft, this.comboBoxMarginTop,
                this.comboBoxMarginRight, this.comboBoxMarginBottom,
                this.comboBoxMarginX, this.comboBoxMarginY, null, null, null));
            this.setters.Add(new SettingSetterMargin(
                this, this.settings, SettingSetterMargin.Type.Margin1,
                this.comboBoxMargin1Left, this.comboBoxMargin1Top,
                this.comboBoxMargin1Right, this.comboBoxMargin1Bottom,
                this.comboBoxMargin1X, null, this.checkBoxMargin1, null, null));
            this.setters.Add(new SettingSetterMargin(
                this, this.settings, SettingSetterMargin.Type.CellMargin,
                this.comboBoxCellMarginLeft, this.comboBoxCellMarginTop,
                this.comboBoxCellMarginRight, this.comboBoxCellMarginBottom,
                null, null, this.checkBoxCellMargin, null, null));
            this.setters.Add(new SettingSetterMargin(
                this, this.settings, SettingSetterMargin.Type.CellMargin1,
                this.comboBoxCellMargin1Left, this.comboBoxCellMargin1Top,
                this.comboBoxCellMargin1Right, this.comboBoxCellMargin1Bottom,
                null, null, this.checkBoxCellMargin1, null, null));

            // フォルダフィルタ
            this.folderFnameSetter = new SettingSetterFnameFilter(
                this,
                this.listViewFolderFnameFilter, 
                this.buttonFolderFnameFilterAdd, this.buttonFolderFnameFilterDelete,
                this.buttonFolderFnameFilterUp, this.buttonFolderFnameFilterDown);
            // Same class as the file filter below; only the list view and the four buttons passed
            // in tell them apart.
            this.setters.Add(this.folderFnameSetter);

            // ファイルフィルタ
            this.fnameSetter = new SettingSetterFnameFilter(
                this,
                this.listViewFnameFilter,
                this.buttonFnameFilterAdd, this.buttonFnameFilterDelete,
                this.buttonFnameFilterUp, this.buttonFnameFilterDown);
            this.setters.Add(this.fnameSetter);

            this.setters.Add(new SettingSetterSpi(
                this,
                this.comboBoxSusiePath, this.buttonSusiePath, this.buttonSusieReload,
                this.listViewSusieIn, this.listViewSusieAm));
            this.setters.Add(new SettingSetterAssocs(
                this,
                this.checkBoxAssocJpeg, this.checkBoxAssocPng,
                this.checkBoxAssocGif, this.checkBoxAssocTiff,
                this.checkBoxAssocBmp, this.checkBoxAssocIco, this.checkBoxAssocHdp,
                this.buttonAssocUI, this.buttonAssocRefresh, this.linkHowtoFileAssocs));
            this.setters.Add(new SettingSetterOptimize(
                this,
                this.comboBoxThreadCount, this.comboBoxThumbnailSize,
                this.comboBoxBufferSize,
                this.comboBoxBufferingCount, this.comboBoxBufferingSize));
            this.setters.Add(new SettingSetterDraw(
                this,
                this.comboBoxRefreshRate, this.checkBoxUseMultimediaTimer));
            this.setters.Add(new SettingSetterSpeed(
                this,
                this.comboBoxPageActionPeriod, this.comboBoxScrollActionPeriod,
                this.comboBoxArrangeActionPeriod));
        }

        public Settings Settings
        {
            get
            {
                return this.settings;
            }
            set
            {
                // The collection receives the stored object, the result of Clone(), not the
                // caller's value, and the getter returns that stored object.
                this.settings = value.Clone();
                this.setters.SetSettings(this.settings);
            }
        }

        public FnameFilterSetting FnameFilterSetting
        {
            get
            {
                // Delegates straight to the file filter setter; the form keeps no copy of its own.
                return this.fnameSetter.FnameFilterSetting;
            }
            set
            {
                this.fnameSetter.FnameFilterSetting = value;
            }
        }

        public FnameFilterSetting FolderFnameFilterSetting
        {
            get
            {
                return this.folderFnameSetter.FnameFilterSetting;
            }
            set
            {
                this.folderFnameSetter.FnameFilterSetting = value;
            }
        }

        public new DialogResult ShowDialog()
        {
            // The counter is held only while the modal loop runs; the using block releases it when
            // ShowDialog returns or throws.
            using (new ReferenceCounter(ModalCounter.Get))
            {
                return base.ShowDialog();
            }
        }

        public new DialogResult ShowDialog(IWin32Window owner)
        {
            // Same counting as the parameterless overload, but the dialog is shown with the given
            // owner.
            using (new ReferenceCounter(ModalCounter.Get))
            {
                return base.ShowDialog(owner);
            }
        }

        public void UpdateInfoHeight()
        {
            // With a format such as "{0} px" and a LineHeight of 18, the label would read "18 px";
            // setters call this after they change the preview.
            this.labelInfoHeight.Text = string.Format(
                this.infoHeightFormat, this.infoPreviewPanel.LineHeight);
        }

        public bool Design
        {
            get { return design; }
            set { design = value; }
        }

        private void FormSettings_Load(object sender, EventArgs e)
        {
            // Tab selection happens before the controls are filled, so only the visible starting
            // page changes.
            if (this.Design) this.tabControl.SelectedTab = this.tabPageDesign;

            // Values are written first and enabled states computed afterward, so enable rules can
            // depend on the loaded values.
            this.setters.UpdateCtrl();
            this.setters.UpdateEnableCtrl();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // When UpdateData reports failure, the method returns early, so the dialog stays open
            // and Apply is not raised.
            if (!DlgUtil.UpdateDataTab(this, this.setters.UpdateData)) return;

            this.Apply(this, null);

            // Closing comes after Apply, so handlers run while the dialog is still open.
            DlgUtil.CloseOK(this);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The button also carries DialogResult.Cancel and is the form's CancelButton, so
            // Escape leads to the same result.
            DlgUtil.CloseCancel(this);
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Same validation as OK, but the dialog stays open after Apply is raised.
            if (!DlgUtil.UpdateDataTab(this, this.setters.UpdateData)) return;

            this.Apply(this, null);
        }

        private void buttonRegist_Click(object sender, EventArgs e)
        {
            FormRegist dlg = new FormRegist();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // After a successful registration, only the enabled states are refreshed; the
                // control values are not reloaded.
                this.setters.UpdateEnableCtrl();
            }
        }
    }
}

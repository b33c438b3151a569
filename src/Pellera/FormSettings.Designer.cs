// ReSharper disable InconsistentNaming

using System.ComponentModel;
using System.Windows.Forms;

namespace Pellera
{
    partial class FormSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.checkBoxDisableEdit = new System.Windows.Forms.CheckBox();
            this.checkBoxQueryDeleteVisibleFiles = new System.Windows.Forms.CheckBox();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.label61 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.checkBoxTouchMode = new System.Windows.Forms.CheckBox();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.comboBoxSkipArchiveFnameRegex = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.comboBoxMaxSaveHistory = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.buttonEraseHistory = new System.Windows.Forms.Button();
            this.comboBoxMaxHistory = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBoxOpen = new System.Windows.Forms.GroupBox();
            this.buttonCurrentFolder = new System.Windows.Forms.Button();
            this.comboBoxOpen = new System.Windows.Forms.ComboBox();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.tabPageMouse = new System.Windows.Forms.TabPage();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.comboBoxWheelScrollType = new System.Windows.Forms.ComboBox();
            this.label63 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.checkBoxShowFolderContextMenuAll = new System.Windows.Forms.CheckBox();
            this.checkBoxShowContextMenuAll = new System.Windows.Forms.CheckBox();
            this.checkBoxShowContextMenuHelp = new System.Windows.Forms.CheckBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label34 = new System.Windows.Forms.Label();
            this.comboBoxStopScrollPeriod = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.comboBoxStopScroll = new System.Windows.Forms.ComboBox();
            this.checkBoxInvertScroll = new System.Windows.Forms.CheckBox();
            this.label32 = new System.Windows.Forms.Label();
            this.groupBoxWheelSense = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.panelWheelSense = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxWheelSense = new System.Windows.Forms.TextBox();
            this.groupBoxMouse = new System.Windows.Forms.GroupBox();
            this.comboBoxZoomDirection = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.comboBoxRDrag = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.comboBoxLLongPush = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.tabPageDesign = new System.Windows.Forms.TabPage();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.comboBoxCustomButtonType = new System.Windows.Forms.ComboBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.comboBoxFrameType = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.comboBoxActiveFrameType = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.groupBoxInfo = new System.Windows.Forms.GroupBox();
            this.labelInfoHeight = new System.Windows.Forms.Label();
            this.comboBoxInfoMarginX = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.comboBoxInfoMarginBottom = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.comboBoxInfoMarginRight = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.comboBoxInfoMarginLeft = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.comboBoxInfoMarginTop = new System.Windows.Forms.ComboBox();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.comboBoxInfoBk = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.buttonInfoTextColor = new System.Windows.Forms.Button();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.comboBoxViewFontSize = new System.Windows.Forms.ComboBox();
            this.label45 = new System.Windows.Forms.Label();
            this.comboBoxViewFontName = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.pictureBoxBackColor = new System.Windows.Forms.PictureBox();
            this.buttonBack = new System.Windows.Forms.Button();
            this.label35 = new System.Windows.Forms.Label();
            this.comboBoxBack = new System.Windows.Forms.ComboBox();
            this.buttonBackColor = new System.Windows.Forms.Button();
            this.tabPageLayout = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.checkBoxCellMargin1 = new System.Windows.Forms.CheckBox();
            this.comboBoxCellMargin1Bottom = new System.Windows.Forms.ComboBox();
            this.label46 = new System.Windows.Forms.Label();
            this.comboBoxCellMargin1Right = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.comboBoxCellMargin1Left = new System.Windows.Forms.ComboBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.comboBoxCellMargin1Top = new System.Windows.Forms.ComboBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.checkBoxCellMargin = new System.Windows.Forms.CheckBox();
            this.comboBoxCellMarginBottom = new System.Windows.Forms.ComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.comboBoxCellMarginRight = new System.Windows.Forms.ComboBox();
            this.label53 = new System.Windows.Forms.Label();
            this.comboBoxCellMarginLeft = new System.Windows.Forms.ComboBox();
            this.label54 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.comboBoxCellMarginTop = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.checkBoxMargin1 = new System.Windows.Forms.CheckBox();
            this.comboBoxMargin1X = new System.Windows.Forms.ComboBox();
            this.labelMarginX1 = new System.Windows.Forms.Label();
            this.comboBoxMargin1Bottom = new System.Windows.Forms.ComboBox();
            this.labelMarginBottom1 = new System.Windows.Forms.Label();
            this.comboBoxMargin1Right = new System.Windows.Forms.ComboBox();
            this.labelMarginRight1 = new System.Windows.Forms.Label();
            this.comboBoxMargin1Left = new System.Windows.Forms.ComboBox();
            this.labelMarginLeft1 = new System.Windows.Forms.Label();
            this.labelMarginTop1 = new System.Windows.Forms.Label();
            this.comboBoxMargin1Top = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxMarginX = new System.Windows.Forms.ComboBox();
            this.comboBoxMarginY = new System.Windows.Forms.ComboBox();
            this.labelMarginX = new System.Windows.Forms.Label();
            this.labelMarginY = new System.Windows.Forms.Label();
            this.comboBoxMarginBottom = new System.Windows.Forms.ComboBox();
            this.labelMarginBottom = new System.Windows.Forms.Label();
            this.comboBoxMarginRight = new System.Windows.Forms.ComboBox();
            this.labelMarginRight = new System.Windows.Forms.Label();
            this.comboBoxMarginLeft = new System.Windows.Forms.ComboBox();
            this.labelMarginLeft = new System.Windows.Forms.Label();
            this.labelMarginTop = new System.Windows.Forms.Label();
            this.comboBoxMarginTop = new System.Windows.Forms.ComboBox();
            this.tabPageFolder = new System.Windows.Forms.TabPage();
            this.buttonFolderFnameFilterUp = new System.Windows.Forms.Button();
            this.buttonFolderFnameFilterDown = new System.Windows.Forms.Button();
            this.buttonFolderFnameFilterDelete = new System.Windows.Forms.Button();
            this.buttonFolderFnameFilterAdd = new System.Windows.Forms.Button();
            this.label62 = new System.Windows.Forms.Label();
            this.listViewFolderFnameFilter = new System.Windows.Forms.ListView();
            this.tabPageFnameFilter = new System.Windows.Forms.TabPage();
            this.buttonFnameFilterUp = new System.Windows.Forms.Button();
            this.buttonFnameFilterDown = new System.Windows.Forms.Button();
            this.buttonFnameFilterDelete = new System.Windows.Forms.Button();
            this.buttonFnameFilterAdd = new System.Windows.Forms.Button();
            this.label37 = new System.Windows.Forms.Label();
            this.listViewFnameFilter = new System.Windows.Forms.ListView();
            this.tabPagePlugin = new System.Windows.Forms.TabPage();
            this.groupBoxSusie = new System.Windows.Forms.GroupBox();
            this.buttonSusieReload = new System.Windows.Forms.Button();
            this.listViewSusieAm = new System.Windows.Forms.ListView();
            this.listViewSusieIn = new System.Windows.Forms.ListView();
            this.labelSusieAm = new System.Windows.Forms.Label();
            this.labelSuseIn = new System.Windows.Forms.Label();
            this.buttonSusiePath = new System.Windows.Forms.Button();
            this.comboBoxSusiePath = new System.Windows.Forms.ComboBox();
            this.labelSusiePath = new System.Windows.Forms.Label();
            this.tabPageAssoc = new System.Windows.Forms.TabPage();
            this.linkHowtoFileAssocs = new System.Windows.Forms.LinkLabel();
            this.label13 = new System.Windows.Forms.Label();
            this.buttonAssocRefresh = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.buttonAssocUI = new System.Windows.Forms.Button();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.checkBoxAssocJpeg = new System.Windows.Forms.CheckBox();
            this.checkBoxAssocHdp = new System.Windows.Forms.CheckBox();
            this.checkBoxAssocPng = new System.Windows.Forms.CheckBox();
            this.checkBoxAssocIco = new System.Windows.Forms.CheckBox();
            this.checkBoxAssocGif = new System.Windows.Forms.CheckBox();
            this.checkBoxAssocBmp = new System.Windows.Forms.CheckBox();
            this.checkBoxAssocTiff = new System.Windows.Forms.CheckBox();
            this.tabPageOptimize = new System.Windows.Forms.TabPage();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.checkBoxTopMostOnFullscreen = new System.Windows.Forms.CheckBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.label58 = new System.Windows.Forms.Label();
            this.comboBoxArrangeActionPeriod = new System.Windows.Forms.ComboBox();
            this.label59 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.comboBoxPageActionPeriod = new System.Windows.Forms.ComboBox();
            this.label57 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.comboBoxScrollActionPeriod = new System.Windows.Forms.ComboBox();
            this.label51 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.comboBoxRefreshRate = new System.Windows.Forms.ComboBox();
            this.checkBoxUseMultimediaTimer = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxThreadCount = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxBufferSize = new System.Windows.Forms.ComboBox();
            this.comboBoxThumbnailSize = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxBufferingSize = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxBufferingCount = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.buttonRegist = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBoxOpen.SuspendLayout();
            this.tabPageMouse.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBoxWheelSense.SuspendLayout();
            this.groupBoxMouse.SuspendLayout();
            this.tabPageDesign.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBoxInfo.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackColor)).BeginInit();
            this.tabPageLayout.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageFolder.SuspendLayout();
            this.tabPageFnameFilter.SuspendLayout();
            this.tabPagePlugin.SuspendLayout();
            this.groupBoxSusie.SuspendLayout();
            this.tabPageAssoc.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.tabPageOptimize.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageGeneral);
            this.tabControl.Controls.Add(this.tabPageMouse);
            this.tabControl.Controls.Add(this.tabPageDesign);
            this.tabControl.Controls.Add(this.tabPageLayout);
            this.tabControl.Controls.Add(this.tabPageFolder);
            this.tabControl.Controls.Add(this.tabPageFnameFilter);
            this.tabControl.Controls.Add(this.tabPagePlugin);
            this.tabControl.Controls.Add(this.tabPageAssoc);
            this.tabControl.Controls.Add(this.tabPageOptimize);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.groupBox20);
            this.tabPageGeneral.Controls.Add(this.groupBox19);
            this.tabPageGeneral.Controls.Add(this.groupBox18);
            this.tabPageGeneral.Controls.Add(this.groupBox17);
            this.tabPageGeneral.Controls.Add(this.groupBox3);
            this.tabPageGeneral.Controls.Add(this.groupBoxOpen);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.checkBoxDisableEdit);
            this.groupBox20.Controls.Add(this.checkBoxQueryDeleteVisibleFiles);
            resources.ApplyResources(this.groupBox20, "groupBox20");
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.TabStop = false;
            // 
            // checkBoxDisableEdit
            // 
            resources.ApplyResources(this.checkBoxDisableEdit, "checkBoxDisableEdit");
            this.checkBoxDisableEdit.Name = "checkBoxDisableEdit";
            this.checkBoxDisableEdit.UseVisualStyleBackColor = true;
            // 
            // checkBoxQueryDeleteVisibleFiles
            // 
            resources.ApplyResources(this.checkBoxQueryDeleteVisibleFiles, "checkBoxQueryDeleteVisibleFiles");
            this.checkBoxQueryDeleteVisibleFiles.Name = "checkBoxQueryDeleteVisibleFiles";
            this.checkBoxQueryDeleteVisibleFiles.UseVisualStyleBackColor = true;
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.label61);
            this.groupBox19.Controls.Add(this.label60);
            this.groupBox19.Controls.Add(this.comboBoxLanguage);
            resources.ApplyResources(this.groupBox19, "groupBox19");
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.TabStop = false;
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label61.Name = "label61";
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.checkBoxTouchMode);
            resources.ApplyResources(this.groupBox18, "groupBox18");
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.TabStop = false;
            // 
            // checkBoxTouchMode
            // 
            resources.ApplyResources(this.checkBoxTouchMode, "checkBoxTouchMode");
            this.checkBoxTouchMode.Name = "checkBoxTouchMode";
            this.checkBoxTouchMode.UseVisualStyleBackColor = true;
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.comboBoxSkipArchiveFnameRegex);
            this.groupBox17.Controls.Add(this.label24);
            resources.ApplyResources(this.groupBox17, "groupBox17");
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.TabStop = false;
            // 
            // comboBoxSkipArchiveFnameRegex
            // 
            this.comboBoxSkipArchiveFnameRegex.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxSkipArchiveFnameRegex, "comboBoxSkipArchiveFnameRegex");
            this.comboBoxSkipArchiveFnameRegex.Name = "comboBoxSkipArchiveFnameRegex";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.comboBoxMaxSaveHistory);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.buttonEraseHistory);
            this.groupBox3.Controls.Add(this.comboBoxMaxHistory);
            this.groupBox3.Controls.Add(this.label19);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // comboBoxMaxSaveHistory
            // 
            this.comboBoxMaxSaveHistory.DropDownHeight = 400;
            this.comboBoxMaxSaveHistory.DropDownWidth = 47;
            this.comboBoxMaxSaveHistory.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMaxSaveHistory, "comboBoxMaxSaveHistory");
            this.comboBoxMaxSaveHistory.Name = "comboBoxMaxSaveHistory";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // buttonEraseHistory
            // 
            resources.ApplyResources(this.buttonEraseHistory, "buttonEraseHistory");
            this.buttonEraseHistory.Name = "buttonEraseHistory";
            this.buttonEraseHistory.UseVisualStyleBackColor = true;
            // 
            // comboBoxMaxHistory
            // 
            this.comboBoxMaxHistory.DropDownHeight = 400;
            this.comboBoxMaxHistory.DropDownWidth = 47;
            this.comboBoxMaxHistory.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMaxHistory, "comboBoxMaxHistory");
            this.comboBoxMaxHistory.Name = "comboBoxMaxHistory";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // groupBoxOpen
            // 
            this.groupBoxOpen.Controls.Add(this.buttonCurrentFolder);
            this.groupBoxOpen.Controls.Add(this.comboBoxOpen);
            this.groupBoxOpen.Controls.Add(this.buttonOpen);
            resources.ApplyResources(this.groupBoxOpen, "groupBoxOpen");
            this.groupBoxOpen.Name = "groupBoxOpen";
            this.groupBoxOpen.TabStop = false;
            // 
            // buttonCurrentFolder
            // 
            resources.ApplyResources(this.buttonCurrentFolder, "buttonCurrentFolder");
            this.buttonCurrentFolder.Name = "buttonCurrentFolder";
            this.buttonCurrentFolder.UseVisualStyleBackColor = true;
            // 
            // comboBoxOpen
            // 
            this.comboBoxOpen.DropDownHeight = 400;
            this.comboBoxOpen.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxOpen, "comboBoxOpen");
            this.comboBoxOpen.Name = "comboBoxOpen";
            // 
            // buttonOpen
            // 
            resources.ApplyResources(this.buttonOpen, "buttonOpen");
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.UseVisualStyleBackColor = true;
            // 
            // tabPageMouse
            // 
            this.tabPageMouse.Controls.Add(this.groupBox22);
            this.tabPageMouse.Controls.Add(this.groupBox8);
            this.tabPageMouse.Controls.Add(this.groupBox9);
            this.tabPageMouse.Controls.Add(this.groupBoxWheelSense);
            this.tabPageMouse.Controls.Add(this.groupBoxMouse);
            resources.ApplyResources(this.tabPageMouse, "tabPageMouse");
            this.tabPageMouse.Name = "tabPageMouse";
            this.tabPageMouse.UseVisualStyleBackColor = true;
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.comboBoxWheelScrollType);
            this.groupBox22.Controls.Add(this.label63);
            resources.ApplyResources(this.groupBox22, "groupBox22");
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.TabStop = false;
            // 
            // comboBoxWheelScrollType
            // 
            this.comboBoxWheelScrollType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWheelScrollType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxWheelScrollType, "comboBoxWheelScrollType");
            this.comboBoxWheelScrollType.Name = "comboBoxWheelScrollType";
            // 
            // label63
            // 
            resources.ApplyResources(this.label63, "label63");
            this.label63.Name = "label63";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.checkBoxShowFolderContextMenuAll);
            this.groupBox8.Controls.Add(this.checkBoxShowContextMenuAll);
            this.groupBox8.Controls.Add(this.checkBoxShowContextMenuHelp);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // checkBoxShowFolderContextMenuAll
            // 
            resources.ApplyResources(this.checkBoxShowFolderContextMenuAll, "checkBoxShowFolderContextMenuAll");
            this.checkBoxShowFolderContextMenuAll.Name = "checkBoxShowFolderContextMenuAll";
            this.checkBoxShowFolderContextMenuAll.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowContextMenuAll
            // 
            resources.ApplyResources(this.checkBoxShowContextMenuAll, "checkBoxShowContextMenuAll");
            this.checkBoxShowContextMenuAll.Name = "checkBoxShowContextMenuAll";
            this.checkBoxShowContextMenuAll.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowContextMenuHelp
            // 
            resources.ApplyResources(this.checkBoxShowContextMenuHelp, "checkBoxShowContextMenuHelp");
            this.checkBoxShowContextMenuHelp.Name = "checkBoxShowContextMenuHelp";
            this.checkBoxShowContextMenuHelp.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label34);
            this.groupBox9.Controls.Add(this.comboBoxStopScrollPeriod);
            this.groupBox9.Controls.Add(this.label33);
            this.groupBox9.Controls.Add(this.comboBoxStopScroll);
            this.groupBox9.Controls.Add(this.checkBoxInvertScroll);
            this.groupBox9.Controls.Add(this.label32);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // comboBoxStopScrollPeriod
            // 
            this.comboBoxStopScrollPeriod.DropDownHeight = 400;
            this.comboBoxStopScrollPeriod.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxStopScrollPeriod, "comboBoxStopScrollPeriod");
            this.comboBoxStopScrollPeriod.Name = "comboBoxStopScrollPeriod";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // comboBoxStopScroll
            // 
            this.comboBoxStopScroll.DropDownHeight = 400;
            this.comboBoxStopScroll.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStopScroll.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxStopScroll, "comboBoxStopScroll");
            this.comboBoxStopScroll.Name = "comboBoxStopScroll";
            // 
            // checkBoxInvertScroll
            // 
            resources.ApplyResources(this.checkBoxInvertScroll, "checkBoxInvertScroll");
            this.checkBoxInvertScroll.Name = "checkBoxInvertScroll";
            this.checkBoxInvertScroll.UseVisualStyleBackColor = true;
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // groupBoxWheelSense
            // 
            this.groupBoxWheelSense.Controls.Add(this.label18);
            this.groupBoxWheelSense.Controls.Add(this.label17);
            this.groupBoxWheelSense.Controls.Add(this.label16);
            this.groupBoxWheelSense.Controls.Add(this.label15);
            this.groupBoxWheelSense.Controls.Add(this.panelWheelSense);
            this.groupBoxWheelSense.Controls.Add(this.label14);
            this.groupBoxWheelSense.Controls.Add(this.textBoxWheelSense);
            resources.ApplyResources(this.groupBoxWheelSense, "groupBoxWheelSense");
            this.groupBoxWheelSense.Name = "groupBoxWheelSense";
            this.groupBoxWheelSense.TabStop = false;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // panelWheelSense
            // 
            resources.ApplyResources(this.panelWheelSense, "panelWheelSense");
            this.panelWheelSense.Name = "panelWheelSense";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // textBoxWheelSense
            // 
            resources.ApplyResources(this.textBoxWheelSense, "textBoxWheelSense");
            this.textBoxWheelSense.Name = "textBoxWheelSense";
            // 
            // groupBoxMouse
            // 
            this.groupBoxMouse.Controls.Add(this.comboBoxZoomDirection);
            this.groupBoxMouse.Controls.Add(this.label30);
            this.groupBoxMouse.Controls.Add(this.comboBoxRDrag);
            this.groupBoxMouse.Controls.Add(this.label29);
            this.groupBoxMouse.Controls.Add(this.comboBoxLLongPush);
            this.groupBoxMouse.Controls.Add(this.label28);
            resources.ApplyResources(this.groupBoxMouse, "groupBoxMouse");
            this.groupBoxMouse.Name = "groupBoxMouse";
            this.groupBoxMouse.TabStop = false;
            // 
            // comboBoxZoomDirection
            // 
            this.comboBoxZoomDirection.DropDownHeight = 400;
            this.comboBoxZoomDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZoomDirection.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxZoomDirection, "comboBoxZoomDirection");
            this.comboBoxZoomDirection.Name = "comboBoxZoomDirection";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // comboBoxRDrag
            // 
            this.comboBoxRDrag.DropDownHeight = 400;
            this.comboBoxRDrag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRDrag.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxRDrag, "comboBoxRDrag");
            this.comboBoxRDrag.Name = "comboBoxRDrag";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // comboBoxLLongPush
            // 
            this.comboBoxLLongPush.DropDownHeight = 400;
            this.comboBoxLLongPush.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLLongPush.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxLLongPush, "comboBoxLLongPush");
            this.comboBoxLLongPush.Name = "comboBoxLLongPush";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // tabPageDesign
            // 
            this.tabPageDesign.Controls.Add(this.groupBox21);
            this.tabPageDesign.Controls.Add(this.groupBox13);
            this.tabPageDesign.Controls.Add(this.groupBoxInfo);
            this.tabPageDesign.Controls.Add(this.groupBox12);
            this.tabPageDesign.Controls.Add(this.groupBox6);
            resources.ApplyResources(this.tabPageDesign, "tabPageDesign");
            this.tabPageDesign.Name = "tabPageDesign";
            this.tabPageDesign.UseVisualStyleBackColor = true;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.comboBoxCustomButtonType);
            resources.ApplyResources(this.groupBox21, "groupBox21");
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.TabStop = false;
            // 
            // comboBoxCustomButtonType
            // 
            this.comboBoxCustomButtonType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCustomButtonType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCustomButtonType, "comboBoxCustomButtonType");
            this.comboBoxCustomButtonType.Name = "comboBoxCustomButtonType";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.comboBoxFrameType);
            this.groupBox13.Controls.Add(this.label36);
            this.groupBox13.Controls.Add(this.comboBoxActiveFrameType);
            this.groupBox13.Controls.Add(this.label31);
            resources.ApplyResources(this.groupBox13, "groupBox13");
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.TabStop = false;
            // 
            // comboBoxFrameType
            // 
            this.comboBoxFrameType.DropDownHeight = 400;
            this.comboBoxFrameType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFrameType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxFrameType, "comboBoxFrameType");
            this.comboBoxFrameType.Name = "comboBoxFrameType";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // comboBoxActiveFrameType
            // 
            this.comboBoxActiveFrameType.DropDownHeight = 400;
            this.comboBoxActiveFrameType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxActiveFrameType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxActiveFrameType, "comboBoxActiveFrameType");
            this.comboBoxActiveFrameType.Name = "comboBoxActiveFrameType";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // groupBoxInfo
            // 
            this.groupBoxInfo.Controls.Add(this.labelInfoHeight);
            this.groupBoxInfo.Controls.Add(this.comboBoxInfoMarginX);
            this.groupBoxInfo.Controls.Add(this.label38);
            this.groupBoxInfo.Controls.Add(this.comboBoxInfoMarginBottom);
            this.groupBoxInfo.Controls.Add(this.label39);
            this.groupBoxInfo.Controls.Add(this.comboBoxInfoMarginRight);
            this.groupBoxInfo.Controls.Add(this.label40);
            this.groupBoxInfo.Controls.Add(this.comboBoxInfoMarginLeft);
            this.groupBoxInfo.Controls.Add(this.label41);
            this.groupBoxInfo.Controls.Add(this.label42);
            this.groupBoxInfo.Controls.Add(this.comboBoxInfoMarginTop);
            this.groupBoxInfo.Controls.Add(this.panelInfo);
            this.groupBoxInfo.Controls.Add(this.comboBoxInfoBk);
            this.groupBoxInfo.Controls.Add(this.label44);
            this.groupBoxInfo.Controls.Add(this.buttonInfoTextColor);
            resources.ApplyResources(this.groupBoxInfo, "groupBoxInfo");
            this.groupBoxInfo.Name = "groupBoxInfo";
            this.groupBoxInfo.TabStop = false;
            // 
            // labelInfoHeight
            // 
            resources.ApplyResources(this.labelInfoHeight, "labelInfoHeight");
            this.labelInfoHeight.Name = "labelInfoHeight";
            // 
            // comboBoxInfoMarginX
            // 
            this.comboBoxInfoMarginX.DropDownHeight = 400;
            this.comboBoxInfoMarginX.FormatString = "N0";
            this.comboBoxInfoMarginX.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxInfoMarginX, "comboBoxInfoMarginX");
            this.comboBoxInfoMarginX.Name = "comboBoxInfoMarginX";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // comboBoxInfoMarginBottom
            // 
            this.comboBoxInfoMarginBottom.DropDownHeight = 400;
            this.comboBoxInfoMarginBottom.FormatString = "N0";
            this.comboBoxInfoMarginBottom.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxInfoMarginBottom, "comboBoxInfoMarginBottom");
            this.comboBoxInfoMarginBottom.Name = "comboBoxInfoMarginBottom";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // comboBoxInfoMarginRight
            // 
            this.comboBoxInfoMarginRight.DropDownHeight = 400;
            this.comboBoxInfoMarginRight.FormatString = "N0";
            this.comboBoxInfoMarginRight.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxInfoMarginRight, "comboBoxInfoMarginRight");
            this.comboBoxInfoMarginRight.Name = "comboBoxInfoMarginRight";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // comboBoxInfoMarginLeft
            // 
            this.comboBoxInfoMarginLeft.DropDownHeight = 400;
            this.comboBoxInfoMarginLeft.FormatString = "N0";
            this.comboBoxInfoMarginLeft.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxInfoMarginLeft, "comboBoxInfoMarginLeft");
            this.comboBoxInfoMarginLeft.Name = "comboBoxInfoMarginLeft";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // comboBoxInfoMarginTop
            // 
            this.comboBoxInfoMarginTop.DropDownHeight = 400;
            this.comboBoxInfoMarginTop.FormatString = "N0";
            this.comboBoxInfoMarginTop.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxInfoMarginTop, "comboBoxInfoMarginTop");
            this.comboBoxInfoMarginTop.Name = "comboBoxInfoMarginTop";
            // 
            // panelInfo
            // 
            resources.ApplyResources(this.panelInfo, "panelInfo");
            this.panelInfo.Name = "panelInfo";
            // 
            // comboBoxInfoBk
            // 
            this.comboBoxInfoBk.DropDownHeight = 400;
            this.comboBoxInfoBk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInfoBk.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxInfoBk, "comboBoxInfoBk");
            this.comboBoxInfoBk.Name = "comboBoxInfoBk";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // buttonInfoTextColor
            // 
            this.buttonInfoTextColor.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonInfoTextColor, "buttonInfoTextColor");
            this.buttonInfoTextColor.Name = "buttonInfoTextColor";
            this.buttonInfoTextColor.UseVisualStyleBackColor = false;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.comboBoxViewFontSize);
            this.groupBox12.Controls.Add(this.label45);
            this.groupBox12.Controls.Add(this.comboBoxViewFontName);
            this.groupBox12.Controls.Add(this.label43);
            resources.ApplyResources(this.groupBox12, "groupBox12");
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.TabStop = false;
            // 
            // comboBoxViewFontSize
            // 
            this.comboBoxViewFontSize.DropDownHeight = 400;
            this.comboBoxViewFontSize.FormatString = "N1";
            this.comboBoxViewFontSize.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxViewFontSize, "comboBoxViewFontSize");
            this.comboBoxViewFontSize.Name = "comboBoxViewFontSize";
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // comboBoxViewFontName
            // 
            this.comboBoxViewFontName.DropDownHeight = 400;
            this.comboBoxViewFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxViewFontName.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxViewFontName, "comboBoxViewFontName");
            this.comboBoxViewFontName.Name = "comboBoxViewFontName";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.pictureBoxBackColor);
            this.groupBox6.Controls.Add(this.buttonBack);
            this.groupBox6.Controls.Add(this.label35);
            this.groupBox6.Controls.Add(this.comboBoxBack);
            this.groupBox6.Controls.Add(this.buttonBackColor);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // pictureBoxBackColor
            // 
            this.pictureBoxBackColor.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxBackColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.pictureBoxBackColor, "pictureBoxBackColor");
            this.pictureBoxBackColor.Name = "pictureBoxBackColor";
            this.pictureBoxBackColor.TabStop = false;
            // 
            // buttonBack
            // 
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.UseVisualStyleBackColor = true;
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // comboBoxBack
            // 
            this.comboBoxBack.DropDownHeight = 400;
            this.comboBoxBack.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBack.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxBack, "comboBoxBack");
            this.comboBoxBack.Name = "comboBoxBack";
            // 
            // buttonBackColor
            // 
            this.buttonBackColor.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.buttonBackColor, "buttonBackColor");
            this.buttonBackColor.Name = "buttonBackColor";
            this.buttonBackColor.UseVisualStyleBackColor = false;
            // 
            // tabPageLayout
            // 
            this.tabPageLayout.Controls.Add(this.groupBox10);
            this.tabPageLayout.Controls.Add(this.groupBox11);
            this.tabPageLayout.Controls.Add(this.groupBox2);
            this.tabPageLayout.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabPageLayout, "tabPageLayout");
            this.tabPageLayout.Name = "tabPageLayout";
            this.tabPageLayout.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.checkBoxCellMargin1);
            this.groupBox10.Controls.Add(this.comboBoxCellMargin1Bottom);
            this.groupBox10.Controls.Add(this.label46);
            this.groupBox10.Controls.Add(this.comboBoxCellMargin1Right);
            this.groupBox10.Controls.Add(this.label47);
            this.groupBox10.Controls.Add(this.comboBoxCellMargin1Left);
            this.groupBox10.Controls.Add(this.label48);
            this.groupBox10.Controls.Add(this.label49);
            this.groupBox10.Controls.Add(this.comboBoxCellMargin1Top);
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // checkBoxCellMargin1
            // 
            resources.ApplyResources(this.checkBoxCellMargin1, "checkBoxCellMargin1");
            this.checkBoxCellMargin1.Name = "checkBoxCellMargin1";
            this.checkBoxCellMargin1.UseVisualStyleBackColor = true;
            // 
            // comboBoxCellMargin1Bottom
            // 
            this.comboBoxCellMargin1Bottom.DropDownHeight = 400;
            this.comboBoxCellMargin1Bottom.FormatString = "N0";
            this.comboBoxCellMargin1Bottom.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCellMargin1Bottom, "comboBoxCellMargin1Bottom");
            this.comboBoxCellMargin1Bottom.Name = "comboBoxCellMargin1Bottom";
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // comboBoxCellMargin1Right
            // 
            this.comboBoxCellMargin1Right.DropDownHeight = 400;
            this.comboBoxCellMargin1Right.FormatString = "N0";
            this.comboBoxCellMargin1Right.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCellMargin1Right, "comboBoxCellMargin1Right");
            this.comboBoxCellMargin1Right.Name = "comboBoxCellMargin1Right";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // comboBoxCellMargin1Left
            // 
            this.comboBoxCellMargin1Left.DropDownHeight = 400;
            this.comboBoxCellMargin1Left.FormatString = "N0";
            this.comboBoxCellMargin1Left.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCellMargin1Left, "comboBoxCellMargin1Left");
            this.comboBoxCellMargin1Left.Name = "comboBoxCellMargin1Left";
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // comboBoxCellMargin1Top
            // 
            this.comboBoxCellMargin1Top.DropDownHeight = 400;
            this.comboBoxCellMargin1Top.FormatString = "N0";
            this.comboBoxCellMargin1Top.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCellMargin1Top, "comboBoxCellMargin1Top");
            this.comboBoxCellMargin1Top.Name = "comboBoxCellMargin1Top";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.checkBoxCellMargin);
            this.groupBox11.Controls.Add(this.comboBoxCellMarginBottom);
            this.groupBox11.Controls.Add(this.label52);
            this.groupBox11.Controls.Add(this.comboBoxCellMarginRight);
            this.groupBox11.Controls.Add(this.label53);
            this.groupBox11.Controls.Add(this.comboBoxCellMarginLeft);
            this.groupBox11.Controls.Add(this.label54);
            this.groupBox11.Controls.Add(this.label55);
            this.groupBox11.Controls.Add(this.comboBoxCellMarginTop);
            resources.ApplyResources(this.groupBox11, "groupBox11");
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabStop = false;
            // 
            // checkBoxCellMargin
            // 
            resources.ApplyResources(this.checkBoxCellMargin, "checkBoxCellMargin");
            this.checkBoxCellMargin.Name = "checkBoxCellMargin";
            this.checkBoxCellMargin.UseVisualStyleBackColor = true;
            // 
            // comboBoxCellMarginBottom
            // 
            this.comboBoxCellMarginBottom.DropDownHeight = 400;
            this.comboBoxCellMarginBottom.FormatString = "N0";
            this.comboBoxCellMarginBottom.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCellMarginBottom, "comboBoxCellMarginBottom");
            this.comboBoxCellMarginBottom.Name = "comboBoxCellMarginBottom";
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            // 
            // comboBoxCellMarginRight
            // 
            this.comboBoxCellMarginRight.DropDownHeight = 400;
            this.comboBoxCellMarginRight.FormatString = "N0";
            this.comboBoxCellMarginRight.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCellMarginRight, "comboBoxCellMarginRight");
            this.comboBoxCellMarginRight.Name = "comboBoxCellMarginRight";
            // 
            // label53
            // 
            resources.ApplyResources(this.label53, "label53");
            this.label53.Name = "label53";
            // 
            // comboBoxCellMarginLeft
            // 
            this.comboBoxCellMarginLeft.DropDownHeight = 400;
            this.comboBoxCellMarginLeft.FormatString = "N0";
            this.comboBoxCellMarginLeft.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCellMarginLeft, "comboBoxCellMarginLeft");
            this.comboBoxCellMarginLeft.Name = "comboBoxCellMarginLeft";
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // comboBoxCellMarginTop
            // 
            this.comboBoxCellMarginTop.DropDownHeight = 400;
            this.comboBoxCellMarginTop.FormatString = "N0";
            this.comboBoxCellMarginTop.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCellMarginTop, "comboBoxCellMarginTop");
            this.comboBoxCellMarginTop.Name = "comboBoxCellMarginTop";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.checkBoxMargin1);
            this.groupBox2.Controls.Add(this.comboBoxMargin1X);
            this.groupBox2.Controls.Add(this.labelMarginX1);
            this.groupBox2.Controls.Add(this.comboBoxMargin1Bottom);
            this.groupBox2.Controls.Add(this.labelMarginBottom1);
            this.groupBox2.Controls.Add(this.comboBoxMargin1Right);
            this.groupBox2.Controls.Add(this.labelMarginRight1);
            this.groupBox2.Controls.Add(this.comboBoxMargin1Left);
            this.groupBox2.Controls.Add(this.labelMarginLeft1);
            this.groupBox2.Controls.Add(this.labelMarginTop1);
            this.groupBox2.Controls.Add(this.comboBoxMargin1Top);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // checkBoxMargin1
            // 
            resources.ApplyResources(this.checkBoxMargin1, "checkBoxMargin1");
            this.checkBoxMargin1.Name = "checkBoxMargin1";
            this.checkBoxMargin1.UseVisualStyleBackColor = true;
            // 
            // comboBoxMargin1X
            // 
            this.comboBoxMargin1X.DropDownHeight = 400;
            this.comboBoxMargin1X.FormatString = "N0";
            this.comboBoxMargin1X.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMargin1X, "comboBoxMargin1X");
            this.comboBoxMargin1X.Name = "comboBoxMargin1X";
            // 
            // labelMarginX1
            // 
            resources.ApplyResources(this.labelMarginX1, "labelMarginX1");
            this.labelMarginX1.Name = "labelMarginX1";
            // 
            // comboBoxMargin1Bottom
            // 
            this.comboBoxMargin1Bottom.DropDownHeight = 400;
            this.comboBoxMargin1Bottom.FormatString = "N0";
            this.comboBoxMargin1Bottom.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMargin1Bottom, "comboBoxMargin1Bottom");
            this.comboBoxMargin1Bottom.Name = "comboBoxMargin1Bottom";
            // 
            // labelMarginBottom1
            // 
            resources.ApplyResources(this.labelMarginBottom1, "labelMarginBottom1");
            this.labelMarginBottom1.Name = "labelMarginBottom1";
            // 
            // comboBoxMargin1Right
            // 
            this.comboBoxMargin1Right.DropDownHeight = 400;
            this.comboBoxMargin1Right.FormatString = "N0";
            this.comboBoxMargin1Right.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMargin1Right, "comboBoxMargin1Right");
            this.comboBoxMargin1Right.Name = "comboBoxMargin1Right";
            // 
            // labelMarginRight1
            // 
            resources.ApplyResources(this.labelMarginRight1, "labelMarginRight1");
            this.labelMarginRight1.Name = "labelMarginRight1";
            // 
            // comboBoxMargin1Left
            // 
            this.comboBoxMargin1Left.DropDownHeight = 400;
            this.comboBoxMargin1Left.FormatString = "N0";
            this.comboBoxMargin1Left.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMargin1Left, "comboBoxMargin1Left");
            this.comboBoxMargin1Left.Name = "comboBoxMargin1Left";
            // 
            // labelMarginLeft1
            // 
            resources.ApplyResources(this.labelMarginLeft1, "labelMarginLeft1");
            this.labelMarginLeft1.Name = "labelMarginLeft1";
            // 
            // labelMarginTop1
            // 
            resources.ApplyResources(this.labelMarginTop1, "labelMarginTop1");
            this.labelMarginTop1.Name = "labelMarginTop1";
            // 
            // comboBoxMargin1Top
            // 
            this.comboBoxMargin1Top.DropDownHeight = 400;
            this.comboBoxMargin1Top.FormatString = "N0";
            this.comboBoxMargin1Top.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMargin1Top, "comboBoxMargin1Top");
            this.comboBoxMargin1Top.Name = "comboBoxMargin1Top";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxMarginX);
            this.groupBox1.Controls.Add(this.comboBoxMarginY);
            this.groupBox1.Controls.Add(this.labelMarginX);
            this.groupBox1.Controls.Add(this.labelMarginY);
            this.groupBox1.Controls.Add(this.comboBoxMarginBottom);
            this.groupBox1.Controls.Add(this.labelMarginBottom);
            this.groupBox1.Controls.Add(this.comboBoxMarginRight);
            this.groupBox1.Controls.Add(this.labelMarginRight);
            this.groupBox1.Controls.Add(this.comboBoxMarginLeft);
            this.groupBox1.Controls.Add(this.labelMarginLeft);
            this.groupBox1.Controls.Add(this.labelMarginTop);
            this.groupBox1.Controls.Add(this.comboBoxMarginTop);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboBoxMarginX
            // 
            this.comboBoxMarginX.DropDownHeight = 400;
            this.comboBoxMarginX.FormatString = "N0";
            this.comboBoxMarginX.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMarginX, "comboBoxMarginX");
            this.comboBoxMarginX.Name = "comboBoxMarginX";
            // 
            // comboBoxMarginY
            // 
            this.comboBoxMarginY.DropDownHeight = 400;
            this.comboBoxMarginY.FormatString = "N0";
            this.comboBoxMarginY.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMarginY, "comboBoxMarginY");
            this.comboBoxMarginY.Name = "comboBoxMarginY";
            // 
            // labelMarginX
            // 
            resources.ApplyResources(this.labelMarginX, "labelMarginX");
            this.labelMarginX.Name = "labelMarginX";
            // 
            // labelMarginY
            // 
            resources.ApplyResources(this.labelMarginY, "labelMarginY");
            this.labelMarginY.Name = "labelMarginY";
            // 
            // comboBoxMarginBottom
            // 
            this.comboBoxMarginBottom.DropDownHeight = 400;
            this.comboBoxMarginBottom.FormatString = "N0";
            this.comboBoxMarginBottom.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMarginBottom, "comboBoxMarginBottom");
            this.comboBoxMarginBottom.Name = "comboBoxMarginBottom";
            // 
            // labelMarginBottom
            // 
            resources.ApplyResources(this.labelMarginBottom, "labelMarginBottom");
            this.labelMarginBottom.Name = "labelMarginBottom";
            // 
            // comboBoxMarginRight
            // 
            this.comboBoxMarginRight.DropDownHeight = 400;
            this.comboBoxMarginRight.FormatString = "N0";
            this.comboBoxMarginRight.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMarginRight, "comboBoxMarginRight");
            this.comboBoxMarginRight.Name = "comboBoxMarginRight";
            // 
            // labelMarginRight
            // 
            resources.ApplyResources(this.labelMarginRight, "labelMarginRight");
            this.labelMarginRight.Name = "labelMarginRight";
            // 
            // comboBoxMarginLeft
            // 
            this.comboBoxMarginLeft.DropDownHeight = 400;
            this.comboBoxMarginLeft.FormatString = "N0";
            this.comboBoxMarginLeft.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMarginLeft, "comboBoxMarginLeft");
            this.comboBoxMarginLeft.Name = "comboBoxMarginLeft";
            // 
            // labelMarginLeft
            // 
            resources.ApplyResources(this.labelMarginLeft, "labelMarginLeft");
            this.labelMarginLeft.Name = "labelMarginLeft";
            // 
            // labelMarginTop
            // 
            resources.ApplyResources(this.labelMarginTop, "labelMarginTop");
            this.labelMarginTop.Name = "labelMarginTop";
            // 
            // comboBoxMarginTop
            // 
            this.comboBoxMarginTop.DropDownHeight = 400;
            this.comboBoxMarginTop.FormatString = "N0";
            this.comboBoxMarginTop.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxMarginTop, "comboBoxMarginTop");
            this.comboBoxMarginTop.Name = "comboBoxMarginTop";
            // 
            // tabPageFolder
            // 
            this.tabPageFolder.Controls.Add(this.buttonFolderFnameFilterUp);
            this.tabPageFolder.Controls.Add(this.buttonFolderFnameFilterDown);
            this.tabPageFolder.Controls.Add(this.buttonFolderFnameFilterDelete);
            this.tabPageFolder.Controls.Add(this.buttonFolderFnameFilterAdd);
            this.tabPageFolder.Controls.Add(this.label62);
            this.tabPageFolder.Controls.Add(this.listViewFolderFnameFilter);
            resources.ApplyResources(this.tabPageFolder, "tabPageFolder");
            this.tabPageFolder.Name = "tabPageFolder";
            this.tabPageFolder.UseVisualStyleBackColor = true;
            // 
            // buttonFolderFnameFilterUp
            // 
            resources.ApplyResources(this.buttonFolderFnameFilterUp, "buttonFolderFnameFilterUp");
            this.buttonFolderFnameFilterUp.Name = "buttonFolderFnameFilterUp";
            this.buttonFolderFnameFilterUp.UseVisualStyleBackColor = true;
            // 
            // buttonFolderFnameFilterDown
            // 
            resources.ApplyResources(this.buttonFolderFnameFilterDown, "buttonFolderFnameFilterDown");
            this.buttonFolderFnameFilterDown.Name = "buttonFolderFnameFilterDown";
            this.buttonFolderFnameFilterDown.UseVisualStyleBackColor = true;
            // 
            // buttonFolderFnameFilterDelete
            // 
            resources.ApplyResources(this.buttonFolderFnameFilterDelete, "buttonFolderFnameFilterDelete");
            this.buttonFolderFnameFilterDelete.Name = "buttonFolderFnameFilterDelete";
            this.buttonFolderFnameFilterDelete.UseVisualStyleBackColor = true;
            // 
            // buttonFolderFnameFilterAdd
            // 
            resources.ApplyResources(this.buttonFolderFnameFilterAdd, "buttonFolderFnameFilterAdd");
            this.buttonFolderFnameFilterAdd.Name = "buttonFolderFnameFilterAdd";
            this.buttonFolderFnameFilterAdd.UseVisualStyleBackColor = true;
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // listViewFolderFnameFilter
            // 
            this.listViewFolderFnameFilter.FullRowSelect = true;
            this.listViewFolderFnameFilter.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewFolderFnameFilter.HideSelection = false;
            resources.ApplyResources(this.listViewFolderFnameFilter, "listViewFolderFnameFilter");
            this.listViewFolderFnameFilter.Name = "listViewFolderFnameFilter";
            this.listViewFolderFnameFilter.UseCompatibleStateImageBehavior = false;
            this.listViewFolderFnameFilter.View = System.Windows.Forms.View.Details;
            // 
            // tabPageFnameFilter
            // 
            this.tabPageFnameFilter.Controls.Add(this.buttonFnameFilterUp);
            this.tabPageFnameFilter.Controls.Add(this.buttonFnameFilterDown);
            this.tabPageFnameFilter.Controls.Add(this.buttonFnameFilterDelete);
            this.tabPageFnameFilter.Controls.Add(this.buttonFnameFilterAdd);
            this.tabPageFnameFilter.Controls.Add(this.label37);
            this.tabPageFnameFilter.Controls.Add(this.listViewFnameFilter);
            resources.ApplyResources(this.tabPageFnameFilter, "tabPageFnameFilter");
            this.tabPageFnameFilter.Name = "tabPageFnameFilter";
            this.tabPageFnameFilter.UseVisualStyleBackColor = true;
            // 
            // buttonFnameFilterUp
            // 
            resources.ApplyResources(this.buttonFnameFilterUp, "buttonFnameFilterUp");
            this.buttonFnameFilterUp.Name = "buttonFnameFilterUp";
            this.buttonFnameFilterUp.UseVisualStyleBackColor = true;
            // 
            // buttonFnameFilterDown
            // 
            resources.ApplyResources(this.buttonFnameFilterDown, "buttonFnameFilterDown");
            this.buttonFnameFilterDown.Name = "buttonFnameFilterDown";
            this.buttonFnameFilterDown.UseVisualStyleBackColor = true;
            // 
            // buttonFnameFilterDelete
            // 
            resources.ApplyResources(this.buttonFnameFilterDelete, "buttonFnameFilterDelete");
            this.buttonFnameFilterDelete.Name = "buttonFnameFilterDelete";
            this.buttonFnameFilterDelete.UseVisualStyleBackColor = true;
            // 
            // buttonFnameFilterAdd
            // 
            resources.ApplyResources(this.buttonFnameFilterAdd, "buttonFnameFilterAdd");
            this.buttonFnameFilterAdd.Name = "buttonFnameFilterAdd";
            this.buttonFnameFilterAdd.UseVisualStyleBackColor = true;
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // listViewFnameFilter
            // 
            this.listViewFnameFilter.FullRowSelect = true;
            this.listViewFnameFilter.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewFnameFilter.HideSelection = false;
            resources.ApplyResources(this.listViewFnameFilter, "listViewFnameFilter");
            this.listViewFnameFilter.Name = "listViewFnameFilter";
            this.listViewFnameFilter.UseCompatibleStateImageBehavior = false;
            this.listViewFnameFilter.View = System.Windows.Forms.View.Details;
            // 
            // tabPagePlugin
            // 
            this.tabPagePlugin.Controls.Add(this.groupBoxSusie);
            resources.ApplyResources(this.tabPagePlugin, "tabPagePlugin");
            this.tabPagePlugin.Name = "tabPagePlugin";
            this.tabPagePlugin.UseVisualStyleBackColor = true;
            // 
            // groupBoxSusie
            // 
            this.groupBoxSusie.Controls.Add(this.buttonSusieReload);
            this.groupBoxSusie.Controls.Add(this.listViewSusieAm);
            this.groupBoxSusie.Controls.Add(this.listViewSusieIn);
            this.groupBoxSusie.Controls.Add(this.labelSusieAm);
            this.groupBoxSusie.Controls.Add(this.labelSuseIn);
            this.groupBoxSusie.Controls.Add(this.buttonSusiePath);
            this.groupBoxSusie.Controls.Add(this.comboBoxSusiePath);
            this.groupBoxSusie.Controls.Add(this.labelSusiePath);
            resources.ApplyResources(this.groupBoxSusie, "groupBoxSusie");
            this.groupBoxSusie.Name = "groupBoxSusie";
            this.groupBoxSusie.TabStop = false;
            // 
            // buttonSusieReload
            // 
            resources.ApplyResources(this.buttonSusieReload, "buttonSusieReload");
            this.buttonSusieReload.Name = "buttonSusieReload";
            this.buttonSusieReload.UseVisualStyleBackColor = true;
            // 
            // listViewSusieAm
            // 
            resources.ApplyResources(this.listViewSusieAm, "listViewSusieAm");
            this.listViewSusieAm.Name = "listViewSusieAm";
            this.listViewSusieAm.UseCompatibleStateImageBehavior = false;
            // 
            // listViewSusieIn
            // 
            resources.ApplyResources(this.listViewSusieIn, "listViewSusieIn");
            this.listViewSusieIn.Name = "listViewSusieIn";
            this.listViewSusieIn.UseCompatibleStateImageBehavior = false;
            // 
            // labelSusieAm
            // 
            resources.ApplyResources(this.labelSusieAm, "labelSusieAm");
            this.labelSusieAm.Name = "labelSusieAm";
            // 
            // labelSuseIn
            // 
            resources.ApplyResources(this.labelSuseIn, "labelSuseIn");
            this.labelSuseIn.Name = "labelSuseIn";
            // 
            // buttonSusiePath
            // 
            resources.ApplyResources(this.buttonSusiePath, "buttonSusiePath");
            this.buttonSusiePath.Name = "buttonSusiePath";
            this.buttonSusiePath.UseVisualStyleBackColor = true;
            // 
            // comboBoxSusiePath
            // 
            this.comboBoxSusiePath.DropDownHeight = 400;
            this.comboBoxSusiePath.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxSusiePath, "comboBoxSusiePath");
            this.comboBoxSusiePath.Name = "comboBoxSusiePath";
            // 
            // labelSusiePath
            // 
            resources.ApplyResources(this.labelSusiePath, "labelSusiePath");
            this.labelSusiePath.Name = "labelSusiePath";
            // 
            // tabPageAssoc
            // 
            this.tabPageAssoc.Controls.Add(this.linkHowtoFileAssocs);
            this.tabPageAssoc.Controls.Add(this.label13);
            this.tabPageAssoc.Controls.Add(this.buttonAssocRefresh);
            this.tabPageAssoc.Controls.Add(this.label12);
            this.tabPageAssoc.Controls.Add(this.buttonAssocUI);
            this.tabPageAssoc.Controls.Add(this.groupBox16);
            resources.ApplyResources(this.tabPageAssoc, "tabPageAssoc");
            this.tabPageAssoc.Name = "tabPageAssoc";
            this.tabPageAssoc.UseVisualStyleBackColor = true;
            // 
            // linkHowtoFileAssocs
            // 
            resources.ApplyResources(this.linkHowtoFileAssocs, "linkHowtoFileAssocs");
            this.linkHowtoFileAssocs.Name = "linkHowtoFileAssocs";
            this.linkHowtoFileAssocs.TabStop = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // buttonAssocRefresh
            // 
            resources.ApplyResources(this.buttonAssocRefresh, "buttonAssocRefresh");
            this.buttonAssocRefresh.Name = "buttonAssocRefresh";
            this.buttonAssocRefresh.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // buttonAssocUI
            // 
            resources.ApplyResources(this.buttonAssocUI, "buttonAssocUI");
            this.buttonAssocUI.Name = "buttonAssocUI";
            this.buttonAssocUI.UseVisualStyleBackColor = true;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.checkBoxAssocJpeg);
            this.groupBox16.Controls.Add(this.checkBoxAssocHdp);
            this.groupBox16.Controls.Add(this.checkBoxAssocPng);
            this.groupBox16.Controls.Add(this.checkBoxAssocIco);
            this.groupBox16.Controls.Add(this.checkBoxAssocGif);
            this.groupBox16.Controls.Add(this.checkBoxAssocBmp);
            this.groupBox16.Controls.Add(this.checkBoxAssocTiff);
            resources.ApplyResources(this.groupBox16, "groupBox16");
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.TabStop = false;
            // 
            // checkBoxAssocJpeg
            // 
            resources.ApplyResources(this.checkBoxAssocJpeg, "checkBoxAssocJpeg");
            this.checkBoxAssocJpeg.Name = "checkBoxAssocJpeg";
            this.checkBoxAssocJpeg.UseVisualStyleBackColor = true;
            // 
            // checkBoxAssocHdp
            // 
            resources.ApplyResources(this.checkBoxAssocHdp, "checkBoxAssocHdp");
            this.checkBoxAssocHdp.Name = "checkBoxAssocHdp";
            this.checkBoxAssocHdp.UseVisualStyleBackColor = true;
            // 
            // checkBoxAssocPng
            // 
            resources.ApplyResources(this.checkBoxAssocPng, "checkBoxAssocPng");
            this.checkBoxAssocPng.Name = "checkBoxAssocPng";
            this.checkBoxAssocPng.UseVisualStyleBackColor = true;
            // 
            // checkBoxAssocIco
            // 
            resources.ApplyResources(this.checkBoxAssocIco, "checkBoxAssocIco");
            this.checkBoxAssocIco.Name = "checkBoxAssocIco";
            this.checkBoxAssocIco.UseVisualStyleBackColor = true;
            // 
            // checkBoxAssocGif
            // 
            resources.ApplyResources(this.checkBoxAssocGif, "checkBoxAssocGif");
            this.checkBoxAssocGif.Name = "checkBoxAssocGif";
            this.checkBoxAssocGif.UseVisualStyleBackColor = true;
            // 
            // checkBoxAssocBmp
            // 
            resources.ApplyResources(this.checkBoxAssocBmp, "checkBoxAssocBmp");
            this.checkBoxAssocBmp.Name = "checkBoxAssocBmp";
            this.checkBoxAssocBmp.UseVisualStyleBackColor = true;
            // 
            // checkBoxAssocTiff
            // 
            resources.ApplyResources(this.checkBoxAssocTiff, "checkBoxAssocTiff");
            this.checkBoxAssocTiff.Name = "checkBoxAssocTiff";
            this.checkBoxAssocTiff.UseVisualStyleBackColor = true;
            // 
            // tabPageOptimize
            // 
            this.tabPageOptimize.Controls.Add(this.groupBox15);
            this.tabPageOptimize.Controls.Add(this.groupBox14);
            this.tabPageOptimize.Controls.Add(this.groupBox7);
            this.tabPageOptimize.Controls.Add(this.groupBox5);
            this.tabPageOptimize.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.tabPageOptimize, "tabPageOptimize");
            this.tabPageOptimize.Name = "tabPageOptimize";
            this.tabPageOptimize.UseVisualStyleBackColor = true;
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.checkBoxTopMostOnFullscreen);
            resources.ApplyResources(this.groupBox15, "groupBox15");
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.TabStop = false;
            // 
            // checkBoxTopMostOnFullscreen
            // 
            resources.ApplyResources(this.checkBoxTopMostOnFullscreen, "checkBoxTopMostOnFullscreen");
            this.checkBoxTopMostOnFullscreen.Name = "checkBoxTopMostOnFullscreen";
            this.checkBoxTopMostOnFullscreen.UseVisualStyleBackColor = true;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.label58);
            this.groupBox14.Controls.Add(this.comboBoxArrangeActionPeriod);
            this.groupBox14.Controls.Add(this.label59);
            this.groupBox14.Controls.Add(this.label56);
            this.groupBox14.Controls.Add(this.comboBoxPageActionPeriod);
            this.groupBox14.Controls.Add(this.label57);
            this.groupBox14.Controls.Add(this.label50);
            this.groupBox14.Controls.Add(this.comboBoxScrollActionPeriod);
            this.groupBox14.Controls.Add(this.label51);
            resources.ApplyResources(this.groupBox14, "groupBox14");
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.TabStop = false;
            // 
            // label58
            // 
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            // 
            // comboBoxArrangeActionPeriod
            // 
            this.comboBoxArrangeActionPeriod.DropDownHeight = 400;
            this.comboBoxArrangeActionPeriod.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxArrangeActionPeriod, "comboBoxArrangeActionPeriod");
            this.comboBoxArrangeActionPeriod.Name = "comboBoxArrangeActionPeriod";
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            // 
            // comboBoxPageActionPeriod
            // 
            this.comboBoxPageActionPeriod.DropDownHeight = 400;
            this.comboBoxPageActionPeriod.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPageActionPeriod, "comboBoxPageActionPeriod");
            this.comboBoxPageActionPeriod.Name = "comboBoxPageActionPeriod";
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.Name = "label57";
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            // 
            // comboBoxScrollActionPeriod
            // 
            this.comboBoxScrollActionPeriod.DropDownHeight = 400;
            this.comboBoxScrollActionPeriod.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxScrollActionPeriod, "comboBoxScrollActionPeriod");
            this.comboBoxScrollActionPeriod.Name = "comboBoxScrollActionPeriod";
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label27);
            this.groupBox7.Controls.Add(this.label26);
            this.groupBox7.Controls.Add(this.label25);
            this.groupBox7.Controls.Add(this.comboBoxRefreshRate);
            this.groupBox7.Controls.Add(this.checkBoxUseMultimediaTimer);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // comboBoxRefreshRate
            // 
            this.comboBoxRefreshRate.DropDownHeight = 400;
            this.comboBoxRefreshRate.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxRefreshRate, "comboBoxRefreshRate");
            this.comboBoxRefreshRate.Name = "comboBoxRefreshRate";
            // 
            // checkBoxUseMultimediaTimer
            // 
            resources.ApplyResources(this.checkBoxUseMultimediaTimer, "checkBoxUseMultimediaTimer");
            this.checkBoxUseMultimediaTimer.Name = "checkBoxUseMultimediaTimer";
            this.checkBoxUseMultimediaTimer.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.comboBoxThreadCount);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.comboBoxBufferSize);
            this.groupBox5.Controls.Add(this.comboBoxThumbnailSize);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // comboBoxThreadCount
            // 
            this.comboBoxThreadCount.DropDownHeight = 400;
            this.comboBoxThreadCount.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxThreadCount, "comboBoxThreadCount");
            this.comboBoxThreadCount.Name = "comboBoxThreadCount";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // comboBoxBufferSize
            // 
            this.comboBoxBufferSize.DropDownHeight = 400;
            this.comboBoxBufferSize.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxBufferSize, "comboBoxBufferSize");
            this.comboBoxBufferSize.Name = "comboBoxBufferSize";
            // 
            // comboBoxThumbnailSize
            // 
            this.comboBoxThumbnailSize.DropDownHeight = 400;
            this.comboBoxThumbnailSize.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxThumbnailSize, "comboBoxThumbnailSize");
            this.comboBoxThumbnailSize.Name = "comboBoxThumbnailSize";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.comboBoxBufferingSize);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.comboBoxBufferingCount);
            this.groupBox4.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboBoxBufferingSize
            // 
            this.comboBoxBufferingSize.DropDownHeight = 400;
            this.comboBoxBufferingSize.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxBufferingSize, "comboBoxBufferingSize");
            this.comboBoxBufferingSize.Name = "comboBoxBufferingSize";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBoxBufferingCount
            // 
            this.comboBoxBufferingCount.DropDownHeight = 400;
            this.comboBoxBufferingCount.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxBufferingCount, "comboBoxBufferingCount");
            this.comboBoxBufferingCount.Name = "comboBoxBufferingCount";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonApply
            // 
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // colorDialog
            // 
            this.colorDialog.AnyColor = true;
            this.colorDialog.FullOpen = true;
            // 
            // buttonRegist
            // 
            resources.ApplyResources(this.buttonRegist, "buttonRegist");
            this.buttonRegist.Name = "buttonRegist";
            this.buttonRegist.UseVisualStyleBackColor = true;
            this.buttonRegist.Click += new System.EventHandler(this.buttonRegist_Click);
            // 
            // FormSettings
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonRegist);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormSettings_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            this.groupBox20.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxOpen.ResumeLayout(false);
            this.tabPageMouse.ResumeLayout(false);
            this.groupBox22.ResumeLayout(false);
            this.groupBox22.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBoxWheelSense.ResumeLayout(false);
            this.groupBoxWheelSense.PerformLayout();
            this.groupBoxMouse.ResumeLayout(false);
            this.groupBoxMouse.PerformLayout();
            this.tabPageDesign.ResumeLayout(false);
            this.groupBox21.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBoxInfo.ResumeLayout(false);
            this.groupBoxInfo.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackColor)).EndInit();
            this.tabPageLayout.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPageFolder.ResumeLayout(false);
            this.tabPageFolder.PerformLayout();
            this.tabPageFnameFilter.ResumeLayout(false);
            this.tabPageFnameFilter.PerformLayout();
            this.tabPagePlugin.ResumeLayout(false);
            this.groupBoxSusie.ResumeLayout(false);
            this.groupBoxSusie.PerformLayout();
            this.tabPageAssoc.ResumeLayout(false);
            this.tabPageAssoc.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.tabPageOptimize.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TabControl tabControl;
        private TabPage tabPageGeneral;
        private TabPage tabPageDesign;
        private Button buttonApply;
        private Button buttonOk;
        private Button buttonCancel;
        private Button buttonOpen;
        private ComboBox comboBoxOpen;
        private GroupBox groupBoxOpen;
        private ColorDialog colorDialog;
        private Button buttonBackColor;
        private TabPage tabPageOptimize;
        private GroupBox groupBox4;
        private Label label2;
        private ComboBox comboBoxBufferingCount;
        private Label label1;
        private Label label3;
        private ComboBox comboBoxBufferingSize;
        private GroupBox groupBox5;
        private Label label6;
        private Label label5;
        private Label label4;
        private ComboBox comboBoxBufferSize;
        private ComboBox comboBoxThumbnailSize;
        private Label label7;
        private Label label8;
        private Button buttonRegist;
        private Label label10;
        private ComboBox comboBoxThreadCount;
        private Label label9;
        private GroupBox groupBox3;
        private ComboBox comboBoxMaxHistory;
        private Label label19;
        private Label label20;
        private Button buttonEraseHistory;
        private Label label22;
        private Label label21;
        private ComboBox comboBoxMaxSaveHistory;
        private Label label23;
        private GroupBox groupBox6;
        private GroupBox groupBox7;
        private Label label25;
        private ComboBox comboBoxRefreshRate;
        private CheckBox checkBoxUseMultimediaTimer;
        private Label label26;
        private Label label27;
        private Label label31;
        private ComboBox comboBoxActiveFrameType;
        private TabPage tabPageMouse;
        private GroupBox groupBoxMouse;
        private ComboBox comboBoxZoomDirection;
        private Label label30;
        private ComboBox comboBoxRDrag;
        private Label label29;
        private CheckBox checkBoxInvertScroll;
        private ComboBox comboBoxLLongPush;
        private Label label28;
        private GroupBox groupBoxWheelSense;
        private Label label18;
        private Label label17;
        private Label label16;
        private Label label15;
        private Panel panelWheelSense;
        private Label label14;
        private TextBox textBoxWheelSense;
        private GroupBox groupBox9;
        private Label label33;
        private ComboBox comboBoxStopScroll;
        private Label label32;
        private ComboBox comboBoxStopScrollPeriod;
        private Label label34;
        private TabPage tabPageLayout;
        private GroupBox groupBox2;
        private Label label11;
        private CheckBox checkBoxMargin1;
        private ComboBox comboBoxMargin1X;
        private Label labelMarginX1;
        private ComboBox comboBoxMargin1Bottom;
        private Label labelMarginBottom1;
        private ComboBox comboBoxMargin1Right;
        private Label labelMarginRight1;
        private ComboBox comboBoxMargin1Left;
        private Label labelMarginLeft1;
        private Label labelMarginTop1;
        private ComboBox comboBoxMargin1Top;
        private GroupBox groupBox1;
        private ComboBox comboBoxMarginX;
        private ComboBox comboBoxMarginY;
        private Label labelMarginX;
        private Label labelMarginY;
        private ComboBox comboBoxMarginBottom;
        private Label labelMarginBottom;
        private ComboBox comboBoxMarginRight;
        private Label labelMarginRight;
        private ComboBox comboBoxMarginLeft;
        private Label labelMarginLeft;
        private Label labelMarginTop;
        private ComboBox comboBoxMarginTop;
        private GroupBox groupBox12;
        private GroupBox groupBoxInfo;
        private ComboBox comboBoxViewFontName;
        private Label label43;
        private ComboBox comboBoxInfoBk;
        private Label label44;
        private Button buttonInfoTextColor;
        private ComboBox comboBoxViewFontSize;
        private Label label45;
        private Panel panelInfo;
        private Label labelInfoHeight;
        private ComboBox comboBoxInfoMarginX;
        private Label label38;
        private ComboBox comboBoxInfoMarginBottom;
        private Label label39;
        private ComboBox comboBoxInfoMarginRight;
        private Label label40;
        private ComboBox comboBoxInfoMarginLeft;
        private Label label41;
        private Label label42;
        private ComboBox comboBoxInfoMarginTop;
        private GroupBox groupBox10;
        private CheckBox checkBoxCellMargin1;
        private ComboBox comboBoxCellMargin1Bottom;
        private Label label46;
        private ComboBox comboBoxCellMargin1Right;
        private Label label47;
        private ComboBox comboBoxCellMargin1Left;
        private Label label48;
        private Label label49;
        private ComboBox comboBoxCellMargin1Top;
        private GroupBox groupBox11;
        private ComboBox comboBoxCellMarginBottom;
        private Label label52;
        private ComboBox comboBoxCellMarginRight;
        private Label label53;
        private ComboBox comboBoxCellMarginLeft;
        private Label label54;
        private Label label55;
        private ComboBox comboBoxCellMarginTop;
        private CheckBox checkBoxCellMargin;
        private TabPage tabPagePlugin;
        private GroupBox groupBoxSusie;
        private ComboBox comboBoxSusiePath;
        private Label labelSusiePath;
        private Button buttonSusiePath;
        private Label labelSusieAm;
        private Label labelSuseIn;
        private ListView listViewSusieAm;
        private ListView listViewSusieIn;
        private Button buttonSusieReload;
        private Button buttonBack;
        private Label label35;
        private ComboBox comboBoxBack;
        private GroupBox groupBox13;
        private ComboBox comboBoxFrameType;
        private Label label36;
        private PictureBox pictureBoxBackColor;
        private GroupBox groupBox14;
        private Label label50;
        private ComboBox comboBoxScrollActionPeriod;
        private Label label51;
        private Label label58;
        private ComboBox comboBoxArrangeActionPeriod;
        private Label label59;
        private Label label56;
        private ComboBox comboBoxPageActionPeriod;
        private Label label57;
        private GroupBox groupBox15;
        private CheckBox checkBoxTopMostOnFullscreen;
        private TabPage tabPageAssoc;
        private CheckBox checkBoxAssocBmp;
        private CheckBox checkBoxAssocTiff;
        private CheckBox checkBoxAssocGif;
        private CheckBox checkBoxAssocPng;
        private CheckBox checkBoxAssocJpeg;
        private GroupBox groupBox16;
        private CheckBox checkBoxAssocHdp;
        private CheckBox checkBoxAssocIco;
        private Label label12;
        private Button buttonAssocUI;
        private Button buttonAssocRefresh;
        private Label label13;
        private LinkLabel linkHowtoFileAssocs;
        private GroupBox groupBox17;
        private ComboBox comboBoxSkipArchiveFnameRegex;
        private Label label24;
        private GroupBox groupBox18;
        private CheckBox checkBoxTouchMode;
        private TabPage tabPageFnameFilter;
        private Button buttonFnameFilterUp;
        private Button buttonFnameFilterDown;
        private Button buttonFnameFilterDelete;
        private Button buttonFnameFilterAdd;
        private Label label37;
        private ListView listViewFnameFilter;
        private Button buttonCurrentFolder;
        private GroupBox groupBox8;
        private CheckBox checkBoxShowFolderContextMenuAll;
        private CheckBox checkBoxShowContextMenuAll;
        private CheckBox checkBoxShowContextMenuHelp;
        private GroupBox groupBox19;
        private ComboBox comboBoxLanguage;
        private Label label60;
        private Label label61;
        private GroupBox groupBox20;
        private CheckBox checkBoxQueryDeleteVisibleFiles;
        private TabPage tabPageFolder;
        private Button buttonFolderFnameFilterUp;
        private Button buttonFolderFnameFilterDown;
        private Button buttonFolderFnameFilterDelete;
        private Button buttonFolderFnameFilterAdd;
        private Label label62;
        private ListView listViewFolderFnameFilter;
        private CheckBox checkBoxDisableEdit;
        private GroupBox groupBox21;
        private ComboBox comboBoxCustomButtonType;
        private GroupBox groupBox22;
        private ComboBox comboBoxWheelScrollType;
        private Label label63;
    }
}

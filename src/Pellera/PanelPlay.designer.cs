using BELLERO;

namespace Pellera {
	partial class PanelPlay {

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelPlay));
			this.buttonPlay = new System.Windows.Forms.Button();
			this.buttonPrev = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.checkBoxLoop = new System.Windows.Forms.CheckBox();
			this.checkBoxAutoSkip = new System.Windows.Forms.CheckBox();
			this.panelRows = new System.Windows.Forms.Panel();
			this.buttonMenu = new System.Windows.Forms.Button();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.PageActionPeriodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SkipEmptyFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.checkBoxFullscreen = new System.Windows.Forms.CheckBox();
			this.panelTrack = new System.Windows.Forms.Panel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.checkBoxShowInfo = new System.Windows.Forms.CheckBox();
			this.buttonOpenParent = new System.Windows.Forms.Button();
			this.buttonPageDown = new System.Windows.Forms.Button();
			this.buttonPageUp = new System.Windows.Forms.Button();
			this.panelPeriod = new System.Windows.Forms.Panel();
			this.buttonCustom = new System.Windows.Forms.Button();
			this.panelByou = new System.Windows.Forms.Panel();
			this.labelInfo = new System.Windows.Forms.Label();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonPlay
			// 
			resources.ApplyResources(this.buttonPlay, "buttonPlay");
			this.buttonPlay.Image = global::Pellera.Properties.Resources.BtnPlay;
			this.buttonPlay.Name = "buttonPlay";
			this.toolTip.SetToolTip(this.buttonPlay, resources.GetString("buttonPlay.ToolTip"));
			this.buttonPlay.UseVisualStyleBackColor = true;
			this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
			// 
			// buttonPrev
			// 
			resources.ApplyResources(this.buttonPrev, "buttonPrev");
			this.buttonPrev.Image = global::Pellera.Properties.Resources.BtnSkipPrev;
			this.buttonPrev.Name = "buttonPrev";
			this.toolTip.SetToolTip(this.buttonPrev, resources.GetString("buttonPrev.ToolTip"));
			this.buttonPrev.UseVisualStyleBackColor = true;
			this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
			// 
			// buttonNext
			// 
			resources.ApplyResources(this.buttonNext, "buttonNext");
			this.buttonNext.Image = global::Pellera.Properties.Resources.BtnSkipNext;
			this.buttonNext.Name = "buttonNext";
			this.toolTip.SetToolTip(this.buttonNext, resources.GetString("buttonNext.ToolTip"));
			this.buttonNext.UseVisualStyleBackColor = true;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// checkBoxLoop
			// 
			resources.ApplyResources(this.checkBoxLoop, "checkBoxLoop");
			this.checkBoxLoop.Image = global::Pellera.Properties.Resources.BtnLoop;
			this.checkBoxLoop.Name = "checkBoxLoop";
			this.toolTip.SetToolTip(this.checkBoxLoop, resources.GetString("checkBoxLoop.ToolTip"));
			this.checkBoxLoop.UseVisualStyleBackColor = true;
			this.checkBoxLoop.CheckedChanged += new System.EventHandler(this.checkBoxLoop_CheckedChanged);
			// 
			// checkBoxAutoSkip
			// 
			resources.ApplyResources(this.checkBoxAutoSkip, "checkBoxAutoSkip");
			this.checkBoxAutoSkip.Image = global::Pellera.Properties.Resources.BtnProgressive;
			this.checkBoxAutoSkip.Name = "checkBoxAutoSkip";
			this.toolTip.SetToolTip(this.checkBoxAutoSkip, resources.GetString("checkBoxAutoSkip.ToolTip"));
			this.checkBoxAutoSkip.UseVisualStyleBackColor = true;
			this.checkBoxAutoSkip.CheckedChanged += new System.EventHandler(this.checkBoxAutoSkip_CheckedChanged);
			// 
			// panelRows
			// 
			resources.ApplyResources(this.panelRows, "panelRows");
			this.panelRows.Name = "panelRows";
			// 
			// buttonMenu
			// 
			resources.ApplyResources(this.buttonMenu, "buttonMenu");
			this.buttonMenu.Image = global::Pellera.Properties.Resources.BtnMenu;
			this.buttonMenu.Name = "buttonMenu";
			this.toolTip.SetToolTip(this.buttonMenu, resources.GetString("buttonMenu.ToolTip"));
			this.buttonMenu.UseVisualStyleBackColor = true;
			this.buttonMenu.Click += new System.EventHandler(this.buttonMenu_Click);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PageActionPeriodToolStripMenuItem,
            this.SkipEmptyFolderToolStripMenuItem,
            this.toolStripSeparator1});
			this.contextMenuStrip.Name = "contextMenuStrip";
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			// 
			// PageActionPeriodToolStripMenuItem
			// 
			this.PageActionPeriodToolStripMenuItem.Name = "PageActionPeriodToolStripMenuItem";
			resources.ApplyResources(this.PageActionPeriodToolStripMenuItem, "PageActionPeriodToolStripMenuItem");
			// 
			// SkipEmptyFolderToolStripMenuItem
			// 
			this.SkipEmptyFolderToolStripMenuItem.Name = "SkipEmptyFolderToolStripMenuItem";
			resources.ApplyResources(this.SkipEmptyFolderToolStripMenuItem, "SkipEmptyFolderToolStripMenuItem");
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// checkBoxFullscreen
			// 
			resources.ApplyResources(this.checkBoxFullscreen, "checkBoxFullscreen");
			this.checkBoxFullscreen.Image = global::Pellera.Properties.Resources.BtnFullscreen;
			this.checkBoxFullscreen.Name = "checkBoxFullscreen";
			this.toolTip.SetToolTip(this.checkBoxFullscreen, resources.GetString("checkBoxFullscreen.ToolTip"));
			this.checkBoxFullscreen.UseVisualStyleBackColor = true;
			this.checkBoxFullscreen.Click += new System.EventHandler(this.buttonFullscreen_Click);
			// 
			// panelTrack
			// 
			resources.ApplyResources(this.panelTrack, "panelTrack");
			this.panelTrack.Name = "panelTrack";
			// 
			// checkBoxShowInfo
			// 
			resources.ApplyResources(this.checkBoxShowInfo, "checkBoxShowInfo");
			this.checkBoxShowInfo.Image = global::Pellera.Properties.Resources.BtnShowInfo;
			this.checkBoxShowInfo.Name = "checkBoxShowInfo";
			this.toolTip.SetToolTip(this.checkBoxShowInfo, resources.GetString("checkBoxShowInfo.ToolTip"));
			this.checkBoxShowInfo.UseVisualStyleBackColor = true;
			this.checkBoxShowInfo.Click += new System.EventHandler(this.checkBoxShowInfo_Click);
			// 
			// buttonOpenParent
			// 
			resources.ApplyResources(this.buttonOpenParent, "buttonOpenParent");
			this.buttonOpenParent.Image = global::Pellera.Properties.Resources.BtnOpenParent;
			this.buttonOpenParent.Name = "buttonOpenParent";
			this.toolTip.SetToolTip(this.buttonOpenParent, resources.GetString("buttonOpenParent.ToolTip"));
			this.buttonOpenParent.UseVisualStyleBackColor = true;
			this.buttonOpenParent.Click += new System.EventHandler(this.buttonOpenParent_Click);
			// 
			// buttonPageDown
			// 
			resources.ApplyResources(this.buttonPageDown, "buttonPageDown");
			this.buttonPageDown.Image = global::Pellera.Properties.Resources.BtnNext;
			this.buttonPageDown.Name = "buttonPageDown";
			this.toolTip.SetToolTip(this.buttonPageDown, resources.GetString("buttonPageDown.ToolTip"));
			this.buttonPageDown.UseVisualStyleBackColor = true;
			this.buttonPageDown.Click += new System.EventHandler(this.buttonPageDown_Click);
			// 
			// buttonPageUp
			// 
			resources.ApplyResources(this.buttonPageUp, "buttonPageUp");
			this.buttonPageUp.Image = global::Pellera.Properties.Resources.BtnPrev;
			this.buttonPageUp.Name = "buttonPageUp";
			this.toolTip.SetToolTip(this.buttonPageUp, resources.GetString("buttonPageUp.ToolTip"));
			this.buttonPageUp.UseVisualStyleBackColor = true;
			this.buttonPageUp.Click += new System.EventHandler(this.buttonPageUp_Click);
			// 
			// panelPeriod
			// 
			resources.ApplyResources(this.panelPeriod, "panelPeriod");
			this.panelPeriod.Name = "panelPeriod";
			this.toolTip.SetToolTip(this.panelPeriod, resources.GetString("panelPeriod.ToolTip"));
			// 
			// buttonCustom
			// 
			resources.ApplyResources(this.buttonCustom, "buttonCustom");
			this.buttonCustom.Name = "buttonCustom";
			this.toolTip.SetToolTip(this.buttonCustom, resources.GetString("buttonCustom.ToolTip"));
			this.buttonCustom.UseVisualStyleBackColor = true;
			this.buttonCustom.Click += new System.EventHandler(this.buttonCustom_Click);
			// 
			// panelByou
			// 
			resources.ApplyResources(this.panelByou, "panelByou");
			this.panelByou.BackgroundImage = global::Pellera.Properties.Resources.MojiByou;
			this.panelByou.Name = "panelByou";
			// 
			// labelInfo
			// 
			resources.ApplyResources(this.labelInfo, "labelInfo");
			this.labelInfo.Name = "labelInfo";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonCustom);
			this.Controls.Add(this.panelPeriod);
			this.Controls.Add(this.buttonPageUp);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.buttonPageDown);
			this.Controls.Add(this.panelByou);
			this.Controls.Add(this.panelTrack);
			this.Controls.Add(this.buttonOpenParent);
			this.Controls.Add(this.checkBoxShowInfo);
			this.Controls.Add(this.checkBoxFullscreen);
			this.Controls.Add(this.panelRows);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.checkBoxAutoSkip);
			this.Controls.Add(this.buttonPlay);
			this.Controls.Add(this.checkBoxLoop);
			this.Controls.Add(this.buttonMenu);
			this.Controls.Add(this.buttonPrev);
			this.Name = "PanelPlay";
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button buttonPlay;
		private System.Windows.Forms.Button buttonPrev;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.CheckBox checkBoxLoop;
		private System.Windows.Forms.CheckBox checkBoxAutoSkip;
		private System.Windows.Forms.Panel panelRows;
		private System.Windows.Forms.Button buttonMenu;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.CheckBox checkBoxFullscreen;
		private System.Windows.Forms.Panel panelTrack;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.CheckBox checkBoxShowInfo;
		private System.Windows.Forms.Button buttonOpenParent;
		private System.Windows.Forms.ToolStripMenuItem PageActionPeriodToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.Panel panelByou;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Button buttonPageDown;
		private System.Windows.Forms.Button buttonPageUp;
		private System.Windows.Forms.Panel panelPeriod;
		private System.Windows.Forms.Button buttonCustom;
		private System.Windows.Forms.ToolStripMenuItem SkipEmptyFolderToolStripMenuItem;
	}
}

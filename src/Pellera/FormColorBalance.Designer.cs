namespace Pellera
{
	partial class FormColorBalance
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelR = new System.Windows.Forms.Label();
			this.comboBoxR = new System.Windows.Forms.ComboBox();
			this.trackBarR = new System.Windows.Forms.TrackBar();
			this.labelG = new System.Windows.Forms.Label();
			this.comboBoxG = new System.Windows.Forms.ComboBox();
			this.trackBarG = new System.Windows.Forms.TrackBar();
			this.labelB = new System.Windows.Forms.Label();
			this.comboBoxB = new System.Windows.Forms.ComboBox();
			this.trackBarB = new System.Windows.Forms.TrackBar();
			((System.ComponentModel.ISupportInitialize)(this.trackBarR)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarG)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarB)).BeginInit();
			this.SuspendLayout();
			// 
			// labelR
			// 
			this.labelR.AutoSize = true;
			this.labelR.Location = new System.Drawing.Point(12, 16);
			this.labelR.Name = "labelR";
			this.labelR.Text = "Red";
			// 
			// comboBoxR
			// 
			this.comboBoxR.DropDownHeight = 400;
			this.comboBoxR.FormattingEnabled = true;
			this.comboBoxR.Location = new System.Drawing.Point(56, 12);
			this.comboBoxR.Name = "comboBoxR";
			this.comboBoxR.Size = new System.Drawing.Size(64, 20);
			this.comboBoxR.TabIndex = 0;
			this.comboBoxR.TextChanged += new System.EventHandler(this.comboBox_TextChanged);
			// 
			// trackBarR
			// 
			this.trackBarR.Location = new System.Drawing.Point(128, 8);
			this.trackBarR.Maximum = 10;
			this.trackBarR.Minimum = -10;
			this.trackBarR.Name = "trackBarR";
			this.trackBarR.Size = new System.Drawing.Size(260, 45);
			this.trackBarR.TabIndex = 1;
			this.trackBarR.TickFrequency = 5;
			this.trackBarR.Scroll += new System.EventHandler(this.trackBar_Scroll);
			// 
			// labelG
			// 
			this.labelG.AutoSize = true;
			this.labelG.Location = new System.Drawing.Point(12, 64);
			this.labelG.Name = "labelG";
			this.labelG.Text = "Green";
			// 
			// comboBoxG
			// 
			this.comboBoxG.DropDownHeight = 400;
			this.comboBoxG.FormattingEnabled = true;
			this.comboBoxG.Location = new System.Drawing.Point(56, 60);
			this.comboBoxG.Name = "comboBoxG";
			this.comboBoxG.Size = new System.Drawing.Size(64, 20);
			this.comboBoxG.TabIndex = 2;
			this.comboBoxG.TextChanged += new System.EventHandler(this.comboBox_TextChanged);
			// 
			// trackBarG
			// 
			this.trackBarG.Location = new System.Drawing.Point(128, 56);
			this.trackBarG.Maximum = 10;
			this.trackBarG.Minimum = -10;
			this.trackBarG.Name = "trackBarG";
			this.trackBarG.Size = new System.Drawing.Size(260, 45);
			this.trackBarG.TabIndex = 3;
			this.trackBarG.TickFrequency = 5;
			this.trackBarG.Scroll += new System.EventHandler(this.trackBar_Scroll);
			// 
			// labelB
			// 
			this.labelB.AutoSize = true;
			this.labelB.Location = new System.Drawing.Point(12, 112);
			this.labelB.Name = "labelB";
			this.labelB.Text = "Blue";
			// 
			// comboBoxB
			// 
			this.comboBoxB.DropDownHeight = 400;
			this.comboBoxB.FormattingEnabled = true;
			this.comboBoxB.Location = new System.Drawing.Point(56, 108);
			this.comboBoxB.Name = "comboBoxB";
			this.comboBoxB.Size = new System.Drawing.Size(64, 20);
			this.comboBoxB.TabIndex = 4;
			this.comboBoxB.TextChanged += new System.EventHandler(this.comboBox_TextChanged);
			// 
			// trackBarB
			// 
			this.trackBarB.Location = new System.Drawing.Point(128, 104);
			this.trackBarB.Maximum = 10;
			this.trackBarB.Minimum = -10;
			this.trackBarB.Name = "trackBarB";
			this.trackBarB.Size = new System.Drawing.Size(260, 45);
			this.trackBarB.TabIndex = 5;
			this.trackBarB.TickFrequency = 5;
			this.trackBarB.Scroll += new System.EventHandler(this.trackBar_Scroll);
			// 
			// FormColorBalance
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(400, 152);
			this.Controls.Add(this.labelB);
			this.Controls.Add(this.comboBoxB);
			this.Controls.Add(this.trackBarB);
			this.Controls.Add(this.labelG);
			this.Controls.Add(this.comboBoxG);
			this.Controls.Add(this.trackBarG);
			this.Controls.Add(this.labelR);
			this.Controls.Add(this.comboBoxR);
			this.Controls.Add(this.trackBarR);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormColorBalance";
			this.ShowInTaskbar = false;
			this.Text = "Color balance";
			this.Shown += new System.EventHandler(this.FormColorBalance_Shown);
			((System.ComponentModel.ISupportInitialize)(this.trackBarR)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarG)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarB)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label labelR;
		private System.Windows.Forms.ComboBox comboBoxR;
		private System.Windows.Forms.TrackBar trackBarR;
		private System.Windows.Forms.Label labelG;
		private System.Windows.Forms.ComboBox comboBoxG;
		private System.Windows.Forms.TrackBar trackBarG;
		private System.Windows.Forms.Label labelB;
		private System.Windows.Forms.ComboBox comboBoxB;
		private System.Windows.Forms.TrackBar trackBarB;
	}
}

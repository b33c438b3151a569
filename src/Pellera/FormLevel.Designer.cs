namespace Pellera
{
	partial class FormLevel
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
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxMin = new System.Windows.Forms.ComboBox();
			this.trackBarMin = new System.Windows.Forms.TrackBar();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxMax = new System.Windows.Forms.ComboBox();
			this.trackBarMax = new System.Windows.Forms.TrackBar();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMax)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 16);
			this.label1.Name = "label1";
			this.label1.Text = "Min";
			// 
			// comboBoxMin
			// 
			this.comboBoxMin.DropDownHeight = 400;
			this.comboBoxMin.FormattingEnabled = true;
			this.comboBoxMin.Location = new System.Drawing.Point(56, 12);
			this.comboBoxMin.Name = "comboBoxMin";
			this.comboBoxMin.Size = new System.Drawing.Size(64, 20);
			this.comboBoxMin.TabIndex = 0;
			this.comboBoxMin.TextChanged += new System.EventHandler(this.comboBoxMin_TextChanged);
			// 
			// trackBarMin
			// 
			this.trackBarMin.Location = new System.Drawing.Point(128, 8);
			this.trackBarMin.Maximum = 255;
			this.trackBarMin.Name = "trackBarMin";
			this.trackBarMin.Size = new System.Drawing.Size(260, 45);
			this.trackBarMin.TabIndex = 1;
			this.trackBarMin.TickFrequency = 16;
			this.trackBarMin.Scroll += new System.EventHandler(this.trackBarMin_Scroll);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 64);
			this.label2.Name = "label2";
			this.label2.Text = "Max";
			// 
			// comboBoxMax
			// 
			this.comboBoxMax.DropDownHeight = 400;
			this.comboBoxMax.FormattingEnabled = true;
			this.comboBoxMax.Location = new System.Drawing.Point(56, 60);
			this.comboBoxMax.Name = "comboBoxMax";
			this.comboBoxMax.Size = new System.Drawing.Size(64, 20);
			this.comboBoxMax.TabIndex = 2;
			this.comboBoxMax.TextChanged += new System.EventHandler(this.comboBoxMax_TextChanged);
			// 
			// trackBarMax
			// 
			this.trackBarMax.Location = new System.Drawing.Point(128, 56);
			this.trackBarMax.Maximum = 255;
			this.trackBarMax.Name = "trackBarMax";
			this.trackBarMax.Size = new System.Drawing.Size(260, 45);
			this.trackBarMax.TabIndex = 3;
			this.trackBarMax.TickFrequency = 16;
			this.trackBarMax.Scroll += new System.EventHandler(this.trackBarMax_Scroll);
			// 
			// FormLevel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(400, 104);
			this.Controls.Add(this.trackBarMax);
			this.Controls.Add(this.comboBoxMax);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.trackBarMin);
			this.Controls.Add(this.comboBoxMin);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLevel";
			this.ShowInTaskbar = false;
			this.Text = "Level";
			this.Shown += new System.EventHandler(this.FormLevel_Shown);
			((System.ComponentModel.ISupportInitialize)(this.trackBarMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMax)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxMin;
		private System.Windows.Forms.TrackBar trackBarMin;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBoxMax;
		private System.Windows.Forms.TrackBar trackBarMax;
	}
}

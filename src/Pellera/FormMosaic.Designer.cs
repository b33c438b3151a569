namespace Pellera
{
    partial class FormMosaic
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMosaic));
            this.trackBarSize = new System.Windows.Forms.TrackBar();
            this.comboBoxSize = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.trackBarGrid = new System.Windows.Forms.TrackBar();
            this.comboBoxGrid = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBarSize
            // 
            resources.ApplyResources(this.trackBarSize, "trackBarSize");
            this.trackBarSize.Maximum = 4;
            this.trackBarSize.Minimum = 1;
            this.trackBarSize.Name = "trackBarSize";
            this.trackBarSize.Value = 1;
            this.trackBarSize.Scroll += new System.EventHandler(this.trackBarSize_Scroll);
            // 
            // comboBoxSize
            // 
            resources.ApplyResources(this.comboBoxSize, "comboBoxSize");
            this.comboBoxSize.DropDownHeight = 300;
            this.comboBoxSize.FormattingEnabled = true;
            this.comboBoxSize.Name = "comboBoxSize";
            this.comboBoxSize.TextChanged += new System.EventHandler(this.comboBoxSize_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // trackBarGrid
            // 
            resources.ApplyResources(this.trackBarGrid, "trackBarGrid");
            this.trackBarGrid.Maximum = 30;
            this.trackBarGrid.Minimum = 2;
            this.trackBarGrid.Name = "trackBarGrid";
            this.trackBarGrid.Value = 2;
            this.trackBarGrid.Scroll += new System.EventHandler(this.trackBarGrid_Scroll);
            // 
            // comboBoxGrid
            // 
            resources.ApplyResources(this.comboBoxGrid, "comboBoxGrid");
            this.comboBoxGrid.DropDownHeight = 300;
            this.comboBoxGrid.FormattingEnabled = true;
            this.comboBoxGrid.Name = "comboBoxGrid";
            this.comboBoxGrid.TextChanged += new System.EventHandler(this.comboBoxGrid_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FormMosaic
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.trackBarGrid);
            this.Controls.Add(this.comboBoxGrid);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.trackBarSize);
            this.Controls.Add(this.comboBoxSize);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMosaic";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.FormMosaic_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TrackBar trackBarSize;
        private System.Windows.Forms.ComboBox comboBoxSize;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar trackBarGrid;
        private System.Windows.Forms.ComboBox comboBoxGrid;
        private System.Windows.Forms.Label label1;
    }
}

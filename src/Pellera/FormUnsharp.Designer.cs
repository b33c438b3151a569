using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Pellera {
    public class FormUnsharp : Form {
        public event EventHandler Changed;

        public double UnsharpAmount = 1.0;
        public double UnsharpRadius = 0.5;

        private int[] amounts = new int[] {
          -5, -4, -3, -2, -1, 0, 1, 2, 3, 4, 5
        };
        private string[] radiuss = new string[] {
          "0.1",
          "0.2",
          "0.3",
          "0.4",
          "0.5",
          "0.6",
          "0.7",
          "0.8",
          "0.9",
          "1.0"
        };

        public FormUnsharp() {
            InitializeComponent();
            BELLERO.FontUtil.ChangeFontUseAscent(this, BELLERO.FontPool.Get.GetFont(this.Font.SizeInPoints));
        }

        public void SetAmount(double value) {
            if (BELLERO.Util.CompareSet(ref UnsharpAmount, value) && Changed != null) {
                Changed(this, EventArgs.Empty);
            }
        }

        public void SetRadius(double value) {
            if (BELLERO.Util.CompareSet(ref UnsharpRadius, value) && Changed != null) {
                Changed(this, EventArgs.Empty);
            }
        }

        public void Show(Control control) {
            BELLERO.ModelessCounter.Get.Increment();
            Rectangle cRect = control.RectangleToScreen(control.ClientRectangle);
            this.Location = BELLERO.SizeUtil.Centering(cRect, this.Size);
            base.Show(control);
        }

        protected override void OnClosed(EventArgs e) {
            base.OnClosed(e);
            BELLERO.ModelessCounter.Get.Decrement();
        }

        private void FormUnsharp_Shown(object sender, EventArgs e) {
            double v = UnsharpAmount;
            BELLERO.FormUtil.SetTrackbarValue(this.trackBarAmount, BELLERO.NoUtil.RoundD(v, 1));
            this.comboBoxAmount.Text = v.ToString();
            BELLERO.FormUtil.AddValues<int>(this.comboBoxAmount, amounts);

            v = UnsharpRadius;
            BELLERO.FormUtil.SetTrackbarValue(this.trackBarRadius, BELLERO.NoUtil.RoundD(v, 1));
            this.comboBoxRadius.Text = v.ToString();
            BELLERO.FormUtil.AddValues<string>(this.comboBoxRadius, Array.ConvertAll(radiuss, s => Double.Parse(s, CultureInfo.InvariantCulture).ToString("0.0")));

        }

        private void comboBoxAmount_TextChanged(object sender, EventArgs e) {
            ComboBox ctrl = sender as ComboBox;
            try {
                double v = Double.Parse(ctrl.Text);
                SetAmount(v);
                BELLERO.FormUtil.SetTrackbarValue(this.trackBarAmount, BELLERO.NoUtil.RoundD(v, 1));
            } catch {
            }
        }

        private void trackBarAmount_Scroll(object sender, EventArgs e) {
            System.Windows.Forms.TrackBar ctrl = sender as System.Windows.Forms.TrackBar;
            double v = ((double)ctrl.Value) / 10.0;
            SetAmount(v);
            this.comboBoxAmount.Text = v.ToString();
        }

        private void comboBoxRadius_TextChanged(object sender, EventArgs e) {
            System.Windows.Forms.ComboBox ctrl = sender as System.Windows.Forms.ComboBox;
            try {
                double v = Double.Parse(ctrl.Text);
                SetRadius(v);
                BELLERO.FormUtil.SetTrackbarValue(this.trackBarRadius, BELLERO.NoUtil.RoundD(v, 1));
            } catch {
            }
        }

        private void trackBarRadius_Scroll(object sender, EventArgs e) {
            System.Windows.Forms.TrackBar ctrl = sender as System.Windows.Forms.TrackBar;
            double v = ((double)ctrl.Value) / 10.0;
            SetRadius(v);
            this.comboBoxRadius.Text = v.ToString();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUnsharp));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxAmount = new System.Windows.Forms.ComboBox();
            this.comboBoxRadius = new System.Windows.Forms.ComboBox();
            this.trackBarAmount = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.trackBarRadius = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRadius)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBoxAmount
            // 
            this.comboBoxAmount.DropDownHeight = 400;
            this.comboBoxAmount.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAmount, "comboBoxAmount");
            this.comboBoxAmount.Name = "comboBoxAmount";
            this.comboBoxAmount.TextChanged += new System.EventHandler(this.comboBoxAmount_TextChanged);
            // 
            // comboBoxRadius
            // 
            this.comboBoxRadius.DropDownHeight = 400;
            this.comboBoxRadius.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxRadius, "comboBoxRadius");
            this.comboBoxRadius.Name = "comboBoxRadius";
            this.comboBoxRadius.TextChanged += new System.EventHandler(this.comboBoxRadius_TextChanged);
            // 
            // trackBarAmount
            // 
            resources.ApplyResources(this.trackBarAmount, "trackBarAmount");
            this.trackBarAmount.Maximum = 50;
            this.trackBarAmount.Minimum = -50;
            this.trackBarAmount.Name = "trackBarAmount";
            this.trackBarAmount.TickFrequency = 10;
            this.trackBarAmount.Scroll += new System.EventHandler(this.trackBarAmount_Scroll);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // trackBarRadius
            // 
            resources.ApplyResources(this.trackBarRadius, "trackBarRadius");
            this.trackBarRadius.Minimum = 1;
            this.trackBarRadius.Name = "trackBarRadius";
            this.trackBarRadius.Value = 1;
            this.trackBarRadius.Scroll += new System.EventHandler(this.trackBarRadius_Scroll);
            // 
            // FormUnsharp
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.trackBarRadius);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.trackBarAmount);
            this.Controls.Add(this.comboBoxRadius);
            this.Controls.Add(this.comboBoxAmount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUnsharp";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.FormUnsharp_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRadius)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxAmount;
        private System.Windows.Forms.ComboBox comboBoxRadius;
        private System.Windows.Forms.TrackBar trackBarAmount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TrackBar trackBarRadius;
    }
}

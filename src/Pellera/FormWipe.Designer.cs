using System;
using System.Drawing;
using System.Windows.Forms;
using BELLERO;

namespace Pellera
{
	public class FormWipe : Form
	{
		public WipeOption WipeOption;
		public event EventHandler Changed;
		public int WipePower = 4;
		public int WipeStart = 30;
		public int WipeStep = 30;

		int[] powers = new[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
		int[] starts = new[]{ 90, 105, 120, 135, 150, 165, 180, 195, 210, 225, 240, 255, 270 };
		int[] steps = new[]{ 1, 15, 30, 45, 60, 90, 180, 360 };

		public FormWipe()
		{
			InitializeComponent();
			FontUtil.ChangeFontUseAscent( this, FontPool.Get.GetFont( this.Font.SizeInPoints ) );
		}
		public void SetPower( int value )
		{
			if( WipePower == value ) return;
			WipePower = value;
			if( Changed != null ) Changed( this, EventArgs.Empty );
		}
		public void SetStart( int value )
		{
			if( WipeStart == value ) return;
			WipeStart = value;
			if( Changed != null ) Changed( this, EventArgs.Empty );
		}
		public void SetStep( int value )
		{
			if( WipeStep == value ) return;
			WipeStep = value;
			if( Changed != null ) Changed( this, EventArgs.Empty );
		}
		public void SetOption( WipeOption value, bool set )
		{
			var option = WipeOption;
			if( set )
			{
				option |= value;
			}
			else
			{
				option &= ~value;
			}
			if( WipeOption == option ) return;
			WipeOption = option;
			if( Changed != null ) Changed( this, EventArgs.Empty );
		}
		public void Show( Control control )
		{
			ModelessCounter.Get.Increment();
			var bounds = control.RectangleToScreen( control.ClientRectangle );
			Location = SizeUtil.Centering( bounds, this.Size );
			base.Show( control );
		}
		protected override void OnClosed( EventArgs e )
		{
			base.OnClosed( e );
			ModelessCounter.Get.Decrement();
		}
		void FormWipe_Shown(object sender, EventArgs e)
		{
			var power = WipePower;
			FormUtil.SetTrackbarValue( trackBarPower, power );
			comboBoxPower.Text = NoUtil.FormatNo( power );
			FormUtil.AddValues( comboBoxPower, powers );
			var start = WipeStart;
			FormUtil.SetTrackbarValue( trackBarStart, start );
			comboBoxStart.Text = NoUtil.FormatNo( start );
			FormUtil.AddValues( comboBoxStart, starts );
			var cyclic = WipeOption.HasFlag( WipeOption.Cyclic );
			checkBoxInvertOnBack.Checked = WipeOption.HasFlag( WipeOption.InvertOnBack );
			checkBoxInvertOnBack.Enabled = ! cyclic;
			checkBoxInvertOnRight.Checked = WipeOption.HasFlag( WipeOption.InvertOnRight );
			checkBoxInvertOnRight.Enabled = ! cyclic;
			checkBoxCyclic.Checked = cyclic;
			var step = WipeStep;
			FormUtil.SetTrackbarValue( trackBarStep, step );
			comboBoxStep.Text = NoUtil.FormatNo( step );
			FormUtil.AddValues( comboBoxStep, steps );
			trackBarStep.Enabled = cyclic;
			comboBoxStep.Enabled = cyclic;
		}
		void comboBoxPower_TextChanged(object sender, EventArgs e)
		{
			var cb = sender as ComboBox;
			try
			{
				int value = int.Parse( cb.Text );
				Util.BoundLower( ref value, 0 );
				SetPower( value );
				FormUtil.SetTrackbarValue( trackBarPower, value );
			}
			catch{}
		}
		void trackBarPower_Scroll(object sender, EventArgs e)
		{
			var tb = sender as TrackBar;
			int value = tb.Value;
			SetPower( value );
			comboBoxPower.Text = NoUtil.FormatNo( value );
		}
		void comboBoxStart_TextChanged(object sender, EventArgs e)
		{
			var cb = sender as ComboBox;
			try
			{
				int value = int.Parse( cb.Text );
				Util.Bound( ref value, 0, 359 );
				SetStart( value );
				FormUtil.SetTrackbarValue( trackBarStart, value );
			}
			catch{}
		}
		void trackBarStart_Scroll(object sender, EventArgs e)
		{
			var tb = sender as TrackBar;
			int value = tb.Value;
			SetStart( value );
			comboBoxStart.Text = NoUtil.FormatNo( value );
		}
		void comboBoxStep_TextChanged(object sender, EventArgs e)
		{
			var cb = sender as ComboBox;
			try
			{
				int value = int.Parse( cb.Text );
				Util.Bound( ref value, 1, 360 );
				SetStep( value );
				FormUtil.SetTrackbarValue( trackBarStep, value );
			}
			catch{}
		}
		void trackBarStep_Scroll(object sender, EventArgs e)
		{
			var tb = sender as TrackBar;
			int value = tb.Value;
			SetStep( value );
			comboBoxStep.Text = NoUtil.FormatNo( value );
		}
		void option_CheckedChanged(object sender, EventArgs e)
		{
			var cb = sender as CheckBox;
			WipeOption option;
			if( cb == checkBoxInvertOnBack ) option = WipeOption.InvertOnBack;
			else if( cb == checkBoxInvertOnRight ) option = WipeOption.InvertOnRight;
			else if( cb == checkBoxCyclic ) option = WipeOption.Cyclic;
			else return;
			SetOption( option, cb.Checked );
			var cyclic = WipeOption.HasFlag( WipeOption.Cyclic );
			checkBoxInvertOnBack.Enabled = ! cyclic;
			checkBoxInvertOnRight.Enabled = ! cyclic;
			trackBarStep.Enabled = cyclic;
			comboBoxStep.Enabled = cyclic;
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) ) components.Dispose();
			base.Dispose( disposing );
		}
		void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWipe));
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.trackBarPower = new System.Windows.Forms.TrackBar();
			this.comboBoxPower = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.trackBarStep = new System.Windows.Forms.TrackBar();
			this.comboBoxStep = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.trackBarStart = new System.Windows.Forms.TrackBar();
			this.comboBoxStart = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.checkBoxInvertOnBack = new System.Windows.Forms.CheckBox();
			this.checkBoxInvertOnRight = new System.Windows.Forms.CheckBox();
			this.checkBoxCyclic = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			(( System.ComponentModel.ISupportInitialize)(this.trackBarPower)).BeginInit();
			(( System.ComponentModel.ISupportInitialize)(this.trackBarStep)).BeginInit();
			(( System.ComponentModel.ISupportInitialize)(this.trackBarStart)).BeginInit();
			this.SuspendLayout();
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
			// trackBarPower
			//
			resources.ApplyResources(this.trackBarPower, "trackBarPower");
			this.trackBarPower.Name = "trackBarPower";
			this.trackBarPower.Scroll += new System.EventHandler(this.trackBarPower_Scroll);
			//
			// comboBoxPower
			//
			this.comboBoxPower.DropDownHeight = 400;
			this.comboBoxPower.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxPower, "comboBoxPower");
			this.comboBoxPower.Name = "comboBoxPower";
			this.comboBoxPower.TextChanged += new System.EventHandler(this.comboBoxPower_TextChanged);
			//
			// label1
			//
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			//
			// trackBarStep
			//
			resources.ApplyResources(this.trackBarStep, "trackBarStep");
			this.trackBarStep.Maximum = 360;
			this.trackBarStep.Minimum = 1;
			this.trackBarStep.Name = "trackBarStep";
			this.trackBarStep.TickFrequency = 15;
			this.trackBarStep.Value = 1;
			this.trackBarStep.Scroll += new System.EventHandler(this.trackBarStep_Scroll);
			//
			// comboBoxStep
			//
			this.comboBoxStep.DropDownHeight = 400;
			this.comboBoxStep.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxStep, "comboBoxStep");
			this.comboBoxStep.Name = "comboBoxStep";
			this.comboBoxStep.TextChanged += new System.EventHandler(this.comboBoxStep_TextChanged);
			//
			// label2
			//
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			//
			// label3
			//
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			//
			// trackBarStart
			//
			resources.ApplyResources(this.trackBarStart, "trackBarStart");
			this.trackBarStart.Maximum = 359;
			this.trackBarStart.Name = "trackBarStart";
			this.trackBarStart.TickFrequency = 15;
			this.trackBarStart.Value = 1;
			this.trackBarStart.Scroll += new System.EventHandler(this.trackBarStart_Scroll);
			//
			// comboBoxStart
			//
			this.comboBoxStart.DropDownHeight = 400;
			this.comboBoxStart.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxStart, "comboBoxStart");
			this.comboBoxStart.Name = "comboBoxStart";
			this.comboBoxStart.TextChanged += new System.EventHandler(this.comboBoxStart_TextChanged);
			//
			// label6
			//
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			//
			// checkBoxInvertOnBack
			//
			resources.ApplyResources(this.checkBoxInvertOnBack, "checkBoxInvertOnBack");
			this.checkBoxInvertOnBack.Name = "checkBoxInvertOnBack";
			this.checkBoxInvertOnBack.UseVisualStyleBackColor = true;
			this.checkBoxInvertOnBack.CheckedChanged += new System.EventHandler(this.option_CheckedChanged);
			//
			// checkBoxInvertOnRight
			//
			resources.ApplyResources(this.checkBoxInvertOnRight, "checkBoxInvertOnRight");
			this.checkBoxInvertOnRight.Name = "checkBoxInvertOnRight";
			this.checkBoxInvertOnRight.UseVisualStyleBackColor = true;
			this.checkBoxInvertOnRight.CheckedChanged += new System.EventHandler(this.option_CheckedChanged);
			//
			// checkBoxCyclic
			//
			resources.ApplyResources(this.checkBoxCyclic, "checkBoxCyclic");
			this.checkBoxCyclic.Name = "checkBoxCyclic";
			this.checkBoxCyclic.UseVisualStyleBackColor = true;
			this.checkBoxCyclic.CheckedChanged += new System.EventHandler(this.option_CheckedChanged);
			//
			// label7
			//
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			//
			// $this
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label7);
			this.Controls.Add(this.checkBoxCyclic);
			this.Controls.Add(this.checkBoxInvertOnRight);
			this.Controls.Add(this.checkBoxInvertOnBack);
			this.Controls.Add(this.trackBarStart);
			this.Controls.Add(this.comboBoxStart);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.trackBarStep);
			this.Controls.Add(this.comboBoxStep);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.trackBarPower);
			this.Controls.Add(this.comboBoxPower);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormWipe";
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.FormWipe_Shown);
			(( System.ComponentModel.ISupportInitialize)(this.trackBarPower)).EndInit();
			(( System.ComponentModel.ISupportInitialize)(this.trackBarStep)).EndInit();
			(( System.ComponentModel.ISupportInitialize)(this.trackBarStart)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		System.Windows.Forms.Label label5;
		System.Windows.Forms.Label label4;
		System.Windows.Forms.TrackBar trackBarPower;
		System.Windows.Forms.ComboBox comboBoxPower;
		System.Windows.Forms.Label label1;
		System.Windows.Forms.TrackBar trackBarStep;
		System.Windows.Forms.ComboBox comboBoxStep;
		System.Windows.Forms.Label label2;
		System.Windows.Forms.Label label3;
		System.Windows.Forms.TrackBar trackBarStart;
		System.Windows.Forms.ComboBox comboBoxStart;
		System.Windows.Forms.Label label6;
		System.Windows.Forms.CheckBox checkBoxInvertOnBack;
		System.Windows.Forms.CheckBox checkBoxInvertOnRight;
		System.Windows.Forms.CheckBox checkBoxCyclic;
		System.Windows.Forms.Label label7;
		System.ComponentModel.IContainer components = null;
	}
}

/*
 * Binds the mouse-wheel sensitivity setting to a text box and to a custom track control that takes
 * the place of a placeholder panel on the settings form. Each track position indexes a fixed table
 * of sensitivity values. Moving the track writes that value into the text box, and editing the
 * text box calls Track.TextToTrack to bring the track back in line. SetSettings must be called
 * before UpdateCtrl or UpdateData, which read the value from the Settings object and write it
 * back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Props = Pellera.Properties;
namespace Pellera {

internal class SettingSetterMouseWheel : BELLERO.SettingSetter {

	FormSettings form;
	Settings settings;

	TextBox   textBoxWheelSense;
	BELLERO.Track trackWheelSense;
	/// <summary>
	/// Track position to sensitivity value. For example, position 4 gives 1000.
	/// </summary>
	int[] wheelSenses = new int[]{ 250, 350, 500, 700, 1000, 1400, 2000, 2800, 4000 };

	public SettingSetterMouseWheel(
		FormSettings form,
		TextBox textBoxWheelSense, Panel panelWheelSense
	){
		this.form = form;

	//マウスホイール
		this.textBoxWheelSense	= textBoxWheelSense;

		this.trackWheelSense = new  BELLERO.Track();
		this.trackWheelSense.TopLeftBitmap     = Props.Resources.TrackLeft;
		this.trackWheelSense.BottomRightBitmap = Props.Resources.TrackRight;
		this.trackWheelSense.CenterBitmap      = Props.Resources.TrackCenter;
		this.trackWheelSense.ThumbBitmap       = Props.Resources.TrackThumb;
		this.trackWheelSense.InkBitmap         = Props.Resources.TrackInk;
		this.trackWheelSense.Anchor       = AnchorStyles.Top;
		// The track copies the panel's location, size and tab index and is added to the panel's
		// parent, so it appears where the panel was laid out.
		this.trackWheelSense.Location     = panelWheelSense.Location;
		this.trackWheelSense.Size         = panelWheelSense.Size;
		this.trackWheelSense.TabIndex     = panelWheelSense.TabIndex;
		this.trackWheelSense.ShowInk      = false;
		this.trackWheelSense.Minimum      = 0;
		// The range 0 to Length-1 keeps every track position a valid index into wheelSenses.
		this.trackWheelSense.Maximum      = wheelSenses.Length-1;
		this.trackWheelSense.Scroll      += new ScrollEventHandler(trackWheelSense_Scroll);
		panelWheelSense.Parent.Controls.Add(this.trackWheelSense);

		textBoxWheelSense.TextChanged  += new EventHandler(textBoxWheelSense_TextChanged);
		textBoxWheelSense.Leave        += new EventHandler(textBoxWheelSense_Leave);
	}

	public override void SetSettings(object settings){
		// Holds null when the argument is not a Settings object.
		this.settings = settings as Settings;
	}
	public override void UpdateEnableCtrl()
	{}
	public override void UpdateCtrl(){
		int val = settings.WheelSense;
		textBoxWheelSense.Text = BELLERO.NoUtil.FormatNo(val, 3, false);
	}
	public override void UpdateData(){
		settings.WheelSense  = BELLERO.NoUtil.ParseNo(textBoxWheelSense.Text, 3, 1000);
	}

	/// <summary>
	/// Makes the same call as the TextChanged handler but passes true as the last argument.
	/// </summary>
	void textBoxWheelSense_Leave(object sender, EventArgs e){
	//[Enter][Tab]で発生
		int val;
		BELLERO.Track.TextToTrack(out val, 3,
			textBoxWheelSense, trackWheelSense, wheelSenses, 1000, true);
	}
	void textBoxWheelSense_TextChanged(object sender, EventArgs e){
		int val;
		BELLERO.Track.TextToTrack(out val, 3,
			textBoxWheelSense, trackWheelSense, wheelSenses, 1000, false);
	}
	void trackWheelSense_Scroll(object sender, ScrollEventArgs e){
		// NewValue is used as an index directly, which relies on the track's Minimum of 0 and
		// Maximum of Length-1.
		int val = wheelSenses[e.NewValue];
		textBoxWheelSense.Text = BELLERO.NoUtil.FormatNo(val, 3, false);
	}
} // class SettingSetterMouseWheel
} // namespace

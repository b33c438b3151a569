/*
 * Fixed table of rates ordered from x 10 down to 1/ 10, shared through Get. It is used to step a
 * rate to the neighbouring named value, to label a rate, and to build and check matching radio
 * menu items.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using BELLERO;

namespace Pellera {
    class NamedRates : System.Collections.Generic.List<NamedRate>
    {
		static NamedRates singleton = new NamedRates();
		public static NamedRates Get {
			get {
				return singleton;
			}
		}

		public NamedRates()
		{
			Add(new  NamedRate("x 10",				10.0));
			Add(new  NamedRate("x 9",				 9.0));
			Add(new  NamedRate("x 8",				 8.0));
			Add(new  NamedRate("x 7",				 7.0));
			Add(new  NamedRate("x 6",				 6.0));
			Add(new  NamedRate("x 5",				 5.0));
			Add(new  NamedRate("x 4",				 4.0));
			Add(new  NamedRate("x 3",				 3.0));
			Add(new  NamedRate("x 2",				 2.0));
			Add(new  NamedRate("x 1",				 1.0));
			Add(new  NamedRate("1/ 2",				1/2.0));
			Add(new  NamedRate("1/ 3",				1/3.0));
			Add(new  NamedRate("1/ 4",				1/4.0));
			Add(new  NamedRate("1/ 5",				1/5.0));
			Add(new  NamedRate("1/ 6",				1/6.0));
			Add(new  NamedRate("1/ 7",				1/7.0));
			Add(new  NamedRate("1/ 8",				1/8.0));
			Add(new  NamedRate("1/ 9",				1/9.0));
			Add(new  NamedRate("1/ 10",				0.10));
		}

		/// <summary>
		/// Walks from the smallest entry upward and returns the first value strictly above rate,
		/// which is the next larger step. For example, 0.3 passes 0.1 through 0.25 and returns 1/3,
		/// and 1.0 returns 2.0. A rate of 10 or more comes back unchanged.
		/// </summary>
		public double UpperRate(double rate)
		{
			int count = Count;

			for(int round = count ; round > 0 ; round--){
				if(rate < this[round - 1].Value){
					return this[round - 1].Value;
				}
			}
			return rate;
		}

		public double LowerRate(double rate)
		{
			int count = Count;

			// Mirror of UpperRate: walks from the largest entry downward and returns the first
			// value strictly below rate, so 1.0 gives 0.5. A rate of 0.1 or less comes back
			// unchanged.
			for(int n = 0 ; n < count ; n++){
				if(rate >  this[n].Value){
					return this[n].Value;
				}
			}
			return rate;
		}

		public string Name(double rate)
		{
			int count = Count;

			for(int n = 0 ; n < count ; n++){
				// This is an exact double comparison, so only values computed by the same
				// expressions as the table match; for example, 0.3 yields null.
				if(rate == this[n].Value){
					return this[n].Name;
				}
			}
			return null;
		}

		public string ToString(double rate)
		{
			string str = Name(rate);
			if (String.IsNullOrEmpty (str)) {
				str = "x " + rate.ToString();
			}
			return str;
		}

		public ToolStripRadioButtonMenuItem[] CreateToolStripRadioButtonMenuItems(int w, int h)
		{
			int count = Count;
			ToolStripRadioButtonMenuItem[] ary = new ToolStripRadioButtonMenuItem[count];
			for (int n = 0 ; n < count ; ++n) {
				ary[n] = new ToolStripRadioButtonMenuItem();
				// Check state is set only through MenuItems_Check, which casts Tag back to the
				// NamedRate.
				ary[n].CheckOnClick	= false;
				ary[n].Size			= new Size(w, h);
				ary[n].Text			= this[n].Name;
				ary[n].Tag			= this[n];
			}
			return ary;
		}

		//+++++++++++++++++++++++++++++++
		// ToolStripRadioButtonMenuItemへの反映
		//+++++++++++++++++++++++++++++++
		public static void MenuItems_Check(System.Collections.Generic.IList<ToolStripRadioButtonMenuItem> items, double value)
		{
			for(int n = 0 ; n < items.Count ; ++n){
				NamedRate named_rate = (NamedRate)items[n].Tag;
				items[n].Checked = (named_rate.Value == value);
			}
		}

	}

}

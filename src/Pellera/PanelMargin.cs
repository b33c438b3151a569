/*
 * Derives panel spacing and control sizes in pixels from one base unit, either given directly or
 * taken as the preferred height of a combo box in the given font. Each value is the unit times a
 * rate, truncated toward zero.
 */
using System.Windows.Forms;
using BELLERO;
using System.Drawing;

namespace Pellera
{
    class PanelMargin {
        public double unit;
        public int menu_bottom;
        public int track_bottom;
        public int side;
        public int bottom;
        public int play_bottom;
        public int ctrl;
        public int btn;
        public int btn_w;
        public int wide_btn_w;
        public int btn_h;
        public int ctrl_h;
        public int track_h;

        public PanelMargin( double unit ) {
            Init( unit );
        }
        public PanelMargin( Font font ) {
            ComboBox cb = new ComboBox();
            cb.Font = font;
            Init( cb.PreferredSize.Height );
        }
        public int Calc( double rate ) {
            return (int)( unit * rate );
        }
        public void Init( double unit ) {
            this.unit = unit;
            menu_bottom = Calc( 0.2 );
            track_bottom = Calc( 0.2 );
            side = Calc( 0.2 );
            bottom = Calc( 0.2 );
            play_bottom = Calc( 0.6 );
            ctrl = Calc( 0.2 );
            btn = Calc( 0.13 );
            // Example: unit 21 gives btn_w 21+4 = 25 and wide_btn_w 42+4 = 46, while btn 21*0.13 =
            // 2.73 truncates to 2.
            btn_w = Calc( 1.0 ) + 4;
            wide_btn_w = Calc( 2.0 ) + 4;
            ctrl_h = Calc( 1.0 );
            // Button and track heights share the control height plus the same 4-pixel padding as
            // the widths.
            btn_h = ctrl_h + 4;
            track_h = ctrl_h + 4;
        }
    }
}

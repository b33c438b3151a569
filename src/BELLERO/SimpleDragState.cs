using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELLERO
{
    /// <summary>
    /// Turns the down, move and up events of one mouse button into a click, a drag or a long push.
    /// A press becomes a drag once the pointer leaves the system drag rectangle around the press
    /// point, and a long push when it is held there for LongPushTime; either one means no click.
    /// Events are raised with the control passed to OnMouseDown as the sender.
    /// </summary>
    public class SimpleDragState
    {
        public event MouseEventHandler DragStart;
        public event MouseEventHandler DragMove;
        public event MouseEventHandler DragEnd;
        public event MouseEventHandler MouseClick;
        public event MouseEventHandler LongPush;

        public bool SuppressClick { get; set; }
        public bool SuppressDrag { get; set; }
        public bool SuppressLongPush { get; set; }
        public int LongPushTime = 1000;

        MouseButtons button;
        Control control;
        MouseEventArgs down;
        bool pressed;
        bool dragging;
        bool longPushed;
        Timer timer = new Timer();

        public SimpleDragState( MouseButtons button )
        {
            this.button = button;
            timer.Tick += Timer_Tick;
        }

        public void OnMouseDown( Control sender, MouseEventArgs e )
        {
            if( e.Button != button )
                return;

            control = sender;
            down = e;
            pressed = true;
            dragging = false;
            longPushed = false;

            if( !SuppressLongPush && LongPush != null )
            {
                timer.Interval = LongPushTime;
                timer.Start();
            }
        }

        public void OnMouseMove( Control sender, MouseEventArgs e )
        {
            if( !pressed || longPushed )
                return;

            if( !dragging )
            {
                if( SuppressDrag )
                    return;

                Size drag = SystemInformation.DragSize;
                Rectangle r = new Rectangle( down.X - drag.Width / 2, down.Y - drag.Height / 2, drag.Width, drag.Height );
                if( r.Contains( e.Location ) )
                    return;

                timer.Stop();
                dragging = true;
                if( DragStart != null ) DragStart( sender, e );
            }

            if( DragMove != null ) DragMove( sender, e );
        }

        public void OnMouseUp( Control sender, MouseEventArgs e )
        {
            if( !pressed || e.Button != button )
                return;

            pressed = false;
            timer.Stop();

            if( dragging )
            {
                dragging = false;
                if( DragEnd != null ) DragEnd( sender, e );
            }
            else if( !longPushed && !SuppressClick )
            {
                if( MouseClick != null ) MouseClick( sender, e );
            }
        }

        void Timer_Tick( object sender, EventArgs e )
        {
            timer.Stop();
            if( !pressed || dragging )
                return;

            longPushed = true;
            if( LongPush != null ) LongPush( control, down );
        }
    }
}

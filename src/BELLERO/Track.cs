/*
 * Draws a slider control from bitmaps: a three-part frame arranged by VerticalLayout, an optional
 * tiled ink bar from the track start to the thumb, and a thumb bitmap with a separate focused
 * version. Mouse drags arrive through SimpleDragState, clicks off the thumb page by LargeChange,
 * arrow keys step the same way and the wheel moves by notches. Each input raises Scroll with the
 * old and new values and only changes the value when UpdateValue is true, so a host can turn the
 * slider into a pure event source. Layout is recomputed on every paint, and click hit testing and
 * value calculation use the thumb geometry left by the last paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELLERO
{
    public class Track: Control
    {
        public event ScrollEventHandler Scroll;

        /// <summary>
        /// minimum, maximum and value are the range and position; the setters below keep value
        /// within the range when they change it.
        /// </summary>
        int minimum                     = 0;
        int maximum                     = 10;
        int value                       = 0;
        int largeChange                 = 1;

        bool showInk                    = true;
        bool updateValue                = true;
        int thumbMargin                 = 1;

        // Calced

        int     thumbTopLeft;
        /// <summary>
        /// Pixel ends of the thumb's travel along the track axis, inclusive, recomputed on every
        /// paint.
        /// </summary>
        int     thumbBottomRight;
        /// <summary>
        /// Thumb center along the track axis from the last layout; OnClick compares the click
        /// against it to choose the paging direction.
        /// </summary>
        int     thumbPos = 0;

        Rectangle thumbBounds           = new Rectangle();

        VerticalLayout  layout          = new VerticalLayout();

        Bitmap  thumbBitmap;
        Bitmap  thumbActiveBitmap;

        Bitmap  inkBitmap;
        Rectangle inkBounds             = new Rectangle();

        // Events

        SimpleDragState dragStateLeft;

        public Track()
        {
            ResizeRedraw    = true;
            SetStyle( ControlStyles.SupportsTransparentBackColor, true );
            BackColor       = Color.Transparent;
            // Drag callbacks come from this helper, and the same helper reports plain clicks to
            // OnClick.
            dragStateLeft   = new SimpleDragState( MouseButtons.Left );
            dragStateLeft.SuppressClick     = true;
            dragStateLeft.DragStart         += DragStart;
            dragStateLeft.DragMove          += DragMove;
            dragStateLeft.DragEnd           += DragEnd;
            dragStateLeft.MouseClick        += OnClick;
        }

        // public

        public Bitmap TopLeftBitmap
        {
            get { return layout.TopLeft; }
            set { layout.TopLeft = value; }
        }

        public Bitmap BottomRightBitmap
        {
            get { return layout.BottomRight; }
            set { layout.BottomRight = value; }
        }

        public Bitmap CenterBitmap
        {
            get { return layout.Center; }
            set { layout.Center = value; }
        }

        public Bitmap ThumbBitmap
        {
            get { return thumbBitmap; }
            set { thumbBitmap = value; }
        }

        public Bitmap ThumbActiveBitmap
        {
            get { return thumbActiveBitmap; }
            set { thumbActiveBitmap = value; }
        }

        public Bitmap InkBitmap
        {
            get { return inkBitmap; }
            set { inkBitmap = value; }
        }

        public int Minimum
        {
            get { return minimum; }
            set
            {
                // Raising minimum above the current value pulls value up to it; the new minimum is
                // not checked against maximum.
                if( minimum != value )
                {
                    minimum = value;

                    if( this.value < minimum )
                        this.value = minimum;

                    Refresh();
                }
            }
        }

        public int Maximum
        {
            get { return maximum; }
            set
            {
                if( maximum != value )
                {
                    maximum = value;

                    if( this.value > maximum )
                        this.value = maximum;

                    Refresh();
                }
            }
        }

        public int Value
        {
            get { return value; }
            set
            {
                // Out-of-range values are ignored silently: with a range of 0 to 10, setting 11
                // leaves the value unchanged.
                if( this.value != value )
                {
                    if( value < minimum )
                        return;
                    if( value > maximum )
                        return;

                    this.value = value;

                    Refresh();
                }
            }
        }

        public int LargeChange
        {
            get { return largeChange; }
            set { largeChange = value; }
        }
        
        public bool ShowInk
        {
            get { return showInk; }
            set
            {
                if( showInk == value )
                    return;

                showInk = value;

                Refresh();
            }
        }

        /// <summary>
        /// When false, input only raises Scroll events and the host must set Value itself.
        /// </summary>
        public bool UpdateValue
        {
            get { return updateValue; }
            set { updateValue = value; }
        }

        // dragger

        void DragImpl( MouseEventArgs e, bool end )
        {
            int     valueFrom, valueNew;

            valueFrom   = value;
            // CalcValue keeps its result within minimum..maximum, which is why value is assigned
            // directly below without going through the Value setter.
            valueNew    = CalcValue( new Point( e.X, e.Y ) );

            // No move events are raised when the pointer stays over the same value, which keeps
            // ThumbTrack from repeating while the mouse moves inside one step.
            if( valueFrom == valueNew && !end )
                return;

            if( Scroll != null )
            {
                if( !end )
                {
                    Scroll( this, new ScrollEventArgs( ScrollEventType.ThumbTrack, valueFrom, valueNew, layout.Orientation ) );
                }
                else
                {
                    // Ending a drag always reports ThumbPosition and then EndScroll, even when the
                    // value did not change.
                    Scroll( this, new ScrollEventArgs( ScrollEventType.ThumbPosition, valueFrom, valueNew, layout.Orientation ) );
                    Scroll( this, new ScrollEventArgs( ScrollEventType.EndScroll,     valueFrom, valueNew, layout.Orientation ) );
                }
            }

            if( UpdateValue )
                value = valueNew;

            Refresh();
        }

        /// <summary>
        /// Computes one LargeChange step down or up, clamped to the range, for the arrow keys.
        /// </summary>
        void ScrollImpl( bool back )
        {
            ScrollEventType eventType;
            int             valueNew;

            if( back )
            {
                eventType = ScrollEventType.LargeDecrement;
                valueNew  = value - LargeChange;

                if( valueNew < minimum )
                    valueNew = minimum;
            }
            else
            {
                eventType = ScrollEventType.LargeIncrement;
                valueNew  = value + LargeChange;

                if( valueNew > maximum )
                    valueNew = maximum;
            }

            ScrollToImpl( eventType, valueNew );
        }

        void ScrollToImpl( ScrollEventType type, int valueNew )
        {
            // A step that would not change the value raises no event, for example a decrement when
            // the value is already at minimum.
            if( value == valueNew )
                return;

            if( Scroll != null )
                Scroll( this, new ScrollEventArgs( type, value, valueNew, layout.Orientation ) );

            // Goes through the Value setter, which repaints only when the value changes.
            if( UpdateValue )
                Value = valueNew;
        }

        // events

        public void DragStart( object sender, MouseEventArgs e )
        {
            // A drag start is treated as a move to the starting point.
            DragMove( sender, e );
        }

        public void DragMove( object sender, MouseEventArgs e )
        {
            DragImpl( e, false );
        }

        public void DragEnd( object sender, MouseEventArgs e )
        {
            DragImpl( e, true );
        }

        /// <summary>
        /// A click inside the content area but off the thumb pages one LargeChange toward the
        /// click; the thumb rectangle and position come from the last paint.
        /// </summary>
        public void OnClick( object sender, MouseEventArgs e )
        {
            Rectangle           bounds;
            Point               pos;
            ScrollEventType     type;
            int                 valueFrom = value, valueNew;
            int                 x;

            // Uses the same inset as CalcLayout, client area minus Margin and Padding, so hit
            // tests match what was drawn.
            bounds = this.ClientRectangle;
            FormUtil.SubPadding( ref bounds, this.Margin );
            FormUtil.SubPadding( ref bounds, this.Padding );

            pos = new Point( e.X, e.Y );

            if( !bounds.Contains( pos ) )
                return;

            x = layout.X( pos );

            if( x >= layout.X( thumbBounds ) && x < layout.X( thumbBounds ) + layout.W( thumbBounds ) )
                return;

            if( x < thumbPos )
            {
                type = ScrollEventType.LargeDecrement;
                valueNew = value - LargeChange;

                if( valueNew < minimum )
                    valueNew = minimum;
            }
            else
            {
                type = ScrollEventType.LargeIncrement;
                valueNew = value + LargeChange;

                if( valueNew > maximum )
                    valueNew = maximum;
            }

            if( valueFrom == valueNew )
                return;

            if( Scroll != null )
                Scroll( this, new ScrollEventArgs( type, valueFrom, valueNew, layout.Orientation ) );

            if( UpdateValue )
                Value = valueNew;
        }

        // Layout

        int CalcValue( Point pos )
        {
            // An empty or inverted range, or a track with no travel, maps every point to minimum.
            if( minimum >= maximum )
                return minimum;

            if( thumbTopLeft >= thumbBottomRight )
                return minimum;

            int     px;
            double  rel;
            double  val;

            px = layout.X( pos );

            if( px < thumbTopLeft )
                rel = 0.0;
            else if( px > thumbBottomRight )
                rel = 1.0;
            else
                rel = ((double)(px - thumbTopLeft)) / (thumbBottomRight - thumbTopLeft);

            // With travel 1..101 and range 0..10, px 46 gives rel 0.45 and val 4.5, and
            // Math.Round, which rounds halves to even, returns 4.
            val = rel * (maximum - minimum) + minimum;

            int     r;
            r = (int)(Math.Round( val ));

            return r;
        }

        void CalcThumbLayout( Rectangle bounds )
        {
            Bitmap  thumb = thumbBitmap;
            int     w;
            double  rel;

            w = layout.W( thumb );

            thumbTopLeft        = layout.X( bounds ) + thumbMargin;
            // The minus 1 makes thumbBottomRight the last usable pixel, not one past it.
            thumbBottomRight    = layout.X( bounds ) + layout.W( bounds ) - thumbMargin - 1;

            // With no range the thumb is placed at the far end, although OnPaint then draws no
            // thumb.
            if( minimum == maximum )
                rel = 1.0f;
            else
                rel = ((double)(value - minimum)) / ((double)(maximum - minimum));

            thumbPos = MathUtil.Linear( thumbTopLeft, thumbBottomRight, rel );

            // Centers the thumb bitmap on thumbPos; a width of 9 puts its left edge at thumbPos
            // minus 4.
            layout.SetX( ref thumbBounds, thumbPos - w / 2 );
            layout.SetW( ref thumbBounds, w );

            layout.CalcH( ref thumbBounds, bounds, thumb );
        }

        void CalcInkLayout( Rectangle bounds )
        {
            Bitmap  ink = inkBitmap;

            if( ink == null )
                return;

            layout.SetX( ref inkBounds, layout.X( bounds ) + thumbMargin );
            // The ink runs from the track start to the thumb center, and its width is clamped at 0
            // if the thumb lies before the start.
            layout.SetW( ref inkBounds, thumbPos - layout.X( inkBounds ) );

            if( layout.W( inkBounds ) < 0 )
                layout.SetW( ref inkBounds, 0 );

            layout.CalcH( ref inkBounds, bounds, ink );
        }

        void CalcLayout()
        {
            Rectangle   bounds;

            bounds = this.ClientRectangle;

            FormUtil.SubPadding( ref bounds, this.Margin );
            FormUtil.SubPadding( ref bounds, this.Padding );

            // The frame layout comes first, then the thumb, because CalcInkLayout reads the
            // thumbPos that CalcThumbLayout sets.
            layout.CalcLayout( bounds );
            CalcThumbLayout( bounds );
            CalcInkLayout( bounds );
        }

        // Command

        protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
        {
           switch( keyData )
           {
                case Keys.Left:
                case Keys.Up:
                    ScrollImpl( true );
                    // Returning true consumes the arrow key, so the form does not use it to move
                    // focus.
                    return true; // Skip default handler

                case Keys.Right:
                case Keys.Down:
                    ScrollImpl( false );
                    return true; // Skip default handler
           }

            return base.ProcessCmdKey( ref msg, keyData );
        }

        // Event handlers

        protected override void OnMouseDown( MouseEventArgs e )
        {
            base.OnMouseDown( e );

            // Takes focus so that the arrow keys and the active thumb bitmap apply, then moves
            // straight to the pressed point before the drag helper sees the press.
            Focus();

            DragImpl( e, false );

            dragStateLeft.OnMouseDown( this, e );
        }

        protected override void OnMouseUp( MouseEventArgs e )
        {
            base.OnMouseUp( e );

            dragStateLeft.OnMouseUp( this, e );
        }

        protected override void OnMouseMove( MouseEventArgs e )
        {
            base.OnMouseMove( e );

            dragStateLeft.OnMouseMove( this, e );
        }

        protected override void OnMouseWheel( MouseEventArgs e )
        {
            base.OnMouseWheel( e );

            int     delta = e.Delta;
            if( delta == 0 )
                return;

            int     sign, absDelta;
            // A positive delta, from rolling the wheel up, lowers the value; the size of the step
            // is MathUtil.Ceil of the absolute delta and WHEEL_DELTA.
            sign        = (delta > 0) ? -1 : 1;
            absDelta    = Math.Abs( delta );

            int     newValue;
            newValue = value + MathUtil.Ceil( absDelta, WinUtil.WHEEL_DELTA ) * sign;

            // Clamped before ScrollToImpl, so a large wheel movement stops at minimum or maximum
            // rather than being dropped.
            Util.Bound( ref newValue, minimum, maximum );
            ScrollToImpl( ScrollEventType.ThumbPosition, newValue );
        }

        protected override void OnGotFocus( EventArgs e )
        {
            base.OnGotFocus( e );

            // Repaints so that the thumb switches between the active and the normal bitmap.
            Refresh();
        }

        protected override void OnLostFocus( EventArgs e )
        {
            base.OnLostFocus( e );

            Refresh();
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            // layout
            CalcLayout();

            // ink

            if( showInk && inkBitmap != null )
            {
                using( TextureBrush b = new TextureBrush( inkBitmap ) )
                {
                    Rectangle   r;
                    r = inkBounds;

                    b.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
                    // Offsets the texture origin vertically by r.Y modulo 5, so the tiling follows
                    // the bar's vertical position.
                    b.TranslateTransform( 0, r.Y % 5 );

                    e.Graphics.FillRectangle( b, r );
                }
            }

            // frame
            layout.Draw( e.Graphics );

            // thumb
            if( minimum != maximum )
            {
                if( Focused && thumbActiveBitmap != null )
                    e.Graphics.DrawImage( thumbActiveBitmap, thumbBounds );
                else if( thumbBitmap != null )
                    e.Graphics.DrawImage( thumbBitmap, thumbBounds );
            }
        }

        /// <summary>
        /// Parses the box as a number scaled to nDecimalPlace decimals and moves the track to the
        /// index of the nearest entry in values; for example "1.25" with one decimal gives 12.5,
        /// which rounds to 12.
        /// </summary>
        public static bool TextToTrack( out int value, int nDecimalPlace, TextBox textBox, Track track, int[] values, int defaultValue, bool useDefaultValue )
        {
            try
            {
                double  d;
                // double.Parse follows the current culture's number format, and any exception in
                // this block falls through to the default path.
                d = double.Parse( textBox.Text );

                value = (int)Math.Round( d * Math.Pow( 10.0, nDecimalPlace ) );
                track.Value = CollUtil.NearestIndex( values, value );

                return true;
            }
            catch
            {
                // On failure the out value is the default, and the box and track are rewritten
                // only when useDefaultValue is true; the method returns false either way.
                value = defaultValue;

                if( useDefaultValue )
                {
                    textBox.Text = NoUtil.FormatNo( value, nDecimalPlace, false );
                    track.Value = CollUtil.NearestIndex( values, value );
                }

                return false;
            }

        }
    }
}

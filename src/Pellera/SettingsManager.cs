// file: SettingsManager.cs

using System;

/* ------------------------------------------------------------------- */

namespace Pellera
{
    /* ------------------------------------------------------------------- */

    internal class SettingsManager
    {
        /* ------------------------------------------------------------------- */

        private static SettingsManager singleton = new SettingsManager();

        /* Make the var singleton accessible in a safer way */
        public static SettingsManager Get
        {
            // Returns the one instance created when the type is initialized, so every subscriber
            // and caller shares the same events.
            get { return singleton; }
        }

        /* ------------------------------------------------------------------- */

        public event EventHandler TopMostChanged;
        public event EventHandler ShowInfoChanged;
        public event EventHandler ShowScrollBarChanged;
        public event EventHandler SlideShowPeriodChanged;
        public event EventHandler PageActionPeriodChanged;
        public event EventHandler OpenNextFlagsChanged;
        public event EventHandler TouchModeChanged;
        public event EventHandler EffectChanged;
        /// <summary>
        /// In this file FnameFilterChanged is raised only by FireFnameFilterChanged, and
        /// TouchModeChanged only by FormSettings_Apply; RaiseEvent fires neither.
        /// </summary>
        public event EventHandler FnameFilterChanged;

        /* ------------------------------------------------------------------- */
        
        public void FormSettings_Apply()
        {
            // Both events fire unconditionally with this manager as sender, whether or not the
            // values changed, since Set and its equality check are bypassed.
            PageActionPeriodChanged?.Invoke( this, EventArgs.Empty );
            TouchModeChanged?.Invoke( this, EventArgs.Empty );
        }

        /* ------------------------------------------------------------------- */

        public void RaiseEvent()
        {
            // Fires the setting events except TouchModeChanged and FnameFilterChanged in a fixed
            // order, regardless of stored values, so listeners can re-read the current settings.
            TopMostChanged?.Invoke( this, EventArgs.Empty );
            ShowInfoChanged?.Invoke( this, EventArgs.Empty );
            ShowScrollBarChanged?.Invoke( this, EventArgs.Empty );
            SlideShowPeriodChanged?.Invoke( this, EventArgs.Empty );
            PageActionPeriodChanged?.Invoke( this, EventArgs.Empty );
            OpenNextFlagsChanged?.Invoke( this, EventArgs.Empty );
            // Routed through FireEffectChanged so outside callers and this method raise
            // EffectChanged the same way.
            FireEffectChanged();
        }

        public void FireEffectChanged()
        {
            EffectChanged?.Invoke( this, EventArgs.Empty );
        }

        public void FireFnameFilterChanged()
        {
            FnameFilterChanged?.Invoke( this, EventArgs.Empty );
        }

        /* ------------------------------------------------------------------- */

        public void SlideShowPeriod_Click( object sender, EventArgs e )
        {
            // The sender must be a BELLERO.ToolStripRadioButtonMenuItem whose Tag holds a boxed
            // int; otherwise the cast on the next line throws.
            BELLERO.ToolStripRadioButtonMenuItem menuItem = sender as BELLERO.ToolStripRadioButtonMenuItem;
            // The menu item is passed on as sender, so listeners can tell which control caused the
            // change.
            SetSlideShowPeriod( (int)menuItem.Tag, sender );
        }

        public void PageActionPeriod_Click( object sender, EventArgs e )
        {
            BELLERO.ToolStripRadioButtonMenuItem menuItem = sender as BELLERO.ToolStripRadioButtonMenuItem;
            SetPageActionPeriod( (int)menuItem.Tag, sender );
        }

        public void SkipEmptyFolder_Click( object sender, EventArgs e )
        {
            // Works on a copy of the stored flags; nothing is written until SetOpenNextFlags runs.
            OpenNextFlags value = Settings.Get.OpenNextFlags;

            if ( value.HasFlag( OpenNextFlags.SkipEmptyFolder ) )
            {
                // Clearing or setting only SkipEmptyFolder leaves every other bit untouched, e.g.
                // flags with SkipEmptyFolder plus another bit keep just the other bit.
                value &= ~OpenNextFlags.SkipEmptyFolder;
            }
            else
            {
                value |= OpenNextFlags.SkipEmptyFolder;
            }

            // The toggled value always differs from the stored one, so Set always writes it and
            // raises OpenNextFlagsChanged.
            SetOpenNextFlags( value, sender );
        }

        /* ------------------------------------------------------------------- */

        public void SetTopMost( bool value, object sender )
        {
            // Each setter passes the field of the shared Settings instance by reference together
            // with its matching event, so the field is updated in place.
            Set( ref Settings.Get.TopMost, value, TopMostChanged, sender );
        }

        public void SetShowInfo( bool value, object sender )
        {
            Set( ref Settings.Get.ShowInfo, value, ShowInfoChanged, sender );
        }

        public void SetShowScrollBar( bool value, object sender )
        {
            Set( ref Settings.Get.ShowScrollBar, value, ShowScrollBarChanged, sender );
        }

        public void SetEffectType( EffectType value, object sender )
        {
            Set( ref Settings.Get.EffectType, value, EffectChanged, sender );
        }

        public void SetSlideShowPeriod( int value, object sender )
        {
            Set( ref Settings.Get.SlideShowPeriod, value, SlideShowPeriodChanged, sender );
        }

        public void SetPageActionPeriod( int value, object sender )
        {
            Set( ref Settings.Get.PageActionPeriod, value, PageActionPeriodChanged, sender );
        }

        public void SetOpenNextFlags( OpenNextFlags value, object sender )
        {
            Set( ref Settings.Get.OpenNextFlags, value, OpenNextFlagsChanged, sender );
        }

        /* ------------------------------------------------------------------- */

        protected void Set<T>( ref T setting, T value, EventHandler evnt, object sender )
        {
            // Uses EventArgs.Empty for callers that have no event data.
            Set( ref setting, value, evnt, sender, EventArgs.Empty );
        }

        protected void Set<T>( ref T setting, T value, EventHandler evnt, object sender, EventArgs e )
        {
            // An unchanged value returns early, so no write happens and no event fires; every
            // caller here passes bool, int or enum values, so value is never null.
            if ( value.Equals( setting ) )
            {
                return;
            }

            setting = value;

            if ( evnt != null )
            {
                // Handlers receive the caller's sender rather than this manager, unlike RaiseEvent
                // and the Fire methods.
                evnt( sender, e );
            }
        }

        /* ------------------------------------------------------------------- */
    }

    /* ------------------------------------------------------------------- */
}

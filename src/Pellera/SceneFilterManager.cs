/*
 * Runs full-screen effects as a staged animated widget: the shared instance keeps an array of
 * active SceneFilter objects, rebuilt whenever the effect setting changes, and renders one stage
 * per filter. LoadContent must run first, since it creates the spotlight filter and subscribes to
 * the change event. Each frame Tick advances every filter, BeginStage snapshots the array and
 * returns the stage count, and Begin and End wrap each stage in an immediate, opaque SpriteBatch
 * pass. An event argument type carrying an integer progress value sits alongside.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Pellera
{
    class SceneFilterManager : BELLERO.IAnimatedWidget
    {
        protected SceneFilter[] filters;

        // managed copy of current filters, to not loose state of filters changing mid-capture
        protected SceneFilter[] _filters;

        protected Vector2 size;

        protected SceneFilterSpotlight spotlight;

        public // As IAnimatedWidget
        void LoadContent(ContentManager content)
        {
            SceneFilterSpotlight.LoadContent(content);
            spotlight = new SceneFilterSpotlight();

            SettingsManager.Get.EffectChanged += EffectChanged;
        }

        public // As IAnimatedWidget
        bool Tick(long tick, System.Drawing.Point pt)
        {
            if (filters == null) return false;

            bool progress = false;
            foreach (var f in filters)
            {
                // No early exit: every filter ticks even after one reports progress.
                if (f.Tick(tick, pt)) progress = true;
            }

            return progress;
        }

        public // As IAnimatedWidget
        int BeginStage(SpriteBatch o, Layout layout)
        {
            if (filters == null) return 0;
            // The layout's width and height are passed to each filter's Begin as its target size.
            size = new Vector2(layout.Param.Width, layout.Param.Height);
            _filters = filters;
            return _filters.Length;
        }

        public // As IAnimatedWidget
        void Begin(int stage, SpriteBatch o, Texture2D tx)
        {
            o.Begin(SpriteSortMode.Immediate, BlendState.Opaque);
            // Begin and End index the _filters snapshot, not filters, so a change between stages
            // does not change which filter runs.
            _filters[stage].Begin(o, tx, size);
        }

        public // As IAnimatedWidget
        void End(int stage, SpriteBatch o)
        {
            _filters[stage].End();
            o.End();
        }

        public void EffectChanged(Object sender, EventArgs e)
        {
            var et = Settings.Get.EffectType;
            int filterCount = 0;
            // Only the Spotlight flag is counted, so the array holds at most the one spotlight
            // instance made in LoadContent.
            if ((et & EffectType.Spotlight) != 0) filterCount++;

            if (filterCount == 0)
            {
                // Null rather than empty makes Tick and BeginStage return at once.
                filters = null;
            }
            else
            {
                filters = new SceneFilter[1];
                filters[0] = spotlight;
                foreach (var f in filters)
                    f.EffectChanged(sender, e);
            }
        }

        static SceneFilterManager singleton = new SceneFilterManager();
        public static SceneFilterManager Get
        {
            get { return singleton; }
        }
    }

    class ProgressEventArgs : EventArgs
    {
        public int Progress;

        public ProgressEventArgs(int Progress)
        {
            this.Progress = Progress;
        }
    }
}

/*
 * Draws a laid-out page by running a fixed chain of optional renderers inside one sprite batch,
 * optionally followed by scene filter stages. When SceneFilterManager reports stages, the page is
 * first drawn into a render target and then ping-ponged between two targets, each stage reading
 * the previous result. Most renderer setters go through Util.DisposeSet, but the image renderer is
 * stored directly. Tick and Finished forward animation timing to the renderers that animate.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using BELLERO;
using BELLERO.Properties;

namespace Pellera {
    class LayoutRenderer: IAnimatedWidget {
        public Color BackColor;

        public BkRenderer BkRenderer {
            set { Util.DisposeSet(ref bkRenderer, value); }
        }

        public FrameRendererDual ActiveRenderer {
            set { Util.DisposeSet(ref activeRenderer, value); }
        }

        public SelectRenderer SelectRenderer {
            set { Util.DisposeSet(ref selectRenderer, value); }
        }

        public FrameRenderer FrameRenderer {
            set { Util.DisposeSet(ref frameRenderer, value); }
        }

        public ImageRenderer ImageRenderer {
            // Assigned directly, unlike the other renderers, so the previous image renderer is not
            // passed to Util.DisposeSet.
            set { imageRenderer = value; }
        }

        public StateRenderer StateRenderer {
            set { Util.DisposeSet(ref stateRenderer, value); }
        }

        public FolderInfoRenderer FolderInfoRenderer {
            get { return folderInfoRenderer; }
            set { Util.DisposeSet(ref folderInfoRenderer, value); }
        }

        public InfoRenderer InfoRenderer {
            get { return infoRenderer; }
            set { Util.DisposeSet(ref infoRenderer, value); }
        }

        public EtcRenderer EtcRenderer {
            get { return etcRenderer; }
            set { Util.DisposeSet(ref etcRenderer, value); }
        }

        public bool RenderInfo {
            get { return renderInfo; }
            set { renderInfo = value; }
        }

        /// <summary>
        /// Returns true when the extras renderer, the folder info renderer or the scene filters
        /// reports true from its own Tick. All three are ticked even after one of them returns
        /// true.
        /// </summary>
        public bool Tick(long tick, System.Drawing.Point pt) {
            bool ret = false;
            if (etcRenderer != null && etcRenderer.Tick(tick, pt)) {
                ret = true;
            }
            if (folderInfoRenderer != null && folderInfoRenderer.Tick(tick, pt)) {
                ret = true;
            }
            SceneFilterManager sfm = SceneFilterManager.Get;
            if (sfm.Tick(tick, pt)) {
                ret = true;
            }
            return ret;
        }

        public void Finished(long tick) {
            if (folderInfoRenderer != null) {
                folderInfoRenderer.Finished(tick);
            }
        }

        public void DrawOnTexture(RenderTarget2D target2D,
                                  SpriteBatch o,
                                  Layout layout,
                                  int active) {
            DrawOnTexture(target2D, o, layout, active, 0, true);
        }

        /// <summary>
        /// With no filter stages it draws straight into target2D. Otherwise the ping-pong pair is
        /// chosen so the last stage lands in target2D: an odd stage count starts in pooled target
        /// 2, and an even count starts in target2D. For example, 3 stages draw into ping2, then go
        /// ping2 to target2D, target2D to ping2, and ping2 to target2D.
        /// </summary>
        public void DrawOnTexture(RenderTarget2D target2D,
                                  SpriteBatch o,
                                  Layout layout,
                                  int active,
                                  int priorLasts,
                                  bool precise) {
            SceneFilterManager sfm = SceneFilterManager.Get;
            int stages = sfm.BeginStage(o, layout);
            if (stages == 0) {
                o.GraphicsDevice.SetRenderTarget(target2D);
                DrawImpl(o, layout, active, priorLasts, precise);
                o.GraphicsDevice.SetRenderTarget(null);
                return;
            }
            bool fromTarget2D = (stages % 2 == 1);
            RenderTarget2D[] pings = new RenderTarget2D[2];
            RenderTarget2D ping2 = RenderTargetPool.Get.Prepare(o.GraphicsDevice, 2);
            pings[0] = fromTarget2D ? ping2 : target2D;
            pings[1] = fromTarget2D ? target2D : ping2;
            // Nothing is drawn if the pool yields no target.
            if (pings[0] == null || pings[1] == null) {
                return;
            }
            o.GraphicsDevice.SetRenderTarget(pings[0]);
            DrawImpl(o, layout, active, priorLasts, precise);
            // Stage i reads pings[i % 2] and writes the other target, clearing it to opaque first.
            for (int i = 0; i < stages; i++) {
                o.GraphicsDevice.SetRenderTarget(pings[1 - i % 2]);
                o.GraphicsDevice.Clear(XnaUtil.Opaque);
                sfm.Begin(i, o, pings[i % 2]);
                o.Draw(pings[i % 2], Vector2.Zero, XnaUtil.Opaque);
                sfm.End(i, o);
            }
            o.GraphicsDevice.SetRenderTarget(null);
        }

        public virtual void Draw(SpriteBatch o,
                                 Layout layout,
                                 int active,
                                 bool precise
        ) {
            Draw(o, layout, active, 0, precise);
        }

        /// <summary>
        /// Uses the same staging as DrawOnTexture, but the last stage draws to the back buffer. The
        /// first stages-1 passes alternate between pooled targets 0 and 1, and the final stage
        /// reads whichever holds the latest result. For example, 1 stage skips the loop and filters
        /// pings[0] straight to the screen.
        /// </summary>
        public virtual void Draw(SpriteBatch o,
                                 Layout layout,
                                 int active,
                                 int priorLasts,
                                 bool precise
        ) {
            SceneFilterManager sfm = SceneFilterManager.Get;
            int stages = sfm.BeginStage(o, layout);
            if (stages == 0) {
                DrawImpl(o, layout, active, priorLasts, precise);
                return;
            }
            RenderTarget2D[] pings = new RenderTarget2D[2];
            pings[0] = RenderTargetPool.Get.Prepare(o.GraphicsDevice, 0);
            pings[1] = RenderTargetPool.Get.Prepare(o.GraphicsDevice, 1);
            if (pings[0] == null || pings[1] == null) {
                return;
            }
            o.GraphicsDevice.SetRenderTarget(pings[0]);
            DrawImpl(o, layout, active, priorLasts, precise);
            int i;
            for (i = 0; i < stages - 1; i++) {
                o.GraphicsDevice.SetRenderTarget(pings[1 - i % 2]);
                o.GraphicsDevice.Clear(XnaUtil.Opaque);
                sfm.Begin(i, o, pings[i % 2]);
                o.Draw(pings[i % 2], Vector2.Zero, XnaUtil.Opaque);
                sfm.End(i, o);
            }
            o.GraphicsDevice.SetRenderTarget(null);
            o.GraphicsDevice.Clear(XnaUtil.Opaque);
            sfm.Begin(i, o, pings[i % 2]);
            o.Draw(pings[i % 2], Vector2.Zero, XnaUtil.Opaque);
            sfm.End(i, o);
        }

        protected void DrawImpl(SpriteBatch o,
                                Layout layout,
                                int active,
                                int priorLasts,
                                bool precise
        ) {
            Frame activeFrame = (layout != null) ? layout.FrameFromTargetIndex(active) : null;
            o.GraphicsDevice.Clear(BackColor);
            // A null layout only clears to BackColor.
            if (layout == null) {
                return;
            }
            // Immediate mode makes each shader Apply affect the sprites drawn right after it.
            o.Begin(SpriteSortMode.Immediate, XnaUtil.NonPremultiplied);
            ImageFilter.Get.ApplyBasic(o);
            try {
                RenderBk(o, layout);

                // Each renderer is called twice with a start, a bound and a step. The first call
                // runs from count-1 toward count-1-priorLasts backward, and the second from 0
                // toward count-priorLasts forward. For example, 10 frames with priorLasts 3 give
                // 9, 6, -1 and then 0, 7, 1.
                int count = layout.Frames.Length;
                int priorShrompFrames = count - priorLasts;
                // Decides which pass draws the active highlight. An active index in the tail of
                // priorLasts frames is drawn in the first pass, otherwise in the second, right
                // after the frames of that pass. With priorLasts 0, priorShrompFrames equals
                // count, so an in-range index falls in the second pass.
                bool priorTurnFrame = active >= priorShrompFrames;
                // The active highlight is skipped when no frame shows the active target or that
                // target is selected.
                bool activeDrawAll =
                    (activeFrame != null)
                    && (!activeFrame.Target.IsSelected);

                int zNormal = count - 1;
                int zPrior = count - 1 - priorLasts;
                if (frameRenderer != null) {
                    frameRenderer.Draw(o, layout, zNormal, zPrior, -1);
                }
                if (imageRenderer != null) {
                    imageRenderer.Draw(o, layout, zNormal, zPrior, -1, precise);
                }
                if (selectRenderer != null) {
                    selectRenderer.Draw(o, layout, zNormal, zPrior, -1);
                }
                if (activeDrawAll) {
                    if (priorTurnFrame) {
                        if (activeRenderer != null) {
                            activeRenderer.Draw(o, activeFrame);
                        }
                    }
                }
                // State, info and folder info overlays are drawn only for precise renders, and
                // info and folder info also need RenderInfo.
                if (stateRenderer != null && precise) {
                    stateRenderer.Draw(o, layout, zNormal, zPrior, -1);
                }
                if (infoRenderer != null && precise && RenderInfo) {
                    infoRenderer.Draw(o, layout, zNormal, zPrior, -1);
                }
                if ((folderInfoRenderer != null) && precise && RenderInfo) {
                    folderInfoRenderer.Draw(o, layout, zNormal, zPrior, -1);
                }

                if (frameRenderer != null) {
                    frameRenderer.Draw(o, layout, 0, priorShrompFrames, 1);
                }
                if (imageRenderer != null) {
                    imageRenderer.Draw(o, layout, 0, priorShrompFrames, 1, precise);
                }
                if (selectRenderer != null) {
                    selectRenderer.Draw(o, layout, 0, priorShrompFrames, 1);
                }
                if (activeDrawAll) {
                    if (!priorTurnFrame) {
                        if (activeRenderer != null) {
                            activeRenderer.Draw(o, activeFrame);
                        }
                    }
                }
                if (stateRenderer != null && precise) {
                    stateRenderer.Draw(o, layout, 0, priorShrompFrames, 1);
                }
                if (infoRenderer != null && precise && RenderInfo) {
                    infoRenderer.Draw(o, layout, 0, priorShrompFrames, 1);
                }
                if ((folderInfoRenderer != null) && precise && RenderInfo) {
                    folderInfoRenderer.Draw(o, layout, 0, priorShrompFrames, 1);
                }
                if (etcRenderer != null) {
                    etcRenderer.Draw(o);
                }
            } catch (Exception e) {
                Log.Puts(e.Message);
            } finally {
                o.End();
            }
        }

        public virtual void RenderBk(SpriteBatch o,
                                     Layout layout) {
            if (bkRenderer != null) {
                ImageFilter.Get.ApplyBasic(o); //射影を使うため設定が必要
                bkRenderer.Draw(o, layout);
            }
        }

        protected BkRenderer bkRenderer;
        protected FrameRendererDual activeRenderer;
        protected SelectRenderer selectRenderer;
        protected FrameRenderer frameRenderer;
        protected ImageRenderer imageRenderer;
        protected StateRenderer stateRenderer;
        protected FolderInfoRenderer folderInfoRenderer;
        protected InfoRenderer infoRenderer;
        protected EtcRenderer etcRenderer;
        protected bool renderInfo = true;
    }
}

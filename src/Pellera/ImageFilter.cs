/*
 * Drives the "filter" shader used when sprites are drawn. LoadContent loads the effect, caches its
 * parameters and creates the singleton. EffectChanged turns the current Settings into static
 * values for the pass index, grid, flips, color matrix and unsharp kernel. ApplyBasic applies pass
 * 0 with neutral values. ApplyFilter copies the cached values into the shader and picks the pass,
 * and ApplyFilterImage then sets per-image texel sizes and applies that pass, so the two are
 * called in that order. LoadContent must run before Get or any Apply method is used.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using BELLERO;

namespace Pellera {
    class ImageFilter {
        /// <summary>
        /// Stays null until LoadContent runs.
        /// </summary>
        private static ImageFilter singleton = null;

        protected Effect effect;

        protected static Effect filter;
        /// <summary>
        /// Pass chosen for the current draw; ApplyBasic or ApplyFilter sets it, and
        /// ApplyFilterImage applies it.
        /// </summary>
        protected int _passIndex;
        /// <summary>
        /// These statics are shared by all instances and rewritten by EffectChanged on each
        /// settings change.
        /// </summary>
        protected static int mosaicSize = 0;
        protected static int passIndex = 0;
        protected static EffectParameter sizeParam;
        protected static EffectParameter pxDParam;
        protected static EffectParameter px2DParam;
        protected static EffectParameter pxHDParam;
        protected static EffectParameter invertDParam;
        protected static EffectParameter gridParam;
        protected static EffectParameter gridAlphaParam;
        protected static EffectParameter invertXParam;
        protected static EffectParameter invertYParam;
        protected static EffectParameter ccParam;
        protected static EffectParameter convParam;
        protected static EffectParameter unsharpAmountParam;
        protected static Vector2 grid = new Vector2(0, 0);
        protected static float gridAlpha = 0.9f;
        protected static bool invertX = false;
        protected static bool invertY = false;
        protected static Matrix cc;//color correct 色変換の一次変換行列(4次化)
        protected static Matrix conv;
        protected static float unsharpAmount = 1.0f;

        private ImageFilter(Effect effect) {
            this.effect = effect;
        }

        /// <summary>
        /// Resets grid, flips and color matrix to neutral and applies pass 0 at once; gridAlpha,
        /// conv and unsharpAmount keep their last values.
        /// </summary>
        public void ApplyBasic(SpriteBatch o) {
            _passIndex = 0;
            gridParam.SetValue(new Vector2(0, 0));
            invertXParam.SetValue(false);
            invertYParam.SetValue(false);
            ccParam.SetValue(CalcCc(EffectType.None));
            effect.CurrentTechnique.Passes[_passIndex].Apply();
        }

        /// <summary>
        /// Only loads shader parameters; nothing is applied until ApplyFilterImage.
        /// </summary>
        public void ApplyFilter(SpriteBatch o) {
            _passIndex = passIndex;
            gridParam.SetValue(grid);
            gridAlphaParam.SetValue(gridAlpha);
            invertXParam.SetValue(invertX);
            invertYParam.SetValue(invertY);
            ccParam.SetValue(cc);
            convParam.SetValue(conv);
            unsharpAmountParam.SetValue(unsharpAmount);
        }

        public void ApplyFilterImage(SpriteBatch o, float w, float h) {
            // Texel steps for a w by h image, so w and h are expected to be above 1; for example,
            // w 257 gives dx 1/256.
            float dx = 1f / (w - 1);
            float dy = 1f / (h - 1);

            sizeParam.SetValue(new Vector2(w - 1, h - 1));
            pxDParam.SetValue(new Vector2(dx, dy));
            px2DParam.SetValue(new Vector2(dx * 2, dy * 2));
            pxHDParam.SetValue(new Vector2(dx / 2, dy / 2));

            float m = mosaicSize;
            // invertD is one minus the mosaic size in texels; for example, mosaic 4 with dx 1/256
            // gives 0.984375.
            invertDParam.SetValue(new Vector2(1f - dx * m, 1f - dy * m));
            effect.CurrentTechnique.Passes[_passIndex].Apply();
        }

        public static ImageFilter Get {
            get { return singleton; }
        }

        public static void LoadContent(ContentManager content) {
            filter = content.Load<Effect>("filter");

            // Each lookup fetches a shader parameter by name, so the names must match those
            // declared in the effect file.
            sizeParam = filter.Parameters["size"];
            pxDParam = filter.Parameters["pxD"];
            px2DParam = filter.Parameters["px2D"];
            pxHDParam = filter.Parameters["pxHD"];
            gridParam = filter.Parameters["grid"];
            gridAlphaParam = filter.Parameters["gridAlpha"];
            invertXParam = filter.Parameters["invertX"];
            invertYParam = filter.Parameters["invertY"];
            invertDParam = filter.Parameters["invertD"];
            ccParam = filter.Parameters["cc"];
            convParam = filter.Parameters["conv"];
            unsharpAmountParam = filter.Parameters["unsharpAmount"];

            singleton = new ImageFilter(filter);

            // Subscribing here means the static effect state stays at defaults until the first
            // change event, which the view fires as soon as its content is loaded.
            SettingsManager.Get.EffectChanged += EffectChanged;
        }

        public static bool IsOK() {
            return (filter != null);
        }

        /// <summary>
        /// Unsharp takes priority over mosaic when both bits are set. In every case the color
        /// matrix and flips are recomputed.
        /// </summary>
        public static void EffectChanged(object sender, EventArgs e) {
            EffectType type = Settings.Get.EffectType;

            mosaicSize = 0;
            if ((type & EffectType.Unsharp) != 0) {
                passIndex =  1;
                grid = new Vector2(0, 0);
                conv = CalcUnsharpConv(Settings.Get.UnsharpRadius);
                unsharpAmount = (float)Settings.Get.UnsharpAmount;
            } else if ((type & EffectType.Mosaic) != 0) {
                mosaicSize = Settings.Get.MosaicSize;
                // Mosaic sizes of 2 or more select the pass numbered by the size itself, so the
                // technique needs that many passes; smaller sizes fall back to pass 0.
                if (mosaicSize >= 2) {
                    passIndex = mosaicSize;
                } else {
                    passIndex = 0;
                }
                float s = Settings.Get.MosaicGridSize;
                grid = new Vector2(s, s);
            } else {
                passIndex = 0;
                grid = new Vector2(0, 0);
            }

            cc = CalcCc(type);

            invertX = (type & EffectType.InvertX) != 0;
            invertY = (type & EffectType.InvertY) != 0;
        }

        /// <summary>
        /// Starts from a base that swaps the first and third channels. Each enabled stage is then
        /// multiplied in front of the matrix so far, in the order balance, mono, invert, level.
        /// </summary>
        protected static Matrix CalcCc(EffectType type) {
            Matrix matrix = new Matrix(
                0, 0, 1, 0,
                0, 1, 0, 0,
                1, 0, 0, 0,
                0, 0, 0, 1);
            if ((type & EffectType.ColorBalance) != 0) {
                // Each balance setting is an exponent of two; for example, 1 doubles the channel
                // and -1 halves it.
                float r = (float)Math.Pow(2,  Settings.Get.ColorBalanceR);
                float g = (float)Math.Pow(2,  Settings.Get.ColorBalanceG);
                float b = (float)Math.Pow(2,  Settings.Get.ColorBalanceB);
                Matrix color = new Matrix(
                    r, 0, 0, 0,
                    0, g, 0, 0,
                    0, 0, b, 0,
                    0, 0, 0, 1);
                matrix = Matrix.Multiply(color, matrix);
            }
            if ((type & EffectType.Mono) != 0) {
                // Every output channel gets the same weighted sum 0.30, 0.59, 0.11 of the three
                // inputs.
                Matrix mono = new Matrix(
                    0.30f, 0.59f, 0.11f, 0, 
                    0.30f, 0.59f, 0.11f, 0,
                    0.30f, 0.59f, 0.11f, 0, 
                    0, 0, 0, 1);
                matrix = Matrix.Multiply(mono, matrix);
            }
            if ((type & EffectType.InvertColor) != 0) {
                // Negates each channel and puts 1 in the fourth column as an offset, giving 1 - v.
                Matrix invert = new Matrix(
                    -1,  0,  0, 1,
                     0, -1,  0, 1,
                     0,  0, -1, 1, 
                     0,  0,  0, 1);
                matrix = Matrix.Multiply(invert, matrix);
            }
            if ((type & EffectType.Level) != 0) {
                int minValue = Settings.Get.LevelMin;
                int maxValue = Settings.Get.LevelMax;
                // E.g. min 16, max 235: p is 255/219, about 1.164, q is -p*16/255. Equal min and max
                // give an infinite scale.
                float p = 255.0f / (maxValue - minValue);
                float q = -p * (float)minValue / 255.0f;
                Matrix level = new Matrix(
                    p, 0, 0, q,
                    0, p, 0, q,
                    0, 0, p, q, 
                    0, 0, 0, 1);
                matrix = Matrix.Multiply(level, matrix);
            }
            return matrix;
        }

        /// <summary>
        /// Builds a 3 by 3 Gaussian kernel for radius r. The 1D weights are exp(-d²/(2r²)) for
        /// offsets 0 and 1, the 2D kernel is their outer product, and the result is normalised to
        /// sum 1. For example, r 1 gives a side weight of about 0.607, so after normalising the
        /// center is about 0.204 and each corner about 0.075.
        /// </summary>
        protected static Matrix CalcUnsharpConv(double r) {
            double a = -2.0f*r*r;
            double[] e = new double[3];
            for (int i = 0; i < 2;i++) {
                e[1 + i] = e[1 - i] = Math.Exp(i * i / a);
            }
            double[,] convI = new double[3,3];
            for (int i = 0; i < 3; i++) {
                for (int j = 0; j < 3; j++) {
                    convI[j, i] = e[j] * e[i];
                }
            }
            double sum = 0.0;
            for (int i = 0; i < 3; i++) {
                for (int j = 0; j < 3; j++) {
                    sum += convI[j, i];
                }
            }
            for (int i = 0; i < 3; i++) {
                for (int j = 0; j < 3; j++) {
                    convI[j, i] /= sum;
                }
            }
            // The fourth row and column are zero; only the top-left 3 by 3 block carries the
            // kernel.
            Matrix conv = new Matrix(
                (float)convI[0, 0], (float)convI[0, 1], (float)convI[0, 2], 0f,
                (float)convI[1, 0], (float)convI[1, 1], (float)convI[1, 2], 0f,
                (float)convI[2, 0], (float)convI[2, 1], (float)convI[2, 2], 0f,
                0f,                 0f,                 0f,                 0f);
            return conv;
        }
    }
}

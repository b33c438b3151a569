/*
 * Decodes images through WIC, but for JPEG streams it decodes with an IjgBitmapSource so a reduced
 * decode level can be requested. The JPEG choice is made once from the codec's MIME types and then
 * cached. GetSource stores the IJG source in a field that Terminate and ReleaseIjgSrc reach under
 * lockObj, and Dispose releases it. When the IJG path throws or yields no source, the WIC frame is
 * returned instead.
 */
using System;
using System.IO;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BELLERO;
using BELLERO.Imaging;

namespace BELLERO.Ijg
{
    public class ImageDecoderWicIjg : ImageDecoder
    {
        protected BitmapDecoder decoder;
        protected Stream stream;
        protected IjgBitmapSource ijgSrc;
        protected bool? useIjg = null;

        protected object lockObj = new Object();

        protected ImageDecoderWicIjg(Stream stream)
        {
            // DelayCreation defers decoding until a frame is used; the stream itself is also kept
            // because the IJG path reads it again.
            decoder = BitmapDecoder.Create(
                stream,
                BitmapCreateOptions.DelayCreation,
                BitmapCacheOption.Default);
            
            this.stream = stream;
        }

        public override void Dispose()
        {
            base.Dispose();
            ReleaseIjgSrc();
        }
        
        public override void Terminate()
        {
            lock (lockObj)
            {
                if (ijgSrc != null) ijgSrc.Terminate();
            }
        }
        
        public static ImageDecoderWicIjg FromStream(Stream stream)
	    {
            return new ImageDecoderWicIjg(stream);
        }

        public override int FrameCount
        {
            get { return decoder.Frames.Count; }
        }

        public string MimeTypes
        {
            get { return decoder.CodecInfo.MimeTypes; }
        }

        public override int MaxDenomLevel
        {
            // Levels up to 3 are offered only on the JPEG path; WIC decoding exposes no reduced
            // levels.
            get { return UseIjg ? 3 : 0; }
        }

        public override ImageInfoPerFrame LoadFrameInfo(int frameNo)
        {
            var ifpf = new ImageInfoPerFrame();
            try
            {
                ifpf.Load(decoder.Frames[frameNo]);
            }
            catch (Exception e)
            {
                // Non-JPEG errors propagate. For JPEG, the bounds come from an IJG decode of the
                // same stream at level 0.
                if (!UseIjg) throw e;

                using (var src = IjgBitmapSource.FromStream(stream, 0))
                {
                    ifpf.Bounds = new System.Drawing.Rectangle(0, 0, src.PixelWidth, src.PixelHeight);
                }
            }

            return ifpf;
        }

        public override ImageInfo LoadInfo(ImageInfoPerFrame infoPerFrame)
        {
            var ii = new ImageInfo();
            ii.Load(decoder, infoPerFrame);
            return ii;
        }

        public override BitmapSource GetSource(int frameNo, int denomLevel)
        {
            if (!UseIjg)
            {
                return GetSourceWic(frameNo);
            }

            try
            {
                // If creation throws, the message is only logged and the field keeps its earlier
                // value; a null field falls back to the WIC frame.
                ijgSrc = IjgBitmapSource.FromStream(stream, denomLevel);
            }
            catch (Exception e)
            {
                Log.Puts(e.Message);
            }
            if (ijgSrc == null) return GetSourceWic(frameNo);
            
            // ColorContext
            try
            {
                // When the frame carries embedded profiles, the IJG pixels are converted from the
                // first profile to a Bgra32 context. Any error in this step is swallowed and the
                // unconverted source is returned.
                var colorContexts = GetColorContexts(frameNo);
                if (colorContexts != null && colorContexts.Count > 0)
                {
                    var dstProfile = new ColorContext(PixelFormats.Bgra32);
                    
                    return CreateColorConverted(ijgSrc,
                        colorContexts[0], PixelFormats.Bgra32, dstProfile);
                }
            }
            catch { }

            return ijgSrc;
        }

        public override BitmapSource GetThumbnail(int frameNo)
        {
            var src = decoder.Frames[frameNo].Thumbnail;
            AddSourceChk(src);
            return src;
        }

        public override ReadOnlyCollection<ColorContext> GetColorContexts(int frameNo)
        {
            return decoder.Frames[frameNo].ColorContexts;
        }

        protected bool UseIjg
        {
            get
            {
                // For example, a MIME list containing "image/jpeg" matches and gives true. The
                // search is case-sensitive.
                if(useIjg==null) useIjg = (MimeTypes.IndexOf("jpeg")>=0);
                return (bool)useIjg;
            }
        }

        protected BitmapSource GetSourceWic(int frameNo)
        {
            return decoder.Frames[frameNo];
        }

        // ---------------------------------------
        // Release
        // ---------------------------------------

        protected void ReleaseIjgSrc()
        {
            lock (lockObj)
            {
                // Runs under the same lock as Terminate, so Terminate never works on a source
                // while it is being released.
                Util.DisposeSet<IjgBitmapSource>(ref ijgSrc, null);
            }
        }
    }
}

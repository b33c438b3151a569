using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Drawing;

namespace BELLERO.Imaging
{
    public class GifMetadataReader
    {
        [Conditional("DEBUG_LOG")]
        private void DebugLog(string str)
        {
            Log.Puts(str);
        }

        private bool ReadHeader(Stream stream, ImageInfo info)
        {
            byte[] buf = new byte[13];

            if (stream.Read(buf, 0, 13) < 13)
            {
                return false;
            }

            if (buf[0] != 'G' || buf[1] != 'I' || buf[2] != 'F')
            {
                return false;
            }

            int width = ByteUtil.MakeWord(buf[6], buf[7]);
            int height = ByteUtil.MakeWord(buf[8], buf[9]);

            bool hasColorTable =
                ByteUtil.Test(buf[10], (byte)0x80);

            int colorTableCount =
                (buf[10] & 0x07) + 1;

            int colorTableSize =
                ByteUtil.Pow(2, colorTableCount);

            byte backColordIndex = buf[11];

            byte pixelAspectRatio = buf[12];

#if DEBUG
            DebugLog("header - width  = " + width);
            DebugLog("header - height = " + height);
            DebugLog("header - has color table? = " +
                hasColorTable);
            DebugLog("header - colorTableSize = " + colorTableSize);
            DebugLog("header - backColordIndex = " + backColordIndex);
            DebugLog("header - pixelAspectRatio = " + pixelAspectRatio);
#endif

            if (info != null)
            {
                info.Width = width;
                info.Height = height;
            }

            if (hasColorTable)
            {
                if (info != null && backColordIndex < colorTableSize)
                {
                    info.BackColorIndex = backColordIndex;
                    stream.Seek(backColordIndex * 3, SeekOrigin.Current);
                    if (stream.Read(buf, 0, 3) < 3)
                    {
                        return false;
                    }

                    Color col = Color.FromArgb(
                        255,
                        (int)buf[0],
                        (int)buf[1],
                        (int)buf[2]);

                    info.BackColor = col;
#if DEBUG
                    DebugLog("header - backColor = " + col);
#endif
                    stream.Seek((colorTableSize - backColordIndex - 1) * 3, SeekOrigin.Current);
                }
                else
                {
                    stream.Seek(colorTableSize * 3, SeekOrigin.Current);
                }
            }

            return true;
        }

        private bool SkipBlocks(Stream stream)
        {
            while (true)
            {
                int size = stream.ReadByte();
                if (size < 0)
                {
                    return false;
                }
#if DEBUG
                DebugLog("skip byte - fp = " + stream.Position);
#endif
                if (size == 0)
                {
#if DEBUG
                    DebugLog("skip - end");
#endif
                    break;
                }

                stream.Seek(size, SeekOrigin.Current);
            }

            return true;
        }

        private bool ReadImageBlock(Stream stream, ImageInfoPerFrame info)
        {
            byte[] buf = new byte[9];

            if (stream.Read(buf, 0, 9) < 9)
            {
                return false;
            }

            if (info != null)
            {
                int xPos = ByteUtil.MakeWord(buf[0], buf[1]);
                int yPos = ByteUtil.MakeWord(buf[2], buf[3]);
                int width = ByteUtil.MakeWord(buf[4], buf[5]);
                int height = ByteUtil.MakeWord(buf[6], buf[7]);

                info.Bounds = new Rectangle(xPos, yPos, width, height);

#if DEBUG
                DebugLog("image - xPos = " + xPos);
                DebugLog("image - yPos = " + yPos);
                DebugLog("image - width = " + width);
                DebugLog("image - height = " + height);
#endif
            }

            bool hasLocalColorTable =
                ByteUtil.Test(buf[8], (byte)0x80);

            int localColorTableSize = 0;
            if (hasLocalColorTable)
            {
                int localColorTableCount = (buf[8] & 0x07) + 1;

                localColorTableSize =
                    ByteUtil.Pow(2, localColorTableCount);

                if (info != null)
                {
                    info.ColorTableCount = localColorTableSize;
                }

#if DEBUG
                DebugLog("image - localColorTableSize = " + localColorTableSize);
#endif
            }

            //localColorTableSize > 0ならここで読み飛ばされる
            stream.Seek(localColorTableSize * 3 + 1, SeekOrigin.Current);

            return SkipBlocks(stream);
        }

        private bool ReadGraphicControlExt(Stream stream, ImageInfoPerFrame info)
        {
            while (true)
            {
                int size = stream.ReadByte();
                if (size < 0)
                {
                    return false;
                }
#if DEBUG
                DebugLog("grctlext byte - fp = " + stream.Position);
#endif
                if (size == 0)
                {
#if DEBUG
                    DebugLog("grctlext - end");
#endif
                    break;
                }

                if (info != null && size == 4)
                {
                    byte[] buf = new byte[4];
                    if (stream.Read(buf, 0, 4) < 4)
                    {
                        return false;
                    }

                    int disposal = ByteUtil.ExtractBits(buf[0], 2, 3);
                    info.SetDisposal(disposal);

                    int tenmiliSeconds = ByteUtil.MakeWord(buf[1], buf[2]);
                    info.Delay = tenmiliSeconds * 10;

                    if (ByteUtil.Test(buf[0], (byte)0x01))
                    {
                        info.TransparentColorIndex = buf[3];
                    }
                    else
                    {
                        info.TransparentColorIndex = -1;
                    }

#if DEBUG
                    DebugLog("grctlext - disposal data = " + disposal);
                    DebugLog("grctlext - tenmiliSeconds data = " + tenmiliSeconds);
                    DebugLog("grctlext - transparent color index data = " + info.TransparentColorIndex);
#endif
                }
                else
                {
                    stream.Seek(size, SeekOrigin.Current);
                }
            }

            return true;
        }

        private bool ReadCommentExt(Stream stream)
        {
            return SkipBlocks(stream);
        }

        private bool ReadPlainTextExt(Stream stream)
        {
            return SkipBlocks(stream);
        }

        private bool ReadApplicationExt(Stream stream, ImageInfo info)
        {
            bool maybeNetscape = false;
            while (true)
            {
                int size = stream.ReadByte();
                if (size < 0)
                {
                    return false;
                }
#if DEBUG
                DebugLog("appext byte - fp = " + stream.Position);
#endif
                if (size == 0)
                {
#if DEBUG
                    DebugLog("appext - end");
#endif
                    break;
                }

                if (info != null && size == 11)
                {
                    byte[] identifier = new byte[11];
                    if (stream.Read(identifier, 0, 11) < 11)
                    {
                        return false;
                    }

                    string str = Encoding.ASCII.GetString(identifier);
#if DEBUG
                    DebugLog("appext - app id str = " + str);
#endif
                    maybeNetscape = str == "NETSCAPE2.0" || str == "ANIMEXTS1.0";
                }
                else if (maybeNetscape && size >= 3)
                {
                    byte[] buf = new byte[3];
                    if (stream.Read(buf, 0, 3) < 3)
                    {
                        return false;
                    }

                    if (buf[0] == 1)
                    {
                        info.LoopCount = ByteUtil.MakeWord(buf[1], buf[2]);
                    }

                    stream.Seek(size - 3, SeekOrigin.Current);
                }
                else
                {
                    stream.Seek(size, SeekOrigin.Current);
                }
            }

            return true;
        }

        private ImageInfoPerFrame PrepareInfo(int frame, List<ImageInfoPerFrame> infos, int frameBegin, int frameEnd)
        {
            if (frame < frameBegin || frame >= frameEnd)
            {
                return null;
            }

            int i = frame - frameBegin;
            if (i >= infos.Count)
            {
                infos.Add(new ImageInfoPerFrame());
            }
            return infos[i];
        }

        public bool Read(Stream stream, ref ImageInfo info, ref ImageInfoPerFrame[] infos, int frameBegin, int frameEnd, bool readInfo)
        {
            ImageInfo imageInfo =
                readInfo ? new ImageInfo() : null;

            List<ImageInfoPerFrame> imageInfoPerFrameList =
                new List<ImageInfoPerFrame>();

            stream.Seek(0, SeekOrigin.Begin);
            if (!ReadHeader(stream, imageInfo))
            {
                return false;
            }

            int frame = 0;
            while (true)
            {
                int blockId = stream.ReadByte();
                if (blockId < 0)
                {
#if DEBUG
                    DebugLog("break for error");
#endif
                    break;
                }
#if DEBUG
                DebugLog("blockId - fp = " + stream.Position);
#endif

                if (blockId == 0x3b) //block terminator
                {
#if DEBUG
                    DebugLog("break for terminator");
#endif
                    break;
                }
                else if (blockId == 0x2c) //image block
                {
                    if (!ReadImageBlock(
                        stream,
                        PrepareInfo(frame, imageInfoPerFrameList, frameBegin, frameEnd)))
                    {
                        return false;
                    }
                    frame++;
                }
                else if (blockId == 0x21) //extension
                {
                    int extId = stream.ReadByte();
                    if (extId < 0)
                    {
                        return false;
                    }

                    switch (extId)
                    {
                        case 0xf9: //graphic control
                            if (!ReadGraphicControlExt(
                                stream,
                                PrepareInfo(frame, imageInfoPerFrameList, frameBegin, frameEnd)))
                            {
                                return false;
                            }
                            break;

                        case 0xfe: //comment
                            if (!ReadCommentExt(stream))
                            {
                                return false;
                            }
                            break;

                        case 0x01: //plain text
                            if (!ReadPlainTextExt(stream))
                            {
                                return false;
                            }
                            break;

                        case 0xff: //application
                            if (!ReadApplicationExt(stream, imageInfo))
                            {
                                return false;
                            }
                            break;

                        default:
                            Debug.Fail("unknown extId: " + extId);
                            return false;
                    }
                }
                else
                {
                    //とりあえずここに来たらエラー
                    return false;
                }
            }

            //info
            if (readInfo)
            {
                imageInfo.NeedCompose = frame > 0;
                imageInfo.FrameCount = frame;
                info = imageInfo;
            }

            //infos
            infos = new ImageInfoPerFrame[imageInfoPerFrameList.Count];
            for (int i = 0; i < infos.Length; i++)
            {
                infos[i] = imageInfoPerFrameList[i];
            }

            return true;
        }
    }
}

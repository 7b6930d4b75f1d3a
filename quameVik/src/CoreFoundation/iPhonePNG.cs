/*
 * Reads PNG files as lists of chunks, rewrites some chunks, and writes them back, in two
 * directions. ImageFromFile checks whether the first chunk has one looked-up type. If so, it
 * prefixes the first data chunk of another looked-up type, drops that leading chunk, and decodes
 * the rebuilt stream into a Bitmap, swapping the red and blue bytes for some images. Save runs the
 * other way: it swaps the channels of the caller's bitmap in place, encodes it to PNG in memory,
 * reparses the chunks, inserts a fixed chunk at the front, trims the matching data chunks and
 * writes the file. PngChunk holds one chunk as it sits in the file, and PngHeader reads the header
 * fields out of one. The wrappers at the end cast object arguments to their real types.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace quameVik.CoreFoundation
{
    public partial class iPhonePNG
    {
        /// <summary>
        /// ReadChunks compares these eight bytes to the start of a stream, and WriteChunks writes
        /// them ahead of every chunk.
        /// </summary>
        private static readonly byte[] PngSignature = new byte[8] { 137, 80, 78, 71, 13, 10, 26, 10 };

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerNonUserCode]
        public iPhonePNG() { }

        /// <summary>
        /// Checks the signature one byte at a time and returns null at the first mismatch, so
        /// callers must test for null. It then reads chunks until one whose type matches the
        /// looked-up string, using a case-sensitive compare. That chunk is included, so a non-null
        /// result always holds at least one chunk. If the stream ends first, the length or CRC read
        /// inside PngChunk throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<PngChunk> ReadChunks(BinaryReader a)
        {
            PngChunk b;
            List<PngChunk> e = new List<PngChunk>();
            byte g, i;
            int m;
            byte[] o = PngSignature;
            m = 0;
            while (m < o.Length)
            {
                g = o[m];
                i = a.ReadByte();
                if (g != i)
                {
                    return null;
                }
                m = checked(m + 1);
            }
            do
            {
                b = new PngChunk(a);
                e.Add(b);
            } while (Operators.CompareString(b.ChunkType(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(214124), false) != 0);
            return e;
        }

        /// <summary>
        /// Opens the file read-only. Exceptions from ReadChunks propagate once the reader and
        /// stream are closed, and a signature mismatch comes back as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<PngChunk> ReadChunksFromFile(string a)
        {
            List<PngChunk> b;
            FileStream e = new FileStream(a, FileMode.Open, FileAccess.Read);
            try
            {
                BinaryReader g = new BinaryReader(e);
                try
                {
                    b = ReadChunks(g);
                }
                finally
                {
                    g.Close();
                    e.Close();
                }
            }
            finally
            {
                if (e != null)
                {
                    ((IDisposable)e).Dispose();
                }
            }
            return b;
        }

        /// <summary>
        /// Writes each chunk's stored length and CRC as they are, in array order. Nothing is
        /// recomputed here, so a chunk whose data was changed keeps its old CRC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteChunks(PngChunk[] a, BinaryWriter b)
        {
            int g;
            PngChunk[] i;
            WriteBytes(b, PngSignature);
            i = a;
            g = 0;
            while (g < i.Length)
            {
                PngChunk e = i[g];
                e.Write(b);
                g = checked(g + 1);
            }
        }

        /// <summary>
        /// Locks the whole bitmap in its own pixel format and copies stride times height bytes into
        /// a managed array. It exchanges bytes 0 and 2 of each pixel, then copies the array back.
        /// It assumes 4 bytes per pixel when b is true and 3 otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SwapRedBlue(Bitmap a, bool b)
        {
            BitmapData e;
            int g, i;
            IntPtr m;
            byte[] s;
            int t;
            byte x, y;
            Rectangle o = new Rectangle(0, 0, a.Width, a.Height);
            e = a.LockBits(o, ImageLockMode.ReadWrite, GetPixelFormat(a));
            m = e.Scan0;
            int stride = e.Stride;
            g = checked(stride * a.Height);
            s = new byte[checked(g - 1 + 1)];
            CopyFromPointer(m, s, 0, g);
            t = Conversions.ToInteger(IIfObject(b, 4, 3));
            // Only Width times t bytes of each row are walked, so any padding at the row end is
            // left alone. Example: width 3, 3 bytes per pixel, stride 12. The pixels start at 0, 3
            // and 6, bytes 9 to 11 are skipped, and row 1 starts at 12.
            int rowBytes = checked(a.Width * t);
            for (int row = 0; row < a.Height; row++)
            {
                i = checked(row * stride);
                int rowEnd = checked(i + rowBytes);
                while (i < rowEnd)
                {
                    x = s[checked(i + 2)];
                    y = s[i];
                    s[i] = x;
                    s[checked(i + 2)] = y;
                    i = checked(i + t);
                }
            }
            // The edited array must be copied back before UnlockBits, or the swap would be lost.
            Marshal.Copy(s, 0, m, g);
            UnlockBits(a, e);
        }

        /// <summary>
        /// Changes the pixels of the caller's bitmap in place, and they stay swapped after the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Save(Image src, string dFile)
        {
            BinaryReader a;
            BinaryWriter b;
            List<PngChunk> e;
            FileStream g;
            PngChunk i;
            MemoryStream m;
            Bitmap o;
            PngChunk s;
            byte[] t, x;
            List<PngChunk>.Enumerator y;

            // Anything that is not a Bitmap whose raw format is PNG is saved with a plain
            // Image.Save to the path, with no chunk rewriting.
            if (!((object)src is Bitmap) || !GuidEquals(src.RawFormat.Guid, GetFormatGuid(ImageFormat.Png)))
            {
                SaveToFile(src, dFile);
                return;
            }

            o = (Bitmap)(object)src;
            // Only 32bppArgb and 24bppRgb bitmaps are swapped, with 4 or 3 bytes per pixel. Other
            // formats are written with their channels untouched.
            if (o.PixelFormat == PixelFormat.Format32bppArgb || GetPixelFormat(o) == PixelFormat.Format24bppRgb)
            {
                SwapChannels(o, GetPixelFormat(o) == PixelFormat.Format32bppArgb);
            }

            m = new MemoryStream();
            SaveToStream(o, m, ImageFormat.Png);
            // Rewinding is needed so that ReadChunks starts at the signature just written.
            m.Seek(0L, SeekOrigin.Begin);
            a = new BinaryReader(m);
            e = ReadChunks(a);
            a.Close();
            CloseStream(m);

            // Creates a chunk of a looked-up type with four fixed data bytes and a fixed CRC.
            // SetData sets its length to 4. Inserting it at index 0 places it right after the
            // signature, ahead of the encoder's own first chunk.
            i = new PngChunk(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(214136));
            i.SetData(new byte[4] { 48, 0, 32, 6 });
            SetChunkCrc(i, 396263525u);
            e.Insert(0, i);

            // A first counting pass lets the second loop know when it reaches the last matching
            // chunk, which is when idatLeft falls to 0.
            int idatLeft = 0;
            bool idatFirst = true;
            foreach (PngChunk c in e)
            {
                if (Operators.CompareString(c.ChunkType(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(214148), false) == 0)
                {
                    idatLeft = checked(idatLeft + 1);
                }
            }
            y = e.GetEnumerator();
            try
            {
                while (y.MoveNext())
                {
                    s = y.Current;
                    // For the chunks matched here, the first drops 2 leading bytes and the last
                    // drops 4 trailing bytes; chunks in between are kept whole. Example: a single
                    // chunk of 100 bytes becomes bytes 2 to 97, 94 in all. Data too short for the
                    // dropped bytes makes the array allocation throw. The stored CRC is left as it
                    // was.
                    if (Operators.CompareString(s.ChunkType(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(214148), false) == 0)
                    {
                        idatLeft = checked(idatLeft - 1);
                        x = s.Data();
                        // Example with two matching chunks of 50 and 30 bytes. The first gets head
                        // 2 and tail 0 and keeps 48 bytes. The second gets head 0 and tail 4 and
                        // keeps 26.
                        int head = idatFirst ? 2 : 0;
                        int tail = idatLeft == 0 ? 4 : 0;
                        idatFirst = false;
                        t = new byte[checked(unchecked(x.Length) - head - tail)];
                        Array.Copy(x, head, t, 0, t.Length);
                        SetChunkData(s, t);
                    }
                }
            }
            finally
            {
                y.Dispose();
            }

            // FileMode.Create replaces any existing file at dFile.
            g = new FileStream(dFile, FileMode.Create, FileAccess.Write);
            b = new BinaryWriter(g);
            WriteChunks(e.ToArray(), b);
            b.Close();
            CloseStream(g);
        }

        /// <summary>
        /// Passes false, so files without the leading chunk type fall back to ordinary loading and
        /// are not rejected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image ImageFromFile(string strImageFile)
        {
            return ImageFromFile(strImageFile, false);
        }

        /// <summary>
        /// Returns null when the file is missing. Any exception while reading chunks is swallowed
        /// and treated like a failed read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image ImageFromFile(string strImageFile, bool onlyReturnIOS_Png)
        {
            List<PngChunk> a;
            bool b;
            BinaryWriter e;
            PngHeader g;
            bool i;
            Bitmap m;
            MemoryStream o;
            PngChunk s;
            byte[] t, x;
            List<PngChunk>.Enumerator @as;

            if (!File.Exists(strImageFile))
            {
                return null;
            }

            b = true;
            a = null;
            try
            {
                a = ReadChunksFromFile(strImageFile);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                b = false;
                ProjectData.ClearProjectError();
            }

            // a[0] is safe here because a non-null list always holds at least one chunk. When the
            // first chunk is not the looked-up type, the flag decides between null and a plain
            // load through LoadImage.
            if (a == null || !b || Operators.CompareString(a[0].ChunkType(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(214160), false) != 0)
            {
                if (onlyReturnIOS_Png)
                {
                    return null;
                }

                return (Image)LoadImageObject(strImageFile);
            }

            g = null;
            // i keeps the rewrite to the first matching data chunk only. Later chunks of that type
            // pass through unchanged.
            i = true;
            @as = a.GetEnumerator();
            try
            {
                while (@as.MoveNext())
                {
                    s = @as.Current;
                    if (CompareText(GetChunkType(s), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(214172), false) == 0)
                    {
                        if (i)
                        {
                            i = false;
                            x = s.Data();
                            // Builds a new array two bytes longer, with two fixed bytes first and
                            // the old data after them. SetData updates the length, but the stored
                            // CRC is kept.
                            t = new byte[checked(unchecked(x.Length) + 1 + 1)];
                            t[0] = 120;
                            t[1] = 156;
                            x.CopyTo(t, 2);
                            s.SetData(t);
                        }
                    }
                    else if (Operators.CompareString((string)GetChunkType(s), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(214184), false) == 0)
                    {
                        // g stays null if no chunk of this type is found.
                        g = new PngHeader(s);
                    }
                }
            }
            finally
            {
                @as.Dispose();
            }

            o = new MemoryStream();
            e = new BinaryWriter(o);
            // Drops the leading chunk that identified the file, so the rebuilt stream starts with
            // the chunks after it.
            RemoveChunkAt(a, 0);
            WriteChunks(a.ToArray(), e);
            o.Seek(0L, SeekOrigin.Begin);
            // The Bitmap reads from its own copy of the bytes, which stays open. This lets o be
            // closed at once while the Bitmap keeps the stream it decodes from.
            m = new Bitmap(new MemoryStream(o.ToArray()));
            e.Close();
            o.Close();

            // Swaps only for 8-bit truecolor headers: color bit set, palette bit clear. The alpha
            // bit picks 4 or 3 bytes per pixel.
            if (HeaderHasColor(g) && !g.HasPalette() && g.BitDepth() == 8)
            {
                SwapRedBlue(m, g.HasAlpha());
            }

            // The decoded Bitmap no longer needs the chunk arrays, so each chunk is disposed.
            foreach (PngChunk y in a)
            {
                DisposeChunk(y);
            }

            return m;
        }

        /// <summary>
        /// Returns false when ImageFromFile with true gives null, meaning a missing file, an
        /// unreadable one, or one without the leading chunk type. Otherwise it writes the decoded
        /// image as PNG and disposes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ImageSaveAs(string srcImageFile, string desImageFile)
        {
            bool a = false;
            Image b;
            b = ImageFromFile(srcImageFile, true);
            if (b == null)
            {
                return a;
            }
            b.Save(desImageFile, (ImageFormat)PngFormat());
            b.Dispose();
            b = null;
            a = true;
            return a;
        }

        /// <summary>
        /// Reads the whole file into an array and closes it, then decodes from a MemoryStream, so
        /// the file handle is released before decoding. Any exception gives null, including a file
        /// too large for the checked cast to int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Image LoadImage(string a)
        {
            if (!File.Exists(a))
            {
                return null;
            }
            Image b;
            try
            {
                byte[] e;
                FileStream g = new FileStream(a, FileMode.Open, FileAccess.Read);
                try
                {
                    e = new byte[checked((int)(g.Length - 1L) + 1)];
                    g.Read(e, 0, checked((int)g.Length));
                    g.Flush();
                }
                finally
                {
                    if (g != null)
                    {
                        ((IDisposable)g).Dispose();
                    }
                }
                b = Image.FromStream(new MemoryStream(e));
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                b = null;
                ProjectData.ClearProjectError();
            }
            return b;
        }

        private partial class PngChunk : IDisposable
        {
            /// <summary>
            /// Set from the file when read, and kept equal to data.Length by SetData.
            /// </summary>
            private uint length;
            private byte[] typeBytes;
            private byte[] data;
            /// <summary>
            /// Kept as read or as set. No code shown here computes it.
            /// </summary>
            private uint crc;
            private bool disposed = false;

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public string ChunkType()
            {
                return (string)GetString(Encoding.ASCII, typeBytes);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public uint Length()
            {
                return length;
            }

            /// <summary>
            /// Adds 12 for the 4-byte length, type and CRC fields around the data. Example: length
            /// 13 gives 25. The sum is done in long and cast with checked, so a length above
            /// uint.MaxValue minus 12 throws OverflowException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public uint TotalLength()
            {
                return checked((uint)(unchecked((long)(ulong)Length()) + 12L));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public byte[] Data()
            {
                return data;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public void SetData(byte[] a)
            {
                data = a;
                length = checked((uint)unchecked(data.Length));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public uint Crc()
            {
                return crc;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public void SetCrc(uint a)
            {
                crc = a;
            }

            /// <summary>
            /// BinaryReader reads little-endian, so NetworkToHostOrder reverses the bytes on a
            /// little-endian host before the value is taken as unsigned. Example: bytes 00 00 00 0D
            /// give 13.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected static uint ReadUInt32BE(BinaryReader a)
            {
                return ToUInt32(BitConverter.GetBytes(IPAddress.NetworkToHostOrder(a.ReadInt32())), 0);
            }

            /// <summary>
            /// The inverse of ReadUInt32BE: 13 is written as the bytes 00 00 00 0D.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected static void WriteUInt32BE(BinaryWriter a, uint b)
            {
                int e = HostToNetwork(BitConverter.ToInt32(BitConverter.GetBytes(b), 0));
                a.Write(BitConverter.ToUInt32((byte[])GetBytes(e), 0));
            }

            /// <summary>
            /// Reads the fields in file order: length, type, data, CRC. ReadBytes returns fewer
            /// bytes at end of stream without throwing, but the CRC read then throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public PngChunk(BinaryReader a)
            {
                length = ReadUInt32BE(a);
                typeBytes = a.ReadBytes(4);
                data = a.ReadBytes(checked((int)length));
                crc = ReadUInt32BE(a);
            }

            /// <summary>
            /// A new chunk of the given type with no data yet.
            /// </summary>
            public PngChunk(string a)
            {
                // Length and CRC stay 0 until SetData and SetCrc are called.
                typeBytes = Encoding.ASCII.GetBytes(a);
                data = new byte[0];
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Write(BinaryWriter a)
            {
                // Writes the stored length and not data.Length. The two match whenever the data
                // came from SetData or from a full read.
                WriteUInt32BE(a, length);
                WriteRaw(a, typeBytes);
                a.Write(data);
                WriteUInt32BE(a, crc);
            }

            /// <summary>
            /// Clears both arrays, so ChunkType, Data and Write fail on a disposed chunk.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Dispose()
            {
                typeBytes = null;
                data = null;
                SuppressFinalize(this);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetString(object a, object b)
            {
                return ((Encoding)a).GetString((byte[])b);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static uint ToUInt32(object a, int b)
            {
                return BitConverter.ToUInt32((byte[])a, b);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int HostToNetwork(int a)
            {
                return IPAddress.HostToNetworkOrder(a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetBytes(int a)
            {
                return BitConverter.GetBytes(a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void WriteRaw(object a, object b)
            {
                ((BinaryWriter)a).Write((byte[])b);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SuppressFinalize(object a)
            {
                GC.SuppressFinalize(a);
            }
        }

        private partial class PngHeader : PngChunk
        {
            private uint width;
            private uint height;
            private int bitDepth;
            private int colorType;
            private int compressionMethod;
            private int filterMethod;
            private int interlaceMethod;

            /// <summary>
            /// Reads the IHDR fields from a chunk already read: width, height, then five bytes.
            /// </summary>
            public PngHeader(PngChunk a) : base(a.ChunkType())
            {
                // The base constructor only sets the type, so the data and CRC are copied here.
                // The new object can then be written like the source chunk.
                SetData(a.Data());
                SetCrc(a.Crc());
                // Reads width and height big-endian, then five single bytes. Data shorter than 13
                // bytes throws EndOfStreamException.
                using (BinaryReader b = new BinaryReader(new MemoryStream(a.Data())))
                {
                    width = ReadUInt32(b);
                    height = ReadUInt32(b);
                    bitDepth = ReadByteValue(b);
                    colorType = ReadByteValue(b);
                    compressionMethod = ReadByteValue(b);
                    filterMethod = ReadByteValue(b);
                    interlaceMethod = ReadByteValue(b);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public uint Width()
            {
                return width;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public uint Height()
            {
                return height;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public int BitDepth()
            {
                return bitDepth;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public int ColorType()
            {
                return colorType;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public bool HasPalette()
            {
                // The palette, color and alpha flags are bits 1, 2 and 4 of the PNG color type.
                // Example: type 6 gives color and alpha, and type 3 gives palette and color.
                return !((colorType & 1) == 0);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public bool HasColor()
            {
                return !((colorType & 2) == 0);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [SpecialName]
            public bool HasAlpha()
            {
                return !((colorType & 4) == 0);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static uint ReadUInt32(object a)
            {
                return PngChunk.ReadUInt32BE((BinaryReader)a);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static byte ReadByteValue(object a)
            {
                return ((BinaryReader)a).ReadByte();
            }
        }

        #region iPhone

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteBytes(object a, object b)
        {
            ((BinaryWriter)a).Write((byte[])b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PixelFormat GetPixelFormat(object a)
        {
            return ((Image)a).PixelFormat;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyFromPointer(IntPtr a, object b, int e, int g)
        {
            Marshal.Copy(a, (byte[])b, e, g);
        }

        /// <summary>
        /// Interaction.IIf receives both values already computed and returns one of them as object,
        /// which the caller converts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object IIfObject(bool a, object b, object e)
        {
            return Interaction.IIf(a, b, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UnlockBits(object a, object b)
        {
            ((Bitmap)a).UnlockBits((BitmapData)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Guid GetFormatGuid(object a)
        {
            return ((ImageFormat)a).Guid;
        }

        /// <summary>
        /// Compares all 128 bits of the two GUIDs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GuidEquals(Guid a, Guid b)
        {
            return a == b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SwapChannels(object a, bool b)
        {
            SwapRedBlue((Bitmap)a, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveToStream(object a, object b, object e)
        {
            ((Image)a).Save((Stream)b, (ImageFormat)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object a)
        {
            ((Stream)a).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChunkCrc(object a, uint b)
        {
            ((PngChunk)a).SetCrc(b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChunkData(object a, object b)
        {
            ((PngChunk)a).SetData((byte[])b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveToFile(object a, object b)
        {
            ((Image)a).Save((string)b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadImageObject(object a)
        {
            return LoadImage((string)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChunkType(object a)
        {
            return ((PngChunk)a).ChunkType();
        }

        /// <summary>
        /// With e false, Operators.CompareString does a binary, case-sensitive compare and returns
        /// 0 on a match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareText(object a, object b, bool e)
        {
            return Operators.CompareString((string)a, (string)b, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveChunkAt(object a, int b)
        {
            ((List<PngChunk>)a).RemoveAt(b);
        }

        /// <summary>
        /// The cast is direct, so a null header throws NullReferenceException when HasColor is
        /// called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HeaderHasColor(object a)
        {
            return ((PngHeader)a).HasColor();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeChunk(object a)
        {
            ((PngChunk)a).Dispose();
        }

        /// <summary>
        /// Returned as object, so ImageSaveAs casts it back to ImageFormat.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PngFormat()
        {
            return ImageFormat.Png;
        }
        #endregion

    }
}

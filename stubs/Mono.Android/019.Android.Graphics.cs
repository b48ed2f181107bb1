// Stands in for Android.Graphics.Color.GetHue, which this stand-in lacked (added for part 019's ColorUtils).
using System;

namespace Android.Graphics
{
    public partial struct Color
    {
        /// <summary>Hue in degrees, 0 to 360 (0 for greys).</summary>
        public float GetHue()
        {
            float r = R / 255f, g = G / 255f, b = B / 255f;
            float max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b));
            if (max == min)
                return 0f;
            float delta = max - min, hue;
            if (max == r)
                hue = (g - b) / delta;
            else if (max == g)
                hue = 2f + (b - r) / delta;
            else
                hue = 4f + (r - g) / delta;
            hue *= 60f;
            return hue < 0f ? hue + 360f : hue;
        }
    }
}

namespace Android.Graphics
{
    // Stands in for Android.Graphics.Typeface (a font), added for part 019: a font is the asset file it came from.
    public sealed class Typeface : Java.Lang.Object
    {
        Typeface(string assetPath) { AssetPath = assetPath; }

        public string AssetPath { get; }

        /// <summary>A font from the app's assets; a missing asset throws, as on Android.</summary>
        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path)
        {
            using (mgr.Open(path)) { }
            return new Typeface(path);
        }
    }
}

namespace Android.Graphics
{
    using System.IO;
    using System.IO.Compression;

    // Stands in for the Bitmap operations of part 020's RenvirioUtil (scale, copy, pixel arrays, PNG out)
    // and for BitmapFactory (PNG in: 8-bit RGB or RGBA, not interlaced; other data gives null, as on Android).
    public sealed partial class Bitmap
    {
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            var dst = new Bitmap(dstWidth, dstHeight);
            for (int y = 0; y < dstHeight; y++)
                for (int x = 0; x < dstWidth; x++)
                    dst.Pixels[y * dstWidth + x] = src.Pixels[(y * src.Height / dstHeight) * src.Width + x * src.Width / dstWidth];
            return dst;
        }

        public Config GetConfig() => Config.Argb8888;

        public Bitmap Copy(Config config, bool isMutable)
        {
            var copy = new Bitmap(Width, Height);
            Array.Copy(Pixels, copy.Pixels, Pixels.Length);
            return copy;
        }

        public void GetPixels(int[] pixels, int offset, int stride, int x, int y, int width, int height)
        {
            for (int row = 0; row < height; row++)
                Array.Copy(Pixels, (y + row) * Width + x, pixels, offset + row * stride, width);
        }

        public void SetPixels(int[] pixels, int offset, int stride, int x, int y, int width, int height)
        {
            for (int row = 0; row < height; row++)
                Array.Copy(pixels, offset + row * stride, Pixels, (y + row) * Width + x, width);
        }

        /// <summary>Writes the bitmap as PNG (any format asked for).</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
                for (int y = 0; y < Height; y++)
                {
                    z.WriteByte(0);
                    for (int x = 0; x < Width; x++)
                    {
                        int c = Pixels[y * Width + x];
                        z.WriteByte((byte)(c >> 16)); z.WriteByte((byte)(c >> 8)); z.WriteByte((byte)c); z.WriteByte((byte)(c >> 24));
                    }
                }
            stream.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new byte[13];
            Png.PutInt(header, 0, Width); Png.PutInt(header, 4, Height); header[8] = 8; header[9] = 6;
            Png.WriteChunk(stream, "IHDR", header);
            Png.WriteChunk(stream, "IDAT", raw.ToArray());
            Png.WriteChunk(stream, "IEND", new byte[0]);
            return true;
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            CompressFormat(string name) { this.name = name; }
            readonly string name;
            public static CompressFormat Png { get; } = new CompressFormat("PNG");
            public static CompressFormat Jpeg { get; } = new CompressFormat("JPEG");
            public override string ToString() => name;
        }

        internal static Bitmap FromPixels(int width, int height, int[] pixels)
        {
            var bitmap = new Bitmap(width, height);
            Array.Copy(pixels, bitmap.Pixels, pixels.Length);
            return bitmap;
        }
    }

    internal static class Png
    {
        static readonly uint[] s_crcTable = MakeTable();

        static uint[] MakeTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                table[n] = c;
            }
            return table;
        }

        public static void PutInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24); buffer[offset + 1] = (byte)(value >> 16); buffer[offset + 2] = (byte)(value >> 8); buffer[offset + 3] = (byte)value;
        }

        static int GetInt(byte[] buffer, int offset) => buffer[offset] << 24 | buffer[offset + 1] << 16 | buffer[offset + 2] << 8 | buffer[offset + 3];

        public static void WriteChunk(Stream stream, string type, byte[] data)
        {
            var chunk = new byte[8 + data.Length];
            PutInt(chunk, 0, data.Length);
            for (int i = 0; i < 4; i++) chunk[4 + i] = (byte)type[i];
            Array.Copy(data, 0, chunk, 8, data.Length);
            uint crc = 0xFFFFFFFFu;
            for (int i = 4; i < chunk.Length; i++)
                crc = s_crcTable[(crc ^ chunk[i]) & 0xFF] ^ (crc >> 8);
            stream.Write(chunk, 0, chunk.Length);
            var tail = new byte[4];
            PutInt(tail, 0, (int)~crc);
            stream.Write(tail, 0, 4);
        }

        public static Bitmap Read(Stream stream)
        {
            var data = new MemoryStream();
            stream.CopyTo(data);
            var bytes = data.ToArray();
            if (bytes.Length < 8 || bytes[0] != 137 || bytes[1] != 80 || bytes[2] != 78 || bytes[3] != 71)
                return null;
            int width = 0, height = 0, colorType = 0, pos = 8;
            var idat = new MemoryStream();
            while (pos + 8 <= bytes.Length)
            {
                int length = GetInt(bytes, pos);
                string type = System.Text.Encoding.ASCII.GetString(bytes, pos + 4, 4);
                if (type == "IHDR")
                {
                    width = GetInt(bytes, pos + 8); height = GetInt(bytes, pos + 12); colorType = bytes[pos + 17];
                    if (bytes[pos + 16] != 8 || (colorType != 2 && colorType != 6) || bytes[pos + 20] != 0)
                        return null;
                }
                else if (type == "IDAT")
                    idat.Write(bytes, pos + 8, length);
                pos += 12 + length;
            }
            int bpp = colorType == 6 ? 4 : 3, stride = width * bpp;
            var raw = new MemoryStream();
            idat.Position = 0;
            using (var z = new ZLibStream(idat, CompressionMode.Decompress))
                z.CopyTo(raw);
            var scan = raw.ToArray();
            var prev = new byte[stride];
            var pixels = new int[width * height];
            for (int y = 0; y < height; y++)
            {
                int filter = scan[y * (stride + 1)];
                var line = new byte[stride];
                Array.Copy(scan, y * (stride + 1) + 1, line, 0, stride);
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= bpp ? line[i - bpp] : 0, b = prev[i], c = i >= bpp ? prev[i - bpp] : 0;
                    int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
                    int predictor = filter == 1 ? a : filter == 2 ? b : filter == 3 ? (a + b) / 2 : filter == 4 ? (pa <= pb && pa <= pc ? a : pb <= pc ? b : c) : 0;
                    line[i] = (byte)(line[i] + predictor);
                }
                for (int x = 0; x < width; x++)
                {
                    int o = x * bpp;
                    int alpha = bpp == 4 ? line[o + 3] : 255;
                    pixels[y * width + x] = alpha << 24 | line[o] << 16 | line[o + 1] << 8 | line[o + 2];
                }
                prev = line;
            }
            return Bitmap.FromPixels(width, height, pixels);
        }
    }

    public static class BitmapFactory
    {
        public static Bitmap DecodeStream(Stream stream)
        {
            try { return Png.Read(stream); }
            catch (Exception) { return null; }
        }

        /// <summary>Null when the resource is missing or not an image, as on Android.</summary>
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id)
        {
            try
            {
                using (var stream = res.OpenRawResource(id))
                    return DecodeStream(stream);
            }
            catch (Exception) { return null; }
        }
    }
}

namespace Android.Content.Res
{
    // Added for part 020's RenvirioUtil: the system resources, and raw resources, of which the stand-in has none.
    public partial class Resources
    {
        public static Resources System { get; } = new Resources();

        public System.IO.Stream OpenRawResource(int id) => throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
    }
}

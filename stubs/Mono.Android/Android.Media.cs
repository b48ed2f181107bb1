// Stands in for the Android OS media helpers (Android.Media): the orientation tag of a JPEG's EXIF data
// (read from the file), and video thumbnails (the stand-in decodes no video: none is made).
using System;
using System.IO;

namespace Android.Media
{
    public enum Orientation { Undefined = 0, Normal = 1, FlipHorizontal = 2, Rotate180 = 3, FlipVertical = 4, Transpose = 5, Rotate90 = 6, Transverse = 7, Rotate270 = 8 }

    public partial class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";
        readonly int orientation;
        public ExifInterface(string filename) { orientation = ReadOrientation(filename); }
        public int GetAttributeInt(string tag, int defaultValue) => tag == TagOrientation && orientation > 0 ? orientation : defaultValue;

        /// <summary>The orientation entry (0x0112) of the APP1 EXIF block of a JPEG, or 0.</summary>
        static int ReadOrientation(string filename)
        {
            var d = File.ReadAllBytes(filename);
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return 0;
            int p = 2;
            while (p + 4 <= d.Length && d[p] == 0xFF)
            {
                int marker = d[p + 1], len = d[p + 2] << 8 | d[p + 3];
                if (marker == 0xE1 && p + 10 < d.Length && d[p + 4] == 'E' && d[p + 5] == 'x' && d[p + 6] == 'i' && d[p + 7] == 'f')
                {
                    int t = p + 10;
                    bool le = d[t] == 'I';
                    int U16(int o) => le ? d[o] | d[o + 1] << 8 : d[o] << 8 | d[o + 1];
                    int U32(int o) => le ? d[o] | d[o + 1] << 8 | d[o + 2] << 16 | d[o + 3] << 24 : d[o] << 24 | d[o + 1] << 16 | d[o + 2] << 8 | d[o + 3];
                    int ifd = t + U32(t + 4);
                    int n = U16(ifd);
                    for (int i = 0; i < n; i++)
                    {
                        int e = ifd + 2 + i * 12;
                        if (e + 12 > d.Length) break;
                        if (U16(e) == 0x0112) return U16(e + 8);
                    }
                    return 0;
                }
                p += 2 + len;
            }
            return 0;
        }
    }

    public enum ThumbnailKind { MiniKind = 1, FullScreenKind = 2, MicroKind = 3 }

    public static partial class ThumbnailUtils
    {
        /// <summary>Null, as on a device that cannot decode the video.</summary>
        public static Android.Graphics.Bitmap CreateVideoThumbnail(string filePath, ThumbnailKind kind) => null;
    }
}

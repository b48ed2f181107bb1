/*
 * Supplies app-wide helpers for an Android app: converting between dp and pixels, loading
 * drawables, and picking a location service name from the running package name. It also provides a
 * static table of point-symbol drawables and line pattern values, both filled by the static
 * constructor. The static constructor runs before any static member is used, so
 * GetResIdForPointSymbol can read the table. GetImageFile uses that table's resource IDs to write
 * recolored, scaled PNGs into the app cache, and SaveMonochromeImageToFile chains the two. Two
 * instance methods build uppercase MD5 hex hashes from padded equipment and serial numbers plus
 * fixed strings.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using log4net;
using ALRINOR.Renvirio.Map;
using ALRINOR.Renvirio.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Path = System.IO.Path;

namespace ALRINOR.Renvirio
{
    public class RenvirioUtil : IRenvirioUtil
    {
        public const string PublicKey = "0024000004800000940000000602000000240000525341310004000001000100933dc4764e8a6688e1a32fb8df985b0b5fd7fe611c1fe89a45c1ea396869318bd5d4f55683c9992897dc2c48f85ae9dfb59cea901664ec04aaa3262894bca72f89a21c33dbd6815a08a68d228fcba43f421ca95be17f4ec4ae2984080d9b0dcf20346e24b86215b3e6edb5d907af9c8a45fc822428cd957a5fd2c86c0bc243eb";

        public const string PKGNAME_ZENOMOBILE = "com.alrinor.zenomobile";
        public const string PKGNAME_ZENOMOBILE_ENTERPRISE = "com.alrinor.zenomobile.enterprise";
        public const string PKGNAME_ZENOMOBILE_Z20 = "Alrinor.RenvirioMobile";

        public const string PKGNAME_ZENOCONNECT = "com.alrinor.zenoconnect";
        public const string PKGNAME_ZENOCONNECT_Z20 = "Alrinor.RenvirioConnect";

        public const string LOCATION_SERVICE_Z20 = "com.alrinor.renvirio.AlrinorLocationService";
        public const string LOCATION_SERVICE_ZENOMOBILE = "com.alrinor.zenomobile.LocationService";
        public const string LOCATION_SERVICE_ZENOCONNECT = "com.alrinor.zenoconnect.LocationService";

        /// <summary>
        /// Explicit interface implementation, so callers holding an IRenvirioUtil see the same
        /// constant as the static field.
        /// </summary>
        string IRenvirioUtil.PublicKey => PublicKey;

        public static int dp2px(int dp)
        {
            // Scales by the system display density and truncates toward zero: 10 dp at density
            // 2.625 gives 26.25, returned as 26.
            return (int)(dp * Resources.System.DisplayMetrics.Density);
        }

        public static int px2dp(int px)
        {
            // Inverse of dp2px, also truncating, so a round trip can lose a unit: 26 px at 2.625
            // gives 9 dp, not 10.
            return (int)(px / Resources.System.DisplayMetrics.Density);
        }

        public static Bitmap GetImage(int nResId)
        {
            return BitmapFactory.DecodeResource(Application.Context.Resources, nResId);
        }

        public static String GetLocationServiceName()
        {
            var package = Application.Context.PackageName;
            // Both the standard and enterprise packages share one service name; any package not
            // listed falls through to an empty string.
            if (package == PKGNAME_ZENOMOBILE || package == PKGNAME_ZENOMOBILE_ENTERPRISE)
                return LOCATION_SERVICE_ZENOMOBILE;
            else if (package == PKGNAME_ZENOCONNECT)
                return LOCATION_SERVICE_ZENOCONNECT;
            else if (package == PKGNAME_ZENOCONNECT_Z20 || package == PKGNAME_ZENOMOBILE_Z20)
                return LOCATION_SERVICE_Z20;
            else
                return "";
        }

        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public const int LINE_PATTERN_SOLID = -1;
        public const int LINE_PATTERN_DASHED = -29360577;
        public const int LINE_PATTERN_DOTTED = -0x55555556;
        public const int LINE_PATTERN_DASH_DOT = -20971841;
        public const int LINE_PATTERN_DASH_DOT_DOT = -44040865;
        public const int LINE_PATTERN_DASH_DOT_DOT_DOT = -89130321;

        /// <summary>
        /// Pairs a symbol file name with its drawable resource ID; the list stays in insertion
        /// order and is searched by exact key in GetResIdForPointSymbol.
        /// </summary>
        public static List<KeyValuePair<string, int>> PointSymbols;
        static RenvirioUtil()
        {
            var symbolimages = new List<KeyValuePair<string, int>>();
            symbolimages.Add(new KeyValuePair<string, int>("ptsym_target.png", Resource.Drawable.ptsym_target));
            symbolimages.Add(new KeyValuePair<string, int>("ptsym_rombo.png", Resource.Drawable.ptsym_rombo));
            symbolimages.Add(new KeyValuePair<string, int>("ptsym_square.png", Resource.Drawable.ptsym_square));
            symbolimages.Add(new KeyValuePair<string, int>("ptsym_triangle.png", Resource.Drawable.ptsym_triangle));
            symbolimages.Add(new KeyValuePair<string, int>("ptsym_plus.png", Resource.Drawable.ptsym_plus));
            symbolimages.Add(new KeyValuePair<string, int>("ptsym_plus_dot.png", Resource.Drawable.ptsym_plus_dot));
            symbolimages.Add(new KeyValuePair<string, int>("ptsym_cross.png", Resource.Drawable.ptsym_cross));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym2_plus.png", Resource.Drawable.autocad_sym2_plus));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym3_cross.png", Resource.Drawable.autocad_sym3_cross));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym4_pin.png", Resource.Drawable.autocad_sym4_pin));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym32_dot_circle.png", Resource.Drawable.autocad_sym32_dot_circle));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym33_circle.png", Resource.Drawable.autocad_sym33_circle));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym34_plus_circle.png", Resource.Drawable.autocad_sym34_plus_circle));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym35_cross_circle.png", Resource.Drawable.autocad_sym35_cross_circle));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym36_pin_circle.png", Resource.Drawable.autocad_sym36_pin_circle));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym64_dot_square.png", Resource.Drawable.autocad_sym64_dot_square));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym65_square.png", Resource.Drawable.autocad_sym65_square));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym66_plus_square.png", Resource.Drawable.autocad_sym66_plus_square));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym67_cross_square.png", Resource.Drawable.autocad_sym67_cross_square));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym68_pin_square.png", Resource.Drawable.autocad_sym68_pin_square));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym96_dot_circle_square.png", Resource.Drawable.autocad_sym96_dot_circle_square));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym97_circle_square.png", Resource.Drawable.autocad_sym97_circle_square));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym98_plus_circle_square.png", Resource.Drawable.autocad_sym98_plus_circle_square));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym99_cross_circle_square.png", Resource.Drawable.autocad_sym99_cross_circle_square));
            symbolimages.Add(new KeyValuePair<string, int>("autocad_sym100_pin_circle_square.png", Resource.Drawable.autocad_sym100_pin_circle_square));

            PointSymbols = symbolimages;

            // Declaration order is kept, so index 0 is the solid pattern.
            LinePatterns = new[]
            {
                LINE_PATTERN_SOLID,
                LINE_PATTERN_DASHED,
                LINE_PATTERN_DOTTED,
                LINE_PATTERN_DASH_DOT,
                LINE_PATTERN_DASH_DOT_DOT,
                LINE_PATTERN_DASH_DOT_DOT_DOT
            };
        }

        public static int GetResIdForPointSymbol(string strSymbolName)
        {
            var resID = 0;
            try
            {
                // List.Find returns a default KeyValuePair when no key matches, so an unknown name
                // yields resource ID 0 rather than an exception.
                resID = PointSymbols.Find(x => x.Key == strSymbolName).Value;
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return resID;
        }

        public static string GetImageFile(int nResId, string strFileName, double dScale = 1.0, uint? argbColorOld = null, uint? argbColorNew = null, int nTolerance = 0)
        {
            // The target path lives under the app cache directory; strFileName may contain
            // subfolders such as "Symbols/".
            string result = Application.Context.CacheDir.AbsolutePath + "/" + strFileName;
            try
            {
                // When the file already exists it is returned as is, so scale and color arguments
                // are ignored on a cache hit.
                if (!File.Exists(result))
                {
                    string directoryName = Path.GetDirectoryName(result);
                    if (!Directory.Exists(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }

                    Bitmap bitmap;
                    using (var rawStream = Application.Context.Resources.OpenRawResource(nResId))
                        bitmap = BitmapFactory.DecodeStream(rawStream);
                    // Width and height are truncated after scaling; with dScale 1.0 they are
                    // unchanged.
                    Bitmap scaledBitmap = Bitmap.CreateScaledBitmap(bitmap, (int)(bitmap.Width * dScale), (int)(bitmap.Height * dScale), true);
                    Bitmap sourceBitmap = bitmap;
                    // Copy with mutable true gives a bitmap that SetPixels can write to.
                    bitmap = scaledBitmap.Copy(scaledBitmap.GetConfig(), true);
                    // CreateScaledBitmap can hand back the source itself when the size is
                    // unchanged; this check stops that one bitmap from being recycled twice.
                    if (!scaledBitmap.Equals(sourceBitmap))
                        scaledBitmap.Recycle();
                    sourceBitmap.Recycle();

                    if (argbColorOld != null && argbColorNew != null)
                    {
                        var aryPixels = new int[bitmap.Height * bitmap.Width];
                        bitmap.GetPixels(aryPixels, 0, bitmap.Width, 0, 0, bitmap.Width, bitmap.Height);
                        for (var i = 0; i < aryPixels.Length; i++)
                        {
                            // The int difference is reinterpreted as unsigned 32 bits before
                            // comparing. With old 0xFFFFFFFF (int -1) and pixel 0xFFFFFF00 (int
                            // -256), the difference is 255, below 0x00FFFFFF, so the pixel is
                            // replaced. With a pixel of 0, the difference -1 becomes 0xFFFFFFFF
                            // and the pixel is kept.
                            if (Math.Abs((long)(uint)((int)argbColorOld.Value - aryPixels[i])) < nTolerance)
                                aryPixels[i] = (int)argbColorNew;
                        }

                        bitmap.SetPixels(aryPixels, 0, bitmap.Width, 0, 0, bitmap.Width, bitmap.Height);
                    }

                    // CreateNew throws if the file appeared meanwhile; the catch below then
                    // returns an empty string.
                    using (var stream = new FileStream(result, FileMode.CreateNew))
                    {
                        bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
                    }
                    bitmap.Recycle();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // An empty string signals failure to callers instead of a path.
                result = "";
            }

            return result;
        }

        public static void SaveMonochromeImageToFile(IMonochromeImageSymbol symMonochromeImage)
        {
            if (symMonochromeImage == null || string.IsNullOrEmpty(symMonochromeImage.Image))
                return;

            // Removes the previous generated file before building a new one.
            if (File.Exists(symMonochromeImage.Image))
                File.Delete(symMonochromeImage.Image);

            var filename = Path.GetFileName(symMonochromeImage.Image);
            // Strips the tick suffix added by an earlier save, so "ptsym_square-637000.png"
            // becomes "ptsym_square.png", matching a PointSymbols key. Names whose only hyphen is
            // at index 0 are left as is.
            var nIndex = filename.LastIndexOf("-");
            if (nIndex > 0)
                filename = filename.Remove(nIndex) + Path.GetExtension(symMonochromeImage.Image);

            // Appending the current ticks gives a fresh name, so GetImageFile never hits its cache
            // and always repaints with the current color.
            string strNewFile = string.Format("Symbols/{0}-{1}.png", Path.GetFileNameWithoutExtension(filename), DateTime.Now.Ticks);
            // Pixels whose unsigned difference from opaque white is below 0x00FFFFFF take the
            // symbol's ARGB color at scale 1.
            symMonochromeImage.Image = RenvirioUtil.GetImageFile(
                 RenvirioUtil.GetResIdForPointSymbol(filename),
                 strNewFile, 1, 0xFFFFFFFF, (uint)symMonochromeImage.Color.ARGB, 0x00FFFFFF);
        }

        //minimum length of 5 like: 12345
        public string GenerateEquipmentNumberHash(string strEquipmentNumber)
        {
            // Left-pads with zeros to at least five characters: "123" becomes "00123".
            while (strEquipmentNumber.Length < 5)
            {
                strEquipmentNumber = strEquipmentNumber.Insert(0, "0");
            }

            // Everything before the last five characters, zero-padded to at least five: "1234567"
            // gives "12", then "00012"; "00123" gives "", then "00000".
            string data = strEquipmentNumber.Substring(0, strEquipmentNumber.Length - 5);
            while (data.Length < 5)
            {
                data = data.Insert(0, "0");
            }

            // The result is the prefix, a fixed string, then the last five characters, so
            // "1234567" hashes "00012" + fixed string + "34567".
            data += "EQUIPMENT_HASH_SALT_PLACEHOLDER" + strEquipmentNumber.Substring(strEquipmentNumber.Length - 5, 5);

            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sBuilder = new StringBuilder();
                byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(data));
                for (int i = 0; i < bytes.Length; i++)
                    sBuilder.Append(bytes[i].ToString("x2"));

                // Lowercase two-digit hex per byte, then uppercased, gives 32 uppercase hex
                // characters.
                data = sBuilder.ToString().ToUpper();
            }

            return data;
        }

        public string GenerateEquipmentNumberHash(string strSerialNumber, string strEquipmentNumber)
        {
            // Padding only lengthens short inputs; the Substring below keeps just the last five
            // characters, so "1234567" contributes "34567" and "12" contributes "00012".
            strSerialNumber = strSerialNumber.PadLeft(5, '0');
            // Likewise keeps the last three characters of the equipment number: "7" becomes "007".
            strEquipmentNumber = strEquipmentNumber.PadLeft(3, '0');

            string data = strSerialNumber.Substring(strSerialNumber.Length - 5) + "SERIAL_HASH_SALT_PLACEHOLDER" + strEquipmentNumber.Substring(strEquipmentNumber.Length - 3);
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sBuilder = new StringBuilder();
                byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(data));
                for (int i = 0; i < bytes.Length; i++)
                    sBuilder.Append(bytes[i].ToString("x2"));

                data = sBuilder.ToString().ToUpper();
            }

            return data;
        }

        /// <summary>
        /// Has no initializer and is assigned only in the static constructor, so it is set before
        /// any static member can be read.
        /// </summary>
        public static int[] LinePatterns;
    }
}

using System;
using Android.Graphics;

namespace ALRINOR.Renvirio.UIControls
{
    public class ColorUtils
    {
        /// <summary>
        /// Transform color represented by R, G, B, H values into a structure
        /// containing HSV values.
        /// </summary>
        /// <returns>HSV values in a structure</returns>
        public static HSV ColorToHSV(Color color)
        {
            return ColorToHSV(color.R, color.G, color.B, color.GetHue() / 360f);
        }

        /// <summary>
        /// Transforms color represented in R, G, B, H values into a structure
        /// containing HSV values.
        /// </summary>
        /// <returns>HSV values in a structure</returns>
        public static HSV ColorToHSV(int r, int g, int b, float h)
        {
            var max = Math.Max(r, Math.Max(g, b));
            var min = Math.Min(r, Math.Min(g, b));
            return new HSV(h, max == 0 ? 0 : 1f - 1f * min / max, max / 255f);
        }

        /// <summary>
        /// HSV-based Color constructor
        /// </summary>
        /// <param name="hsv">Color in HSV values</param>
        /// <param name="alpha">Pixel transparency</param>
        /// <returns>Color</returns>
        public static Color ColorFromHSV(HSV hsv, int alpha = 255)
        {
            return ColorFromHSV(hsv.H, hsv.S, hsv.V, alpha);
        }

        /// <summary>
        /// HSV-based Color constructor
        /// </summary>
        /// <param name="hue">Hue</param>
        /// <param name="saturation">Saturation</param>
        /// <param name="value">Value</param>
        /// <param name="alpha">Pixel transparency</param>
        /// <returns>Color</returns>
        public static Color ColorFromHSV(float hue, float saturation, float value, int alpha = 255)
        {
            if (hue < 0f || hue > 1f)
            {
                throw new ArgumentOutOfRangeException(nameof(hue));
            }
            if (saturation < 0f || saturation > 1f)
            {
                throw new ArgumentOutOfRangeException(nameof(saturation));
            }
            if (value < 0f || value > 1f)
            {
                throw new ArgumentOutOfRangeException(nameof(value));
            }


            if (saturation == 0)
            {
                //If s is 0, then color is a shade of gray with brightness V (range 0 to 255)
                var v = (int)(value * 255);
                return Color.Argb(alpha, v, v, v);
            }
            else
            {
                //if s is not zero, there are six colors (hence cases) with r, g, and b to linearly interpolate between
                //Note that s and v are also in [0,1], where {0} is least colorful and least bright while {1} is most colorful and most bright

                float r = 0f, g = 0f, b = 0f, _h, _r, _s, _v;
                _h = hue * 6f;

                //A hue of 1 gives 6, which wraps around to 0
                if (_h == 6)
                {
                    _h = 0;
                }
                int i = (int)Math.Floor(_h);

                _r = value * (1 - saturation);
                _s = value * (1 - saturation * (_h - i));
                _v = value * (1 - saturation * (1 - (_h - i)));

                switch (i)
                {
                    case 0:
                        r = value;
                        g = _v;
                        b = _r;
                        break;

                    case 1:
                        r = _s;
                        g = value;
                        b = _r;
                        break;

                    case 2:
                        r = _r;
                        g = value;
                        b = _v;
                        break;

                    case 3:
                        r = _r;
                        g = _s;
                        b = value;
                        break;

                    case 4:
                        r = _v;
                        g = _r;
                        b = value;
                        break;

                    default:
                        r = value;
                        g = _r;
                        b = _s;
                        break;
                }

                //For 0-255 rgb range, multiply by 255 and convert to int
                r *= 255f;
                if (r > 255)    //Rounding may push the result slightly above 255, so clamp it to avoid overflow.
                {
                    r = 255;
                }
                g *= 255f;
                if (g > 255)
                {
                    g = 255;
                }
                b *= 255f;
                if (b > 255)
                {
                    b = 255;
                }

                return Color.Argb(alpha, (int)r, (int)g, (int)b);
            }
        }

        /// <summary>
        /// Representation of a color in HSV
        /// </summary>
        public struct HSV
        {
            /// <summary>
            /// Hue
            /// </summary>
            public float H;

            /// <summary>
            /// Saturation
            /// </summary>
            public float S;

            /// <summary>
            /// Value
            /// </summary>
            public float V;

            /// <summary>
            /// HSV structure constructor
            /// </summary>
            /// <param name="h">Hue</param>
            /// <param name="s">Saturation</param>
            /// <param name="v">Value</param>
            public HSV(float h, float s, float v)
            {
                H = h;
                S = s;
                V = v;
            }
        }
    }
}

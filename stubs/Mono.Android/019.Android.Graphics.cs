// Stands in for Android.Graphics.Color (an ARGB colour value), which this stand-in lacked
// (added for parts 019/020 and Xamarin.Forms.Platform.Android's ColorExtensions.ToAndroid).
using System;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int m_argb;

        public Color(int argb) { m_argb = argb; }
        public Color(byte r, byte g, byte b, byte a) { m_argb = (a << 24) | (r << 16) | (g << 8) | b; }
        public Color(int r, int g, int b, int a = 255) : this((byte)r, (byte)g, (byte)b, (byte)a) { }

        public byte A => (byte)(m_argb >> 24);
        public byte R => (byte)(m_argb >> 16);
        public byte G => (byte)(m_argb >> 8);
        public byte B => (byte)m_argb;

        public int ToArgb() => m_argb;

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);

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

        public static implicit operator int(Color color) => color.m_argb;

        public override string ToString() => "#" + ((uint)m_argb).ToString("X8");
    }
}

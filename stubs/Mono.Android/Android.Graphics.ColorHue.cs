// Stands in for Android.Graphics.Color.GetHue, which this stand-in lacked (added for the app's ColorUtils).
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

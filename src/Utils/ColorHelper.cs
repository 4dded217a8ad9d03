using System.Globalization;
using UnityEngine;

namespace Assets.Code.Utils
{
    public static class ColorHelper
    {
        /// <summary>
        /// "RRGGBB" or "RRGGBBAA", with or without a leading '#'; without alpha the colour is opaque.
        /// </summary>
        public static Color FromHex(string hex)
        {
            hex = hex.TrimStart('#');
            float r = Channel(hex, 0);
            float g = Channel(hex, 2);
            float b = Channel(hex, 4);
            float a = hex.Length >= 8 ? Channel(hex, 6) : 1f;
            return new Color(r, g, b, a);
        }

        /// <summary>
        /// The same colour with another alpha.
        /// </summary>
        public static Color GetWithAlpha(this Color color, float alpha)
        {
            return new Color(color.r, color.g, color.b, alpha);
        }

        private static float Channel(string hex, int index)
        {
            return int.Parse(hex.Substring(index, 2), NumberStyles.HexNumber) / 255f;
        }
    }
}

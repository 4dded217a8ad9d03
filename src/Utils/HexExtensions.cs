using System;

namespace Assets.Code.Utils
{
    /// <summary>
    /// Bytes as lowercase hex text, two characters a byte, and back.
    /// </summary>
    public static class HexExtensions
    {
        public static string EncodeHex(this byte[] data)
        {
            return Convert.ToHexString(data).ToLowerInvariant();
        }

        public static byte[] DecodeHex(this string hex)
        {
            return Convert.FromHexString(hex);
        }
    }
}

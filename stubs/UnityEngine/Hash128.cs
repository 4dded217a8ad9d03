// Stand-in for the Unity engine (Hash128): a 128-bit hash written as 32 hex digits.
using System.Globalization;

namespace UnityEngine
{
    public struct Hash128
    {
        private ulong high, low;

        /// <summary>Reads 32 hex digits; anything else gives the all-zero hash.</summary>
        public static Hash128 Parse(string hashString)
        {
            var hash = new Hash128();
            if (hashString.Length != 32
                || !ulong.TryParse(hashString.Substring(0, 16), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out hash.high)
                || !ulong.TryParse(hashString.Substring(16), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out hash.low))
                return new Hash128();
            return hash;
        }

        public static bool operator ==(Hash128 a, Hash128 b) => a.high == b.high && a.low == b.low;
        public static bool operator !=(Hash128 a, Hash128 b) => !(a == b);
    }
}

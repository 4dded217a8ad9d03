// Stand-in for the Unity engine (Hash128): a 128-bit hash written as 32 hex digits.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Hash128 : IEquatable<Hash128>
    {
        private ulong high, low;

        /// <summary>Reads 32 hex digits; anything else gives the all-zero hash.</summary>
        public static Hash128 Parse(string hashString)
        {
            var hash = new Hash128();
            if (hashString == null || hashString.Length != 32
                || !ulong.TryParse(hashString.Substring(0, 16), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out hash.high)
                || !ulong.TryParse(hashString.Substring(16), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out hash.low))
                return new Hash128();
            return hash;
        }

        public bool Equals(Hash128 other) => high == other.high && low == other.low;
        public override bool Equals(object obj) => obj is Hash128 h && Equals(h);
        public override int GetHashCode() => (high ^ low).GetHashCode();
        public override string ToString() => high.ToString("x16") + low.ToString("x16");
        public static bool operator ==(Hash128 a, Hash128 b) => a.Equals(b);
        public static bool operator !=(Hash128 a, Hash128 b) => !a.Equals(b);
    }
}

using System.Collections.Generic;
using System.Text;

namespace Assets.Code.Utils
{
    /// <summary>
    /// Prepares Persian (Arabic-script) text for a text mesh, which neither joins letters nor lays
    /// text out right to left: each letter takes its joined form (isolated, final, initial or
    /// medial) and each line is turned into visual order, keeping runs of Latin letters and digits
    /// in reading order.
    /// </summary>
    public static class PersianHelper
    {
        /// <summary>
        /// Letter -> its isolated presentation form and how many forms it has: 1 (joins to neither
        /// side), 2 (joins only to the letter before it: isolated, final) or 4 (isolated, final,
        /// initial, medial, in this order after the isolated form).
        /// </summary>
        private static readonly Dictionary<char, KeyValuePair<char, int>> letters = new Dictionary<char, KeyValuePair<char, int>>
        {
            { '\u0621', Form('\uFE80', 1) }, // hamza
            { '\u0622', Form('\uFE81', 2) }, // alef with madda
            { '\u0623', Form('\uFE83', 2) }, // alef with hamza above
            { '\u0624', Form('\uFE85', 2) }, // waw with hamza
            { '\u0625', Form('\uFE87', 2) }, // alef with hamza below
            { '\u0626', Form('\uFE89', 4) }, // yeh with hamza
            { '\u0627', Form('\uFE8D', 2) }, // alef
            { '\u0628', Form('\uFE8F', 4) }, // beh
            { '\u0629', Form('\uFE93', 2) }, // teh marbuta
            { '\u062A', Form('\uFE95', 4) }, // teh
            { '\u062B', Form('\uFE99', 4) }, // theh
            { '\u062C', Form('\uFE9D', 4) }, // jeem
            { '\u062D', Form('\uFEA1', 4) }, // hah
            { '\u062E', Form('\uFEA5', 4) }, // khah
            { '\u062F', Form('\uFEA9', 2) }, // dal
            { '\u0630', Form('\uFEAB', 2) }, // thal
            { '\u0631', Form('\uFEAD', 2) }, // reh
            { '\u0632', Form('\uFEAF', 2) }, // zain
            { '\u0633', Form('\uFEB1', 4) }, // seen
            { '\u0634', Form('\uFEB5', 4) }, // sheen
            { '\u0635', Form('\uFEB9', 4) }, // sad
            { '\u0636', Form('\uFEBD', 4) }, // dad
            { '\u0637', Form('\uFEC1', 4) }, // tah
            { '\u0638', Form('\uFEC5', 4) }, // zah
            { '\u0639', Form('\uFEC9', 4) }, // ain
            { '\u063A', Form('\uFECD', 4) }, // ghain
            { '\u0641', Form('\uFED1', 4) }, // feh
            { '\u0642', Form('\uFED5', 4) }, // qaf
            { '\u0643', Form('\uFED9', 4) }, // kaf
            { '\u0644', Form('\uFEDD', 4) }, // lam
            { '\u0645', Form('\uFEE1', 4) }, // meem
            { '\u0646', Form('\uFEE5', 4) }, // noon
            { '\u0647', Form('\uFEE9', 4) }, // heh
            { '\u0648', Form('\uFEED', 2) }, // waw
            { '\u064A', Form('\uFEF1', 4) }, // yeh
            { '\u067E', Form('\uFB56', 4) }, // peh
            { '\u0686', Form('\uFB7A', 4) }, // tcheh
            { '\u0698', Form('\uFB8A', 2) }, // jeh
            { '\u06A9', Form('\uFB8E', 4) }, // keheh
            { '\u06AF', Form('\uFB92', 4) }, // gaf
            { '\u06CC', Form('\uFBFC', 4) }, // farsi yeh
        };

        private static KeyValuePair<char, int> Form(char isolated, int forms)
        {
            return new KeyValuePair<char, int>(isolated, forms);
        }

        /// <summary>
        /// When the language is Persian and the text has Persian letters, the text is fixed and
        /// counts as Persian; otherwise it is left as it is.
        /// </summary>
        public static void FixTextAndRecognisePersian(string text, bool isPersianLanguage, out string result, out bool isPersian)
        {
            isPersian = isPersianLanguage && ContainsPersian(text);
            result = isPersian ? FixText(text, true) : text;
        }

        /// <summary>
        /// Joins the letters; with rightToLeft each line is also put in visual order.
        /// </summary>
        public static string FixText(string text, bool rightToLeft)
        {
            string[] lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i] = Join(lines[i]);
                if (rightToLeft)
                {
                    lines[i] = ToVisualOrder(lines[i]);
                }
            }
            return string.Join("\n", lines);
        }

        private static bool ContainsPersian(string text)
        {
            foreach (char c in text)
            {
                if (letters.ContainsKey(c))
                {
                    return true;
                }
            }
            return false;
        }

        private static string Join(string line)
        {
            StringBuilder builder = new StringBuilder(line.Length);
            for (int i = 0; i < line.Length; i++)
            {
                KeyValuePair<char, int> letter;
                if (!letters.TryGetValue(line[i], out letter))
                {
                    builder.Append(line[i]);
                    continue;
                }

                KeyValuePair<char, int> neighbour;
                bool joinsBefore = letter.Value > 1 && i > 0 && letters.TryGetValue(line[i - 1], out neighbour) && neighbour.Value == 4;
                bool joinsAfter = letter.Value == 4 && i + 1 < line.Length && letters.TryGetValue(line[i + 1], out neighbour) && neighbour.Value > 1;

                int form = joinsBefore ? (joinsAfter ? 3 : 1) : (joinsAfter ? 2 : 0);
                builder.Append((char)(letter.Key + form));
            }
            return builder.ToString();
        }

        private static string ToVisualOrder(string line)
        {
            char[] chars = line.ToCharArray();
            System.Array.Reverse(chars);

            // Runs of Latin letters and digits read left to right, so they are turned back.
            int start = 0;
            while (start < chars.Length)
            {
                if (!IsLeftToRight(chars[start]))
                {
                    start++;
                    continue;
                }
                int end = start;
                while (end + 1 < chars.Length && IsLeftToRight(chars[end + 1]))
                {
                    end++;
                }
                System.Array.Reverse(chars, start, end - start + 1);
                start = end + 1;
            }
            return new string(chars);
        }

        private static bool IsLeftToRight(char c)
        {
            return c < '\u0590' && char.IsLetterOrDigit(c);
        }
    }
}

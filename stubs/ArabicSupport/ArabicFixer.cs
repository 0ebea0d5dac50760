// Stand-in for ArabicSupport's ArabicFixer: joins Arabic letters (presentation forms B) and reverses each line for display.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // base letter, isolated, final, initial, medial (0: the letter has no such form)
        static readonly int[,] Table =
        {
            { 0x0621, 0xFE80, 0, 0, 0 },
            { 0x0622, 0xFE81, 0xFE82, 0, 0 },
            { 0x0623, 0xFE83, 0xFE84, 0, 0 },
            { 0x0624, 0xFE85, 0xFE86, 0, 0 },
            { 0x0625, 0xFE87, 0xFE88, 0, 0 },
            { 0x0626, 0xFE89, 0xFE8A, 0xFE8B, 0xFE8C },
            { 0x0627, 0xFE8D, 0xFE8E, 0, 0 },
            { 0x0628, 0xFE8F, 0xFE90, 0xFE91, 0xFE92 },
            { 0x0629, 0xFE93, 0xFE94, 0, 0 },
            { 0x062A, 0xFE95, 0xFE96, 0xFE97, 0xFE98 },
            { 0x062B, 0xFE99, 0xFE9A, 0xFE9B, 0xFE9C },
            { 0x062C, 0xFE9D, 0xFE9E, 0xFE9F, 0xFEA0 },
            { 0x062D, 0xFEA1, 0xFEA2, 0xFEA3, 0xFEA4 },
            { 0x062E, 0xFEA5, 0xFEA6, 0xFEA7, 0xFEA8 },
            { 0x062F, 0xFEA9, 0xFEAA, 0, 0 },
            { 0x0630, 0xFEAB, 0xFEAC, 0, 0 },
            { 0x0631, 0xFEAD, 0xFEAE, 0, 0 },
            { 0x0632, 0xFEAF, 0xFEB0, 0, 0 },
            { 0x0633, 0xFEB1, 0xFEB2, 0xFEB3, 0xFEB4 },
            { 0x0634, 0xFEB5, 0xFEB6, 0xFEB7, 0xFEB8 },
            { 0x0635, 0xFEB9, 0xFEBA, 0xFEBB, 0xFEBC },
            { 0x0636, 0xFEBD, 0xFEBE, 0xFEBF, 0xFEC0 },
            { 0x0637, 0xFEC1, 0xFEC2, 0xFEC3, 0xFEC4 },
            { 0x0638, 0xFEC5, 0xFEC6, 0xFEC7, 0xFEC8 },
            { 0x0639, 0xFEC9, 0xFECA, 0xFECB, 0xFECC },
            { 0x063A, 0xFECD, 0xFECE, 0xFECF, 0xFED0 },
            { 0x0640, 0x0640, 0x0640, 0x0640, 0x0640 },
            { 0x0641, 0xFED1, 0xFED2, 0xFED3, 0xFED4 },
            { 0x0642, 0xFED5, 0xFED6, 0xFED7, 0xFED8 },
            { 0x0643, 0xFED9, 0xFEDA, 0xFEDB, 0xFEDC },
            { 0x0644, 0xFEDD, 0xFEDE, 0xFEDF, 0xFEE0 },
            { 0x0645, 0xFEE1, 0xFEE2, 0xFEE3, 0xFEE4 },
            { 0x0646, 0xFEE5, 0xFEE6, 0xFEE7, 0xFEE8 },
            { 0x0647, 0xFEE9, 0xFEEA, 0xFEEB, 0xFEEC },
            { 0x0648, 0xFEED, 0xFEEE, 0, 0 },
            { 0x0649, 0xFEEF, 0xFEF0, 0, 0 },
            { 0x064A, 0xFEF1, 0xFEF2, 0xFEF3, 0xFEF4 },
        };
        // alef after lam: alef-madda, alef-hamza-above, alef-hamza-below, alef -> lam-alef isolated (final = +1)
        static readonly int[,] LamAlef = { { 0x0622, 0xFEF5 }, { 0x0623, 0xFEF7 }, { 0x0625, 0xFEF9 }, { 0x0627, 0xFEFB } };
        static readonly Dictionary<char, int> Row = new Dictionary<char, int>();

        static ArabicFixer()
        {
            for (int i = 0; i < Table.GetLength(0); i++) Row[(char)Table[i, 0]] = i;
        }

        public static string Fix(string str)
        {
            if (string.IsNullOrEmpty(str)) return str;
            string[] lines = str.Split('\n');
            for (int i = 0; i < lines.Length; i++) lines[i] = FixLine(lines[i]);
            return string.Join("\n", lines);
        }

        static bool IsArabic(char c) { return c >= 0x0600 && c <= 0x06FF; }
        static bool IsMark(char c) { return c >= 0x064B && c <= 0x065F || c == 0x0670; }
        static bool IsLtr(char c) { return c < 0x0600 && char.IsLetterOrDigit(c); }
        static int Form(char c, int form) { int r; return Row.TryGetValue(c, out r) ? Table[r, form] : 0; }
        static bool JoinsNext(char c) { return Form(c, 3) != 0; }
        static bool JoinsPrevious(char c) { return Form(c, 2) != 0; }

        static string FixLine(string line)
        {
            bool arabic = false;
            foreach (char c in line) arabic |= IsArabic(c);
            if (!arabic) return line;

            List<char> shaped = new List<char>();
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (!Row.ContainsKey(c)) { shaped.Add(c); continue; }
                int p = i - 1, n = i + 1;
                while (p >= 0 && IsMark(line[p])) p--;
                while (n < line.Length && IsMark(line[n])) n++;
                bool prev = p >= 0 && JoinsNext(line[p]);
                if (c == 0x0644 && n < line.Length)
                {
                    int k = 0;
                    while (k < 4 && LamAlef[k, 0] != line[n]) k++;
                    if (k < 4)
                    {
                        shaped.Add((char)(LamAlef[k, 1] + (prev ? 1 : 0)));
                        for (int m = i + 1; m < n; m++) shaped.Add(line[m]);
                        i = n;
                        continue;
                    }
                }
                bool next = JoinsNext(c) && n < line.Length && JoinsPrevious(line[n]);
                int form = prev && JoinsPrevious(c) ? (next ? 4 : 2) : (next ? 3 : 1);
                shaped.Add((char)Form(c, form));
            }

            StringBuilder sb = new StringBuilder(shaped.Count);
            for (int j = shaped.Count - 1; j >= 0; j--)
            {
                if (!IsLtr(shaped[j])) { sb.Append(shaped[j]); continue; }
                int start = j;
                while (start > 0 && shaped[start - 1] < 0x0600 && (IsLtr(shaped[start - 1]) || HasLtrBefore(shaped, start - 1))) start--;
                for (int m = start; m <= j; m++) sb.Append(shaped[m]);
                j = start;
            }
            return sb.ToString();
        }

        // a neutral sign (space, colon...) stays inside a Latin run only when Latin letters or digits are on both sides
        static bool HasLtrBefore(List<char> s, int i)
        {
            for (int k = i - 1; k >= 0 && s[k] < 0x0600; k--) if (IsLtr(s[k])) return true;
            return false;
        }
    }
}

/*
 * Compares two version strings and returns the greater one as given, or an empty string when
 * either is empty, they match after trimming and lowercasing, or no run decides. A nested
 * tokenizer lowercases and trims each string and splits it into runs of digits, lowercase ASCII
 * letters or other characters, keeping each run's type in a parallel array. CompareVersion walks
 * both run lists in step up to the shorter length and compares numbers numerically and letters by
 * character or by looked-up marker strings. If all shared runs tie, the extra runs of the longer
 * version decide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Helper
{
    public class VersionCompare
    {
        /// <summary>
        /// 比较版本大小
        /// </summary>
        public static string CompareVersion(string ver1, string ver2)
        {
            VersionAnalyzer vl = default(VersionAnalyzer);
            VersionAnalyzer vl_2 = default(VersionAnalyzer);

            if (((string.IsNullOrEmpty(ver1)))) { return string.Empty; }
            if ((string.IsNullOrEmpty(ver2))) { return string.Empty; }
            // Equality is checked after trimming and lowercasing, so " 1.0A " and "1.0a" count as
            // equal and give an empty result.
            if (Operators.CompareString(ver1.Trim().ToLower(), ver2.Trim().ToLower(), false) == 0)
            {
                return string.Empty;
            }

            int s;
            string[] s1 = null, s2 = null;
            VersionAnalyzer.CharType[] t1 = null, t2 = null;
            vl = new VersionAnalyzer();
            vl.SetSourceString((ver1));
            vl_2 = new VersionAnalyzer();
            vl_2.SetSourceString(ver2);
            try
            {
                vl.Analyze(ref s1, ref t1);
                vl_2.Analyze(ref s2, ref t2);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }

            // 求出较短的版本的分段数
            s = Convert.ToInt32(Interaction.IIf((s1.Length > s2.Length), s2.Length, s1.Length));

            //对比版本
            for (int i = 0; i <= s - 1; i++)
            {
                // Runs of different types are skipped rather than ranked, so for "1.a" and "1.2"
                // the third run does not decide.
                if (t1[i] != t2[i])
                {
                    continue;
                }
                switch (t1[i])
                {
                    case VersionAnalyzer.CharType.Letter:
                        // Single letters compare by character code, so "1.0b" beats "1.0a".
                        if (s1[i].Length == 1 && s2[i].Length == 1)
                        {
                            if (s1[i][0] > s2[i][0]) { return ((ver1)); }
                            if (s1[i][0] < s2[i][0]) { return ((ver2)); }
                        }
                        else
                        {
                            // Longer letter runs are ranked by which of four looked-up key strings
                            // they contain; a run containing none keeps rank -1 and loses to any
                            // run containing a key.
                            string[] keys = new string[4];
                            keys[0] = StringLookup.Strings2.e3u2EZYMB(8284);
                            keys[1] = StringLookup.Strings2.e3u2EZYMB(8298);
                            keys[2] = StringLookup.Strings2.e3u2EZYMB(8310);
                            keys[3] = StringLookup.Strings2.e3u2EZYMB(8324);
                            int k1 = -1, k2 = -1;
                            for (int j = 0; j <= keys.Length - 1; j++)
                            {
                                // j rises through the loop and later matches overwrite, so k1 and
                                // k2 end as the highest key index found in each run.
                                if (s1[i].Contains(keys[j])) { k1 = j; }
                                if (s2[i].Contains(keys[j])) { k2 = j; }
                            }
                            if (k1 > k2) { return ((ver1)); }
                            if (k1 < k2) { return ((ver2)); }
                        }
                        break;
                    case VersionAnalyzer.CharType.Number:
                        // int.MaxValue has 10 digits, so runs of up to 9 digits are parsed as int
                        // and longer runs as long; leading zeros make "01" equal "1".
                        if (s1[i].Length < (int.MaxValue).ToString().Length && s2[i].Length < (int.MaxValue).ToString().Length)
                        {
                            if ((int.Parse(s1[i]) > int.Parse(s2[i]))) { return ((ver1)); }
                            if ((int.Parse(s1[i]) < int.Parse(s2[i]))) { return ((ver2)); }
                        }
                        else
                        {
                            if ((long.Parse(s1[i]) > long.Parse(s2[i]))) { return ((ver1)); }
                            if ((long.Parse(s1[i]) < long.Parse(s2[i]))) { return ((ver2)); }
                        }
                        break;
                    default:
                        break;
                }
            }

            // Reached only when every shared run tied or was skipped; the counts must differ for
            // the extra runs to decide.
            if (s > 0 && s1.Length != s2.Length)
            {
                string[] sLong;
                VersionAnalyzer.CharType[] tLong;
                string verLong, verShort;
                // t1 and s1 always have equal lengths because Analyze adds to both lists together,
                // so comparing type lengths picks the longer version.
                if (t1.Length > t2.Length)
                {
                    tLong = t1;
                    sLong = s1;
                    verLong = ver1;
                    verShort = ver2;
                }
                else
                {
                    tLong = t2;
                    sLong = s2;
                    verLong = ver2;
                    verShort = ver1;
                }

                // Only the extra runs are scanned, and the first letter run containing one of four
                // looked-up markers decides: the first two make the shorter version win, the last
                // two the longer.
                for (int i = s; i <= tLong.Length - 1; i++)
                {
                    if (tLong[i] == VersionAnalyzer.CharType.Letter)
                    {
                        if (sLong[i].Contains(StringLookup.Strings2.e3u2EZYMB(8338))) { return (verShort); }
                        if (sLong[i].Contains(StringLookup.Strings2.e3u2EZYMB(8352))) { return (verShort); }
                        if (sLong[i].Contains(StringLookup.Strings2.e3u2EZYMB(8364))) { return (verLong); }
                        if (sLong[i].Contains(StringLookup.Strings2.e3u2EZYMB(8378))) { return (verLong); }
                    }
                }
                // With no deciding marker the longer version wins, so "1.0" against "1.0.1"
                // returns "1.0.1".
                return (verLong);
            }

            // Same run count with all runs tied, for example "1.01" against "1.1", gives an empty
            // result.
            return string.Empty;
        }

        /// <summary>
        /// Holds the lowercased characters and a read cursor; SetSourceString must run before
        /// Analyze, and Analyze does not rewind the cursor, so each instance tokenizes once.
        /// </summary>
        private class VersionAnalyzer
        {
            public VersionAnalyzer()
            {
                this.length = 0;
                this.index = 0;
            }

            internal void SetSourceString(string source)
            {
                // On empty input source stays unset and length stays 0, so Read returns false at
                // once and Analyze yields empty arrays.
                if (string.IsNullOrEmpty((source))) { return; }
                this.source = (source).Trim().ToLower().ToCharArray();
                this.length = this.source.Length;
                this.index = 0;
            }

            /// <summary>
            /// Builds runs one character at a time; "1.10b" becomes "1", ".", "10", "b" with types
            /// Number, Signal, Number, Letter.
            /// </summary>
            internal void Analyze(ref string[] sArray, ref VersionAnalyzer.CharType[] tArray)
            {
                string text = default(string);
                List<string> list_s = default(List<string>);
                CharType type = default(CharType);
                CharType t1 = default(CharType);
                List<CharType> t2 = default(List<CharType>);
                string str2 = default(string);

                text = string.Empty;
                t1 = CharType.Init;
                list_s = new List<string>();
                t2 = new List<CharType>();
                while (true)
                {
                    if (!this.Read(ref text, ref type))
                    {
                        break;
                    }
                    // Read has already appended the new character, so on a type change that last
                    // character is split off to start the next run.
                    if ((t1 != CharType.Init) && type != t1)
                    {
                        str2 = text.Substring(checked(text.Length - 1), 1);
                        text = text.Substring(0, checked(text.Length - 1));
                        list_s.Add(text);
                        t2.Add(t1);
                        text = str2;
                    }
                    t1 = type;
                }

                // The loop ends without storing the run in progress, so the final run is added
                // here.
                if (Operators.CompareString(text, string.Empty, false) != 0)
                {
                    list_s.Add(text);
                    t2.Add(t1);
                }
                sArray = list_s.ToArray();
                tArray = t2.ToArray();
            }

            /// <summary>
            /// Appends the next character to str and reports its type; returns false with type
            /// Unknow at the end of input.
            /// </summary>
            private bool Read(ref string str, ref VersionAnalyzer.CharType type)
            {
                bool result = default(bool);
                type = VersionCompare.VersionAnalyzer.CharType.Unknow;
                if (this.index >= this.length)
                {
                    result = false;
                    return result;
                }

                int num = this.source[this.index];
                // Codes 48 to 57 are ASCII digits and 97 to 122 are lowercase ASCII letters; since
                // the source is lowercased, everything else, including non-ASCII letters, counts
                // as Signal.
                if ((num > 47) && (num < 58))
                {
                    type = VersionCompare.VersionAnalyzer.CharType.Number;
                }
                else if ((num > 96) && (num < 123))
                {
                    type = VersionCompare.VersionAnalyzer.CharType.Letter;
                }
                else
                {
                    type = VersionCompare.VersionAnalyzer.CharType.Signal;
                }
                str = str + Conversions.ToString(this.source[this.index]);

                checked
                {
                    this.index++;
                }
                result = true;
                return result;
            }

            private char[] source;
            private int index;
            private int length;

            /// <summary>
            /// Init marks that no run has started yet; Unknow is what Read reports once input is
            /// exhausted.
            /// </summary>
            internal enum CharType
            {
                Init,
                Number,
                Letter,
                Signal,
                Unknow
            }
        }
    }
}

/*
 * Picks the higher of two version strings by splitting each into runs of digits, lowercase letters
 * and other characters, then comparing the runs position by position. CompareVersion gives each
 * string its own VersionPart through SetVersion and then calls Analysis, which pulls characters
 * one at a time through Prefix and groups them into parallel arrays of run text and run type.
 * Digit runs compare as numbers, single letters by character code, and longer letter runs by which
 * of four keywords they contain; runs whose types differ, or runs of type Other, decide nothing.
 * If the shorter string runs out with no decision, the extra letter runs of the longer string
 * settle the result. The caller gets back the winning string exactly as passed in, or an empty
 * string when neither side wins.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.CoreFoundation
{
    public class VersionCompare
    {
        // 描    述: 比较两个版本号, 并返回比较后最大的版本
        // 参    数: ver1, ver2 版本比较字串
        // 返    回: 版本比较结果
        // 
        static public string CompareVersion(string ver1, string ver2)
        {
            // 快速判断
            if (string.IsNullOrEmpty(ver1))
            {
                return String.Empty;
            }
            else if (string.IsNullOrEmpty(ver2))
            {
                return String.Empty;
            }
            // Strings that match after trimming and lowercasing count as equal, so "1.0A " and
            // "1.0a" give an empty result.
            if (Operators.CompareString(ver1.Trim().ToLower(), ver2.Trim().ToLower(), false) == 0)
            {
                return String.Empty;
            }

            // 分解版本号
            VersionPart oVersion1 = new VersionPart();
            // Each VersionPart keeps its own read cursor, so SetVersion must run before Analysis
            // on the same instance.
            oVersion1.SetVersion(ver1);
            VersionPart oVersion2 = new VersionPart();
            oVersion2.SetVersion(ver2);
            string[] v1 = null;
            string[] v2 = null;
            VersionPart.EmType[] t1 = null;
            VersionPart.EmType[] t2 = null;
            try
            {
                oVersion1.Analysis(out v1, out t1);
                oVersion2.Analysis(out v2, out t2);
            }
            catch (Exception error)
            {
                ProjectData.SetProjectError(error);
                ProjectData.ClearProjectError();
            }

            // 比较
            int maxLen = Convert.ToInt32(Interaction.IIf(v1.Length > v2.Length, v2.Length, v1.Length));
            int i = 0, j;

            // A keyword's rank is its index here, so "gamma" outranks "beta", which outranks
            // "alpha", which outranks "release".
            string[] strSpecial = {"release", "alpha", "beta", "gamma"};
            for (i = 0, j = maxLen - 1; i <= j; i++)
            {
                // When the two runs at a position have different types, nothing is compared there
                // and the loop moves on; Other runs have no case below, so "-" and "." are treated
                // as equal.
                if (t1[i] == t2[i])
                {
                    switch (t1[i])
                    {
                        case VersionPart.EmType.Digit:
                            {
                                // int.MaxValue has 10 digits, so a run of 10 or more digits such
                                // as "2147483648" is parsed as long to avoid overflowing int.
                                if (v1[i].Length >= int.MaxValue.ToString().Length || v2[i].Length >= int.MaxValue.ToString().Length)
                                {
                                    if (long.Parse(v1[i]) > long.Parse(v2[i]))
                                    {
                                        return ver1;
                                    }
                                    else if (long.Parse(v1[i]) < long.Parse(v2[i]))
                                    {
                                        return ver2;
                                    }
                                }
                                else if (int.Parse(v1[i]) > int.Parse(v2[i]))
                                {
                                    return ver1;
                                }
                                else if (int.Parse(v1[i]) < int.Parse(v2[i]))
                                {
                                    return ver2;
                                }
                                break;
                            }
                        case VersionPart.EmType.Letter:
                            {
                                // Two one-letter runs compare by character code, so "b" beats "a".
                                if (v1[i].Length == 1 && v2[i].Length == 1)
                                {
                                    if (v1[i].ToCharArray()[0] > v2[i].ToCharArray()[0])
                                    {
                                        return ver1;
                                    }
                                    else if (v1[i].ToCharArray()[0] < v2[i].ToCharArray()[0])
                                    {
                                        return ver2;
                                    }
                                    break;
                                }

                                // Each index stays -1 if no keyword is found; when a run holds
                                // several keywords, the last match in strSpecial wins, and a run
                                // holding a keyword beats one holding none.
                                int i1 = -1;
                                int i2 = -1;
                                for (int k = 0, loopTo = strSpecial.Length - 1; k <= loopTo; k++)
                                {
                                    if (v1[i].Contains(strSpecial[k]))
                                    {
                                        i1 = k;
                                    }
                                    if (v2[i].Contains(strSpecial[k]))
                                    {
                                        i2 = k;
                                    }
                                }
                                if (i1 > i2)
                                {
                                    return ver1;
                                }
                                else if (i1 < i2)
                                {
                                    return ver2;
                                }
                                break;
                            }
                    }
                }

                // 版本末尾判断
                if (i == maxLen - 1 && v1.Length != v2.Length)
                {
                    string[] vTail;
                    VersionPart.EmType[] tTail;
                    string verTail;
                    string verOther;
                    // The run arrays of the longer version become the tail to scan; t1 and t2 have
                    // the same lengths as v1 and v2.
                    if (t1.Length > t2.Length)
                    {
                        tTail = t1;
                        vTail = v1;
                        verTail = ver1;
                        verOther = ver2;
                    }
                    else
                    {
                        tTail = t2;
                        vTail = v2;
                        verTail = ver2;
                        verOther = ver1;
                    }
                    // Only the runs beyond the shared part are scanned, and only Letter runs are
                    // checked for the markers below; the first marker found decides which version
                    // is returned.
                    for (int n = maxLen, loopTo = tTail.Length - 1; n <= loopTo; n++)
                    {
                        if (tTail[n] != VersionPart.EmType.Letter)
                        {
                            continue;
                        }
                        if (vTail[n].Contains("unreadable_1"))
                        {
                            return verOther;
                        }
                        if (vTail[n].Contains("unreadable_2"))
                        {
                            return verOther;
                        }
                        if (vTail[n].Contains("unreadable_3"))
                        {
                            return verTail;
                        }
                        if (vTail[n].Contains("unreadable_4"))
                        {
                            return verTail;
                        }
                    }
                    // With no marker in the extra runs, the longer version wins; for "1.2" against
                    // "1.2.1" the extra runs are "." and "1", so ver2 is returned.
                    return verTail;
                }
            }
            // Reached when every shared run is equal and both versions have the same number of
            // runs.
            return String.Empty;
        }

        #region 版本内部处理类

        /// <summary>
        /// Holds one lowercased version string and a cursor over it; its state is single-use,
        /// because Analysis advances the cursor and nothing but SetVersion resets it.
        /// </summary>
        private class VersionPart
        {
            // 版本解析
            public void Analysis(out string[] arrVersion, out EmType[] arrType)
            {
                // Builds runs by appending one character per Prefix call; when the type changes,
                // the character just appended belongs to the next run. For "1.10b" the runs are
                // "1", ".", "10", "b" with types Digit, Other, Digit, Letter.
                string tmpStr = string.Empty;
                EmType tmpType = EmType.None, oldType = EmType.None;
                System.Collections.Generic.List<string> lstData = new System.Collections.Generic.List<string>();
                System.Collections.Generic.List<EmType> lstType = new System.Collections.Generic.List<EmType>();

                string strVer2;

                while (Prefix(ref tmpStr, ref tmpType))
                {
                    // The first character only sets the current type, and same-type characters
                    // keep extending the current run.
                    if (oldType == EmType.None || tmpType == oldType)
                    {
                        oldType = tmpType;
                        continue;
                    }
                    // Splits the last character off, stores the finished run with its type, and
                    // starts the new run from that character.
                    strVer2 = tmpStr.Substring(tmpStr.Length - 1, 1);
                    tmpStr = tmpStr.Substring(0, tmpStr.Length - 1);
                    lstData.Add(tmpStr);
                    lstType.Add(oldType);
                    oldType = tmpType;
                    tmpStr = strVer2;
                }

                // The last run is never closed inside the loop, so it is stored here after the
                // input is exhausted.
                if (Operators.CompareString(tmpStr, string.Empty, false) != 0)
                {
                    lstData.Add(tmpStr);
                    lstType.Add(oldType);
                }

                arrVersion = lstData.ToArray();
                arrType = lstType.ToArray();
            }

            private bool Prefix(ref string tmpStr, ref EmType tmpType)
            {
                // Reads the character at the cursor, classifies it, appends it to tmpStr and
                // advances the cursor; it returns false, with type End, once the buffer is used
                // up.
                tmpType = EmType.End;
                if (i >= len)
                {
                    return false;
                }
                char c = strBufVer[i];
                // Char codes 48 to 57 are '0' to '9' and 97 to 122 are 'a' to 'z'; SetVersion
                // lowercases the input first, so ASCII capitals count as letters.
                if (c > 47 && c < 58)
                {
                    tmpType = EmType.Digit; // 数字
                }
                else if (c > 96 && c < 123)
                {
                    tmpType = EmType.Letter; // 小写字母
                }
                else
                {
                    tmpType = EmType.Other; // 其他字符
                }
                tmpStr = tmpStr + Convert.ToString(strBufVer[i]);

                i = i + 1;
                return true;
            }

            public void SetVersion(string strData)
            {
                if (string.IsNullOrEmpty(strData))
                {
                    return;
                }
                // An empty or null input returns early, leaving the buffer and cursor unchanged.
                strBufVer = strData.Trim().ToLower().ToCharArray();
                i = 0;
                len = strBufVer.Length;
            }

            #region 值类型

            /// <summary>
            /// None marks that no run has started yet, and End is the type Prefix reports when
            /// input runs out.
            /// </summary>
            public enum EmType
            {
                None = 0, // 开始
                Digit = 1, // 数字
                Letter = 2, // 小写字母
                Other = 3, // 其他字符
                End = 4
            }

            #endregion

            #region "私有字段"

            private char[] strBufVer;

            /// <summary>
            /// Position of the next character Prefix will read; len is the buffer length.
            /// </summary>
            private int i;

            private int len;
            #endregion
        }

        #endregion
    }
}

using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.CoreFoundation
{

    public class VersionFormation
    {
        /// <summary>
        /// The weights are 10^4, 10^8 and 10^12; a part of 10000 or more spills into the field
        /// above it.
        /// </summary>
        const long VER_FORMAT_MAXNUM = 10000L;
        const long VER_FORMAT_MAXLEG = VER_FORMAT_MAXNUM * VER_FORMAT_MAXNUM;
        const long VER_FORMAT_MAXVER = VER_FORMAT_MAXLEG * VER_FORMAT_MAXNUM;

        /// <summary>
        /// 格式化版本号为长整型值
        /// —---主+次+创+标
        /// </summary>
        /// <param name="strVersion"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        static public long FormatVersion(string strVersion)
        {
            long nVersion = 0;
            string[] arrVers;
            int nVerSize;
            try
            {
                arrVers = strVersion.Replace(",", ".").Split(".".ToCharArray(),
                    StringSplitOptions.RemoveEmptyEntries);
                if (arrVers != null)
                {
                    nVerSize = arrVers.Length; // 版本字节数
                    if (nVerSize >= 1) // 主版本
                    {
                        // Only the digits of each part are used. A part with no digits counts
                        // as zero.
                        nVersion = checked((long) Math.Round(
                            nVersion + Conversions.ToDouble(Prefix(arrVers[0])) * VER_FORMAT_MAXVER));
                    }
                    if (nVerSize >= 2) // 次版本
                    {
                        nVersion = checked((long) Math.Round(
                            nVersion + Conversions.ToDouble(Prefix(arrVers[1])) * VER_FORMAT_MAXLEG));
                    }
                    if (nVerSize >= 3) // 创建版本
                    {
                        nVersion = checked((long) Math.Round(
                            nVersion + Conversions.ToDouble(Prefix(arrVers[2])) * VER_FORMAT_MAXNUM));
                    }
                    if (nVerSize >= 4) // 编译版本
                    {
                        nVersion = checked((long) Math.Round(nVersion + Conversions.ToDouble(Prefix(arrVers[3]))));
                    }
                }
            }
            catch (Exception error)
            {
                ProjectData.SetProjectError(error);
                // Overflow from a huge part, or any other failure above, ends up here; Val reads
                // only the leading number of the whole string.
                nVersion = checked((long) Math.Round(Conversion.Val(strVersion)));
                ProjectData.ClearProjectError();
            }
            // A zero result, from "0" or "abc" for example, becomes 10^12, the same value that "1"
            // gives.
            if (nVersion == default)
            {
                nVersion = VER_FORMAT_MAXVER;
            }
            return nVersion;
        }

        /// <summary>
        /// 提取版本段中的全部数字字符,如 -1 提取 1
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static string Prefix(string str)
        {
            System.Text.StringBuilder resStr;
            char chr;
            int i;
            int len;
            resStr = new System.Text.StringBuilder();
            for (i = 0, len = str.Length; i < len; i++)
            {
                chr = (char) str[i];
                if (char.IsNumber(chr)) // 数字
                {
                    resStr.Append(chr);
                }
            }
            // For example, "rc2" becomes "2" and "1a2" becomes "12".
            return resStr.Length == 0 ? "0" : resStr.ToString();
        }
    }
}

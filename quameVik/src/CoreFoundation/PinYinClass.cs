/*
 * Converts a string to uppercase pinyin by encoding it as GB2312 and walking the bytes. A lead
 * byte below 0x81, or a trail byte below 0x40, is taken as a single-byte character. Every other
 * byte pair is looked up in the static tables. The PinYinOptions flags decide whether the full
 * syllable or only its first letter is kept, whether non-alphanumeric characters are kept, and
 * whether unknown characters become '?'. The small internal helpers wrap casts and string calls
 * for MakePinYin.
 */
#region 引用命名空间

using System;
using System.Runtime.CompilerServices;
using System.Text;

#endregion

namespace quameVik.CoreFoundation
{
    public static partial class PinYinClass
    {
        /// <summary>
        /// Pinyin syllables, indexed by a SectionPosition value minus one.
        /// </summary>
        private static readonly string[] PinYin;

        /// <summary>
        /// Output for lead byte 0xA2, indexed by the trail byte minus 0xA0.
        /// </summary>
        private static readonly string[] ChineseName;

        /// <summary>
        /// Indexed by [lead byte - 0x81, trail byte - 0x40] and holds a one-based PinYin index. A
        /// value of 0 yields -1, which marks the character as unknown.
        /// </summary>
        private static readonly int[,] SectionPosition;

        private static readonly string[] ExtraName;

        /// <summary>
        ///     把汉字转换为拼音(全拼)
        /// </summary>
        /// <param name="strChinese">汉字字符串</param>
        /// <param name="options">输出样式:PinYinOptions</param>
        /// <returns>转换后的拼音(全拼)字符串</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string MakePinYin(string strChinese, PinYinOptions options)
        {
            // Any exception, such as a lead byte of 0x81 or above with no trail byte after it,
            // falls to the catch and ends in string.Empty.
            try
            {
                if (IsNullOrEmptyString(strChinese)) return string.Empty;
                var gb = Encoding.GetEncoding("gb2312");
                var srcBy = gb.GetBytes(strChinese);                    //把输入汉字转换为编码字节,注意:单个汉字对应两个字节
                var intSrcPos = 0;
                var stbWorkString = new StringBuilder();                 //一个 StringBuilder 实例，用于接纳转换所得的字符串
                var strWorkString = "";                                 //用于储存临时字符串
                while (intSrcPos < srcBy.Length)
                {
                    // The trail byte is read only when the lead byte is 0x81 or above, because ||
                    // short-circuits. For example, 'A' (0x41) takes this branch.
                    if (srcBy[intSrcPos] < 0x81 || srcBy[intSrcPos + 1] < 0x40) //处理一个单字节字符(英文加符号)
                    {
                        var current = srcBy[intSrcPos];
                        if ((options & PinYinOptions.KeepExceptAsciiChar) == PinYinOptions.KeepExceptAsciiChar) //如果选择保留ASCII字符(英文符号)
                            stbWorkString.Append((string)ToUpperString(ByteToChar(current).ToString()));                     //则将当前字符加入已转换字符串
                        else if ((current >= 'a' && current <= 'z') || (current >= 'A' && current <= 'Z') || (current >= '0' && current <= '9')) //否则当前字符为字母或数字时
                            stbWorkString.Append((string)ToUpperString(ByteToChar(current).ToString()));                     //则将当前字符加入已转换字符串(这样有效的保存了英文名字名称)

                        // A single-byte character advances by one byte, and a pair advances by two
                        // at the end of the else branch.
                        intSrcPos += 1;
                    }
                    else                                                   //这里是汉字处理代码
                    {
                        switch (srcBy[intSrcPos])
                        {
                            case 0xA2:
                                // For example, trail byte 0xA1 gives ChineseName[1]. Trail bytes
                                // of 0xA0 or less fall through to the unknown-character rule.
                                if (srcBy[intSrcPos + 1] > 0xA0)         //当这一个字符是有效字符时
                                    strWorkString = ChineseName[srcBy[intSrcPos + 1] - 0xA0]; //那么用它的第二个字节在 ChineseName[] 中寻找
                                else if ((options & PinYinOptions.UnknowChineseToQuestion) == PinYinOptions.UnknowChineseToQuestion) //否则当选择无法转换的汉字用'?'代替时
                                    strWorkString = "?";                                                                          //则用'?'代替
                                else
                                    strWorkString = "";                                                                          //则不加任何字符
                                break;
                            case 0xA3:                                  //全角字符转换为半角字符
                                // The full-width 'Ａ' is A3 C1, and 0xC1 - 0x80 = 0x41 gives the
                                // half-width 'A'.
                                strWorkString = IntToChar(srcBy[intSrcPos + 1] - 0x80).ToString();
                                // With KeepExceptAsciiChar set, the converted character is kept
                                // only when it is a letter or digit. Otherwise it is kept as is.
                                if ((options & PinYinOptions.KeepExceptAsciiChar) == PinYinOptions.KeepExceptAsciiChar)
                                {
                                    var first = ((char[])ToCharArray(strWorkString))[0];
                                    if (!((first >= 'a' && first <= 'z') || (first >= 'A' && first <= 'Z') || (first >= '0' && first <= '9')))
                                        strWorkString = "";
                                }
                                break;
                            case 0xA6:
                                strWorkString = "?";
                                break;
                            default:                                    //对于正常汉字的处理,关键算法
                                // For bytes B0 A1, the lookup reads row 0x2F and column 0x61.
                                // Subtracting 1 turns the stored one-based value into an array
                                // index.
                                var i = bov(SectionPosition, srcBy[intSrcPos] - 0x81, srcBy[intSrcPos + 1] - 0x40) - 1;
                                if (i >= 0)
                                {
                                    if ((options & PinYinOptions.FirstCharacterOnly) != PinYinOptions.FirstCharacterOnly)
                                        strWorkString = (string)ToUpperString(PinYin[i]);
                                    else
                                        strWorkString = (string)SubString(PinYin[i].ToUpper(), 0, 1);
                                }
                                else if ((options & PinYinOptions.UnknowChineseToQuestion) == PinYinOptions.UnknowChineseToQuestion)
                                    strWorkString = "?";
                                else
                                    strWorkString = "";
                                break;
                        }

                        // Every switch branch assigns strWorkString, so no value carries over from
                        // the previous character.
                        stbWorkString.Append(strWorkString);
                        intSrcPos += 2;
                    }
                }

                return stbWorkString.ToString();                 //返回已转换完毕的字符串
            }
            catch
            {
            }
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int bov(object table, int row, int column)
        {
            // Indexes outside the table throw, and MakePinYin's catch turns that into an empty
            // result.
            return (int)((Array)table).GetValue(row, column);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNullOrEmptyString(object value)
        {
            // The cast throws when value is not a string or null.
            return string.IsNullOrEmpty((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char IntToChar(int value)
        {
            return Convert.ToChar(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToCharArray(object value)
        {
            return ((string)value).ToCharArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubString(object value, int startIndex, int length)
        {
            return ((string)value).Substring(startIndex, length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToUpperString(object value)
        {
            return ((string)value).ToUpper();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char ByteToChar(byte value)
        {
            // This maps the byte to the char with the same code value, so it is correct only for
            // bytes below 0x80 when read as ASCII.
            return Convert.ToChar(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeArray(object array, RuntimeFieldHandle fieldHandle)
        {
            // Fills the array with the static data bound to fieldHandle.
            RuntimeHelpers.InitializeArray((Array)array, fieldHandle);
        }
    }
}

/*
 * Lenient string-to-number conversions that return the caller's default instead of throwing. Each
 * method first screens the trimmed text with a length limit and a pattern, then tries the type's
 * TryParse. The pattern allows an optional leading minus or digit, more digits, and an optional
 * dot followed by word characters. The integer methods fall back to a floating-point parse, so
 * decimals are rounded.
 */
using System;
using System.Text.RegularExpressions;

namespace Welmero.CoreFoundation
{
  /// <summary>
  /// 类型转换器
  /// </summary>
  public static class TypeConverterHelper
  {
    /// <summary>
    /// 将指定的字符串转换成32位整数
    /// 如果转换失败，返回0
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static int Str2Int(string str, int defValue)
    {
      //空/长度过长/不能被解析为小数、整数
      if (string.IsNullOrEmpty(str) || (str.Trim()).Length >= (Convert.ToString(int.MinValue)).Length ||
        !Regex.IsMatch(str.Trim(), @"^([-]|[0-9])[0-9]*(\.\w*)?$"))
      {
        // int.MinValue prints as 11 characters, so trimmed text of 11 or more characters is
        // rejected, while "2147483647" (10 characters) still passes.
        return defValue;
      }
      else
      {
        int result = 0;
        if (int.TryParse(str, out result))
        {
          return result;
        }
        else
        {
          // Decimals land here: "12.7" fails int.TryParse, Str2Float gives 12.7 and
          // Convert.ToInt32 rounds it to 13. Halves round to even, so "12.5" gives 12.
          result = Convert.ToInt32(Str2Float(str, defValue));
          return result;
        }
      }
    }

    public static int Str2Int(string str)
    {
      return Str2Int(str, 0);
    }

    public static long Str2Long(string str, long defValue)
    {
      if (string.IsNullOrEmpty(str) || (str.Trim()).Length >= (Convert.ToString(long.MinValue)).Length ||
        !Regex.IsMatch(str.Trim(), @"^([-]|[0-9])[0-9]*(\.\w*)?$"))
      {
        // long.MinValue prints as 20 characters, so text of 20 or more characters is rejected.
        return defValue;
      }
      else
      {
        long result = 0;
        if (long.TryParse(str, out result))
        {
          return result;
        }
        else
        {
          double dblResult = 0;
          if (double.TryParse(str, out dblResult))
          {
            // Rounded to the nearest value with halves to even: "2.5" gives 2 and "3.5" gives 4.
            return Convert.ToInt64(dblResult);
          }
          return defValue;
        }
      }
    }

    public static long Str2Long(string str)
    {
      return Str2Long(str, 0);
    }

    /// <summary>
    /// 将指定的字符串转换成32位小数
    /// 如果转换失败，返回0
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static float Str2Float(string str, float defValue)
    {
      // Text longer than 10 characters returns defValue. The regex allows "\w" after the dot, so
      // "1.ab" passes it, fails TryParse, and then returns defValue.
      if (string.IsNullOrEmpty(str) || (str.Trim()).Length > 10 || !(Regex.IsMatch(str.Trim(), @"^([-]|[0-9])[0-9]*(\.\w*)?$")))
      {
        return defValue;
      }
      else
      {
        float result = 0f;
        if (float.TryParse(str, out result))
        {
          return result;
        }
        else
        {
          return defValue;
        }
      }
    }
  }
}

/*
 * VB-style Left, Right, Mid and InStrRev helpers that return an empty string, or 0, for null or
 * empty input instead of throwing.
 */
using System;

namespace Welmero.CoreFoundation
{
	public static class Strings
	{
		/// <summary>
		/// 返回inputString的前len个字符
		/// </summary>
		/// <param name="inputString"></param>
		/// <param name="len"></param>
		/// <returns></returns>
		public static string Left(string inputString, int len)
		{
			if (string.IsNullOrEmpty(inputString))
			{
				return string.Empty;
			}
			// A len past the end returns the whole string: Left("abc", 5) is "abc". A negative len
			// reaches Substring and throws.
			if (inputString.Length < len)
			{
				return inputString;
			}
			return inputString.Substring(0, len);
		}
    /// <summary>
    /// 实现vb的right函数
    /// </summary>
    /// <param name="inputString"></param>
    /// <param name="len"></param>
    /// <returns></returns>
    public static string Right(string inputString, int len)
    {
      if (string.IsNullOrEmpty(inputString))
      {
        return string.Empty;
      }
      if (inputString.Length < len)
      {
        return inputString;
      }
      // Right("hello", 3) starts at 5 - 3 = 2 and gives "llo".
      return inputString.Substring(inputString.Length - len, len);
    }
    /// <summary>
    /// 实现vb的mid,
    /// </summary>
    /// <param name="inputString"></param>
    /// <param name="startIndex"></param>
    /// <param name="len"></param>
    /// <returns></returns>
    public static string Mid(string inputString, int startIndex, int len)
    {
      if (string.IsNullOrEmpty(inputString))
      {
        return string.Empty;
      }
      // startIndex is zero-based: Mid("hello", 1, 3) gives "ell". A startIndex equal to the length
      // gives "" through Substring, and a len of 0 or less means the rest of the string.
      if (inputString.Length < startIndex)
      {
        return string.Empty;
      }
      if (len <= 0)
      {
        return inputString.Substring(startIndex);
      }
      return inputString.Substring(startIndex, len);
    }
    /// <summary>
    /// InStrRev VB语言
    /// </summary>
    /// <param name="checkString"></param>
    /// <param name="matchString"></param>
    /// <param name="startIndex"></param>
    /// <returns></returns>
    public static int InstrRev(string checkString, string matchString, int startIndex)
    {
      if (string.IsNullOrEmpty(checkString) || string.IsNullOrEmpty(matchString))
      {
        return 0;
      }
      int result = 0;
      // A negative startIndex searches the whole string; otherwise LastIndexOf scans backward from
      // startIndex, so InstrRev("a/b/c", "/", -1) is 3.
      if (startIndex <= -1)
      {
        result = checkString.LastIndexOf(matchString);
      }
      else
      {
        result = checkString.LastIndexOf(matchString, startIndex);
      }
      // Not found is reported as 0, the same value as a match at index 0.
      if (result == -1)
      {
        return 0;
      }
      return result;
    }
  }
}

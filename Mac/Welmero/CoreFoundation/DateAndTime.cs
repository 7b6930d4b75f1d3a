/*
 * Date helpers in the style of VB's Timer and DateDiff, built on DateTime.Now and DateTime.Parse.
 */
using System;

namespace Welmero.CoreFoundation
{
	/// <summary>
	/// 日期处理类
	/// </summary>
	public static class DateAndTime
	{
		/// <summary>
		/// 返回自 00:00 开始计算以来经过的秒数
		/// </summary>
		public static double Timer
		{
			get
			{
				DateTime dt;
				DateTime dtn = DateTime.Now;

				dt = new DateTime(dtn.Year,
				DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);

				// Seconds since local midnight, with fractions: 01:00:30.5 gives 3630.5.
				return (double)(DateTime.Now - dt).TotalSeconds;

			}
		}

		/// <summary>
		/// 返回两个日期之间的时间间隔
		/// </summary>
		/// <param name="firstDate">指定的第一个日期</param>
		/// <param name="secondDate">指定的第二个日期</param>
		/// <param name="diffType">比较类型 (m:分钟 s:秒 y:年)</param>
		/// <returns>比较后两个日期的时间间隔</returns>
		public static int DateDiff(string firstDate, string secondDate, string diffType)
		{
			TimeSpan ts;

			DateTime dt = DateTime.Parse(firstDate);
			// The first date minus the second, so a later first date gives a positive result, and
			// Parse throws on unreadable text. Convert.ToInt32 rounds: 547 days over 365 is 1.499
			// and gives 1 year, while 548 days gives 2. An unknown diffType returns 0.
			ts = dt.Subtract(DateTime.Parse(secondDate));
			string typeStr = diffType.ToLower();
			if (typeStr == "m")
			{
				return Convert.ToInt32(ts.TotalMinutes);
			}
			else if (typeStr == "s")
			{
				return Convert.ToInt32(ts.TotalSeconds);
			}
			else if (typeStr == "y")
			{
				return Convert.ToInt32(ts.TotalDays / 365);
			}
			else
			{
				return 0;
			}
		}
	}
}

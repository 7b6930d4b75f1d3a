/*
 * Converts between PC local time and phone time using the PC's UTC offset, maps strings to and
 * from the ContentType, IMType and LabelType enums, and makes uppercase GUID strings. Apart from
 * the constructor, every member is static, and the only shared state is the offset, which the
 * static constructor captures once and both time conversions read. Each string-to-enum method
 * lowercases its input, tests it against a fixed sequence of strings in order, and falls back to a
 * default when nothing matches. The enum-to-string methods go the other way through a switch.
 */
namespace quameVik.Device
{
	public partial class iPhoneHelper
	{
		/// <summary>
		/// The PC's UTC offset as it stood at type initialization, daylight saving included. It is
		/// set only in the static constructor and keeps that value for the life of the process.
		/// </summary>
		private static global::System.TimeSpan mTimeZone;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Diagnostics.DebuggerNonUserCode]
		public iPhoneHelper()
		{
			// Makes the same helper call as the static constructor before the base constructor
			// call; instances carry no state of their own.
			global::Wmbpf70q24UtaICYn9W.WovcgG0mrxmmxYG9TW6.f0b4AnbzNeuph();
			CallBaseConstructor(this);
		}

		// The obfuscator's form of the base (object) constructor call: nothing more to do.
		private static void CallBaseConstructor(object a)
		{
		}

		/// <summary>
		/// Read-only view of the captured offset; on a PC at UTC+2:00 it returns 02:00:00.
		/// </summary>
		public static global::System.TimeSpan TimeZone
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return mTimeZone;
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static iPhoneHelper()
		{
			global::Wmbpf70q24UtaICYn9W.WovcgG0mrxmmxYG9TW6.f0b4AnbzNeuph();
			// GetUtcOffset is asked for the offset at the current local time, so while daylight
			// saving is in force it returns the summer value, e.g. +2:00 rather than a standard
			// +1:00.
			mTimeZone = global::System.TimeZone.CurrentTimeZone.GetUtcOffset(global::Microsoft.VisualBasic.DateAndTime.Now);
		}

		/// <summary>
		/// Moves a PC local time back by the offset. DateTime.Subtract keeps the Kind of dtPc and
		/// throws ArgumentOutOfRangeException if the result falls before DateTime.MinValue.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::System.DateTime ConvertTimeToPhone(global::System.DateTime dtPc)
		{
			// The whole offset, minutes included, is applied. With an
			// offset of +5:30, a PC time of 12:00 becomes 06:30.
			return dtPc.Subtract(mTimeZone);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::System.DateTime ConvertTimeToPc(global::System.DateTime dtPhone)
		{
			// Inverse of ConvertTimeToPhone: with an offset of -8:00, a phone time of 20:00
			// becomes 12:00, and converting to the phone and back returns the original value. Add
			// throws ArgumentOutOfRangeException past DateTime.MaxValue.
			return dtPhone.Add(mTimeZone);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ContentType ContentTypeFromString(string strType)
		{
			// TextPlain is the result both for null or empty input and for any string not in the
			// sequence below.
			ContentType result = ContentType.TextPlain;
			if (string.IsNullOrEmpty(strType))
			{
				return result;
			}

			// The input is lowercased before comparing; each == test is an exact ordinal match,
			// and the first match wins.
			string text = strType.ToLower();
			if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(253830))
			{
				result = ContentType.ApplicationSmil;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(253866))
			{
				result = ContentType.AudioAmr;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(253888))
			{
				result = ContentType.ImageJpeg;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(253912))
			{
				result = ContentType.ImagePng;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(253934))
			{
				// This branch and the next compare against different strings but both yield
				// TextPlain.
				result = ContentType.TextPlain;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(253956))
			{
				result = ContentType.TextPlain;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(253980))
			{
				result = ContentType.Video3gpp;
			}

			return result;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string ContentTypeToString(ContentType type)
		{
			// Stays empty unless one of the cases below assigns a string.
			string result = string.Empty;
			switch (type)
			{
			case ContentType.ApplicationSmil:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254004);
				break;
			case ContentType.AudioAmr:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254040);
				break;
			case ContentType.ImageJpeg:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254062);
				break;
			case ContentType.ImagePng:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254086);
				break;
			case ContentType.TextPlain:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254108);
				break;
			case ContentType.TextHtml:
				break;
			case ContentType.Video3gpp:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254132);
				break;
			}

			return result;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static IMType IMTypeFromString(string strType)
		{
			// AIM is both the first entry tested and the fallback, so an unknown string and the
			// AIM string give the same result.
			IMType result = IMType.AIM;
			// There is no null check here, so a null strType throws NullReferenceException, unlike
			// in ContentTypeFromString.
			string text = strType.ToLower();
			if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254156))
			{
				result = IMType.AIM;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254166))
			{
				result = IMType.GoogleTalk;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254190))
			{
				result = IMType.Yahoo;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254204))
			{
				result = IMType.MSN;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254214))
			{
				result = IMType.ICQ;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254224))
			{
				result = IMType.Jabber;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254240))
			{
				result = IMType.Skype;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254254))
			{
				result = IMType.QQ;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254262))
			{
				result = IMType.Facebook;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254282))
			{
				result = IMType.GaduGadu;
			}

			return result;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static LabelType LabelTypeFromString(string strType)
		{
			// Any string that matches none of the entries below yields Other.
			LabelType result = LabelType.Other;
			// A null strType throws NullReferenceException here; an empty one matches no entry and
			// yields Other.
			string text = strType.ToLower();
			if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254302))
			{
				result = LabelType.Anniversary;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254328))
			{
				result = LabelType.Mobile;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254344))
			{
				result = LabelType.iPhone;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254360))
			{
				result = LabelType.Home;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254372))
			{
				result = LabelType.Work;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254384))
			{
				result = LabelType.Main;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254396))
			{
				result = LabelType.HomePage;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254418))
			{
				result = LabelType.HomeFax;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254438))
			{
				result = LabelType.WorkFax;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254458))
			{
				result = LabelType.Pager;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254472))
			{
				result = LabelType.Parent;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254488))
			{
				result = LabelType.Brother;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254506))
			{
				result = LabelType.Sister;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254522))
			{
				result = LabelType.Father;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254538))
			{
				result = LabelType.Mother;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254554))
			{
				result = LabelType.Child;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254568))
			{
				result = LabelType.Friend;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254584))
			{
				result = LabelType.Spouse;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254600))
			{
				result = LabelType.Partner;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254618))
			{
				result = LabelType.Assistant;
			}
			else if (text == f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254640))
			{
				result = LabelType.Manager;
			}

			return result;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string LabelTypeToString(LabelType t)
		{
			// Each listed value has its own string; every other value falls through to the default
			// case.
			string result = string.Empty;
			switch (t)
			{
			case LabelType.Anniversary:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254658);
				break;
			case LabelType.Mobile:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254684);
				break;
			case LabelType.iPhone:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254700);
				break;
			case LabelType.Home:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254716);
				break;
			case LabelType.Work:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254728);
				break;
			case LabelType.Main:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254740);
				break;
			case LabelType.HomePage:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254752);
				break;
			case LabelType.HomeFax:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254774);
				break;
			case LabelType.WorkFax:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254794);
				break;
			case LabelType.Pager:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254814);
				break;
			case LabelType.Parent:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254828);
				break;
			case LabelType.Brother:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254844);
				break;
			case LabelType.Sister:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254862);
				break;
			case LabelType.Father:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254878);
				break;
			case LabelType.Mother:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254894);
				break;
			case LabelType.Child:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254910);
				break;
			case LabelType.Friend:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254924);
				break;
			case LabelType.Spouse:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254940);
				break;
			case LabelType.Partner:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254956);
				break;
			case LabelType.Assistant:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254974);
				break;
			case LabelType.Manager:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(254996);
				break;
			// Other has no case of its own, so it gets this string, as does any value outside the
			// listed ones.
			default:
				result = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(255014);
				break;
			}

			return result;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string NewGuidString()
		{
			global::System.Guid guid = global::System.Guid.NewGuid();
			// The format string passed to ToString picks the GUID layout; ToUpper then turns the
			// lowercase hex letters that Guid.ToString writes into capitals, so a fragment like
			// a3f becomes A3F.
			return guid.ToString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(255028)).ToUpper();
		}
	}
}

using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace quameVik.CoreFoundation
{
	/// <summary>
	/// Resource manager of the resources classes. The repository holds no .resx: a missing image
	/// is a blank placeholder bitmap made here, a missing string the empty string.
	/// </summary>
	public class ResourceManager : System.Resources.ResourceManager
	{
		public ResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
		{
		}

		public override object GetObject(string name, CultureInfo culture)
		{
			object obj = null;
			try
			{
				obj = base.GetObject(name, culture);
			}
			catch (MissingManifestResourceException)
			{
			}
			return obj ?? new Bitmap(16, 16);
		}

		public override string GetString(string name, CultureInfo culture)
		{
			string str = null;
			try
			{
				str = base.GetString(name, culture);
			}
			catch (MissingManifestResourceException)
			{
			}
			return str ?? string.Empty;
		}

		/// <summary>
		/// A text of the current language (the language files hold the texts the resources name).
		/// </summary>
		public static string GetResource(string name)
		{
			return LanguageInterface.Instance().GetString(name);
		}
	}
}

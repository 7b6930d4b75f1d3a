namespace quameVik.CoreFoundation
{
	/// <summary>
	/// Addresses of the outside server. The server is the "Server" key of the [Url] section of
	/// config.ini (Folder.ConfigIniFile); unset, it is this machine.
	/// </summary>
	public class WebUrl
	{
		public static string Server
		{
			get
			{
				string server = IniClass.GetIniSectionKey("Url", "Server", Folder.ConfigIniFile);
				return (server.Length > 0 ? server : "http://127.0.0.1").TrimEnd('/');
			}
		}

		public static string UpdateUrl
		{
			get { return Server + "/update.ini"; }
		}

		public static string ScreenShotShellUrl
		{
			get { return Server + "/shell/"; }
		}

		public static string GetRegularUrl
		{
			get { return Server + "/regular.txt"; }
		}

		public static string PcVerInfoUrl
		{
			get { return Server + "/pcverinfo"; }
		}

		public static string DeviceInfoUrl
		{
			get { return Server + "/deviceinfo"; }
		}
	}

	public class ConstAssign
	{
		/// <summary>
		/// Whether RegularClass asks the server for its regular expressions.
		/// </summary>
		public static bool GetRegularUrl1 = true;
	}
}

namespace quameVik.My.Resources
{
	using System.Globalization;

	/// <summary>
	///   The program's strongly typed resources, with the names its screens use. The repository
	///   holds no .resx or image, so every image here is a blank placeholder bitmap made in code.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		/// <summary>
		///   Answers every image name, including those looked up by name, with a blank bitmap.
		/// </summary>
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new PlaceholderResourceManager();
				}
				return resourceMan;
			}
		}

		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static System.Drawing.Bitmap app_icon_default
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("app_icon_default", resourceCulture); }
		}

		internal static System.Drawing.Bitmap app_progress_background
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("app_progress_background", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_3_cancel
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_3_cancel", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_3_goto
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_3_goto", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_3_goto_black
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_3_goto_black", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_4_fullScreen
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_4_fullScreen", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_4_ok
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_4_ok", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_4_picture
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_4_picture", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_4_refresh
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_4_refresh", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_4_rename
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_4_rename", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_4_screenshot
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_4_screenshot", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_4_setting
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_4_setting", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_4_sharing
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_4_sharing", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_4_white
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_4_white", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_close
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_close", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_file_menu
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_file_menu", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_goup_normal
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_goup_normal", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_max
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_max", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_setting
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_setting", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_viewlargeicon_checked
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_viewlargeicon_checked", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_viewlargeicon_unchecked
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_viewlargeicon_unchecked", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_viewlist_checked
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_viewlist_checked", resourceCulture); }
		}

		internal static System.Drawing.Bitmap btn_viewlist_unchecked
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btn_viewlist_unchecked", resourceCulture); }
		}

		internal static System.Drawing.Bitmap contact_btn_down
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("contact_btn_down", resourceCulture); }
		}

		internal static System.Drawing.Bitmap contact_btn_hover
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("contact_btn_hover", resourceCulture); }
		}

		internal static System.Drawing.Bitmap file_btn_myfavorite
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("file_btn_myfavorite", resourceCulture); }
		}

		internal static System.Drawing.Bitmap file_icon_ipad
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("file_icon_ipad", resourceCulture); }
		}

		internal static System.Drawing.Bitmap file_icon_iphone
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("file_icon_iphone", resourceCulture); }
		}

		internal static System.Drawing.Bitmap file_icon_no_app
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("file_icon_no_app", resourceCulture); }
		}

		internal static System.Drawing.Bitmap file_icon_searchnext
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("file_icon_searchnext", resourceCulture); }
		}

		internal static System.Drawing.Bitmap file_icon_searchprevious
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("file_icon_searchprevious", resourceCulture); }
		}

		internal static System.Drawing.Bitmap frm_bg_state
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("frm_bg_state", resourceCulture); }
		}

		internal static System.Drawing.Bitmap icon_error_14
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_error_14", resourceCulture); }
		}

		internal static System.Drawing.Bitmap pnl_bg_navigation
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pnl_bg_navigation", resourceCulture); }
		}

		internal static System.Drawing.Bitmap pnl_loading
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pnl_loading", resourceCulture); }
		}

		internal static System.Drawing.Bitmap progress_bg
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("progress_bg", resourceCulture); }
		}

		internal static System.Drawing.Bitmap progress_value
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("progress_value", resourceCulture); }
		}

		internal static System.Drawing.Bitmap summary_btn_3_disconnect
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("summary_btn_3_disconnect", resourceCulture); }
		}

		internal static System.Drawing.Bitmap summary_btn_3_edit
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("summary_btn_3_edit", resourceCulture); }
		}

		internal static System.Drawing.Bitmap summary_btn_3_info
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("summary_btn_3_info", resourceCulture); }
		}

		internal static System.Drawing.Bitmap summary_btn_4_close
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("summary_btn_4_close", resourceCulture); }
		}

		internal static System.Drawing.Bitmap summary_btn_4_ok
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("summary_btn_4_ok", resourceCulture); }
		}

		internal static System.Drawing.Bitmap tsmi_checked
		{
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tsmi_checked", resourceCulture); }
		}

		private sealed class PlaceholderResourceManager : global::System.Resources.ResourceManager
		{
			public override object GetObject(string name)
			{
				return GetObject(name, null);
			}

			// 96 x 24 splits evenly into the one to four side-by-side state frames the buttons cut.
			public override object GetObject(string name, CultureInfo culture)
			{
				return new System.Drawing.Bitmap(96, 24);
			}
		}
	}
}

/*
 * Manages the program's display language. A lazily created shared instance holds the current
 * LangInfo, built from a languages folder, and passes string lookups to it. LoadLang first raises
 * a cancellable changing event, then replaces the current LangInfo and raises the changed event.
 * Languages lists the *.lang files and subscribes to each file's LanguageChanged, so any listed
 * entry can switch the current language.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace quameVik.CoreFoundation
{
	public partial class LanguageInterface
	{
		public delegate void DisplayLanguageChangingEventHandler(CancelEventArgs e);

		public delegate void DisplayLanguageChangedEventHandler();

		private string _languagesFolder = "";

		private LangInfo _currentLanguage;

		private DisplayLanguageChangingEventHandler _displayLanguageChanging;

		private DisplayLanguageChangedEventHandler _displayLanguageChanged;

		private static LanguageInterface _instance;

		private static object _syncRoot = new object();

		public event DisplayLanguageChangingEventHandler DisplayLanguageChanging
		{
			[DebuggerNonUserCode]
			add
			{
				_displayLanguageChanging = (DisplayLanguageChangingEventHandler)Delegate.Combine(_displayLanguageChanging, value);
			}
			[DebuggerNonUserCode]
			remove
			{
				_displayLanguageChanging = (DisplayLanguageChangingEventHandler)Delegate.Remove(_displayLanguageChanging, value);
			}
		}

		public event DisplayLanguageChangedEventHandler DisplayLanguageChanged
		{
			[DebuggerNonUserCode]
			add
			{
				_displayLanguageChanged = (DisplayLanguageChangedEventHandler)Delegate.Combine(_displayLanguageChanged, value);
			}
			[DebuggerNonUserCode]
			remove
			{
				_displayLanguageChanged = (DisplayLanguageChangedEventHandler)Delegate.Remove(_displayLanguageChanged, value);
			}
		}

		/// <summary>
		/// Returns the shared instance and creates it on the first call from Folder.LangFolder.
		/// cultureInfo only matters on that first call; later calls ignore it and return the
		/// existing object.
		/// </summary>
		public static LanguageInterface Instance(CultureInfo cultureInfo = null)
		{
			// The outer check skips the lock once the instance exists. The inner check stops two
			// threads that both passed the outer check from each creating an instance.
			if (_instance == null)
			{
				lock (_syncRoot)
				{
					if (_instance == null)
					{
						if (cultureInfo != null)
						{
							_instance = new LanguageInterface(Folder.LangFolder, cultureInfo);
						}
						else
						{
							_instance = new LanguageInterface(Folder.LangFolder);
						}
					}
				}
			}
			return _instance;
		}

		public LanguageInterface(string LangFolder) : this(LangFolder, CultureInfo.CurrentUICulture)
		{
		}

		public LanguageInterface(string LangFolder, CultureInfo Language)
		{
			// Folder path gets "\Languages" appended after trailing slashes are trimmed, so
			// "C:\App\" and "C:\App" both give "C:\App\Languages". The initial language below is
			// built from the same appended folder as LoadLang.
			_languagesFolder = LangFolder.TrimEnd('\\', '/') + "\\Languages";
			_currentLanguage = new LangInfo(_languagesFolder, Language);
		}

		public LangInfo CurrentLanguage
		{
			get
			{
				return _currentLanguage;
			}
		}

		public ReadOnlyCollection<LangInfo> Languages
		{
			get
			{
				// Each read rescans the folder and builds new LangInfo objects, each subscribed to
				// OnLanguageChanged, so repeated reads give distinct collections.
				return GetLanguages(_languagesFolder);
			}
		}

		public string GetString(string sKey)
		{
			string result;
			try
			{
				// Any exception from the lookup becomes an empty string. The VB project error is
				// set and then cleared, so Err does not keep it.
				result = _currentLanguage.GetString(sKey);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = "";
				ProjectData.ClearProjectError();
			}
			return result;
		}

		public bool Contains(string sKey)
		{
			bool result;
			try
			{
				// A failing check reports false, so callers cannot tell a missing key from an
				// error.
				result = _currentLanguage.Contains(sKey);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		public void LoadLang(CultureInfo Language)
		{
			// Cancel starts false. If any handler sets it to true, the method returns early and
			// the current language and the changed event are left untouched.
			CancelEventArgs cancelEventArgs = new CancelEventArgs(false);
			// The delegate is copied to a local first, so a handler removed between the null check
			// and the call cannot cause a null invocation.
			DisplayLanguageChangingEventHandler displayLanguageChangingEvent = _displayLanguageChanging;
			if (displayLanguageChangingEvent != null)
			{
				displayLanguageChangingEvent(cancelEventArgs);
			}
			if (cancelEventArgs.Cancel)
			{
				return;
			}
			_currentLanguage = new LangInfo(_languagesFolder, Language);
			DisplayLanguageChangedEventHandler displayLanguageChangedEvent = _displayLanguageChanged;
			if (displayLanguageChangedEvent != null)
			{
				displayLanguageChangedEvent();
			}
		}

		public void LoadLang(string LanguageName)
		{
			CancelEventArgs cancelEventArgs = new CancelEventArgs(false);
			DisplayLanguageChangingEventHandler displayLanguageChangingEvent = _displayLanguageChanging;
			if (displayLanguageChangingEvent != null)
			{
				displayLanguageChangingEvent(cancelEventArgs);
			}
			if (cancelEventArgs.Cancel)
			{
				return;
			}
			// Same flow as the CultureInfo overload, but LangInfo resolves the language from a
			// name inside the same folder.
			_currentLanguage = new LangInfo(_languagesFolder, LanguageName);
			DisplayLanguageChangedEventHandler displayLanguageChangedEvent = _displayLanguageChanged;
			if (displayLanguageChangedEvent != null)
			{
				displayLanguageChangedEvent();
			}
		}

		private ReadOnlyCollection<LangInfo> GetLanguages(string folder)
		{
			List<LangInfo> list = new List<LangInfo>();
			foreach (string item in Microsoft.VisualBasic.FileIO.FileSystem.GetFiles(folder, Microsoft.VisualBasic.FileIO.SearchOption.SearchTopLevelOnly, "*.lang"))
			{
				LangInfo langInfo = new LangInfo(item);
				list.Add(langInfo);
				langInfo.LanguageChanged += OnLanguageChanged;
			}
			return new ReadOnlyCollection<LangInfo>(list);
		}

		/// <summary>
		/// Takes the file path raised by a listed LangInfo. The changing event is not raised here,
		/// so this switch cannot be cancelled.
		/// </summary>
		private void OnLanguageChanged(string languageFile)
		{
			_currentLanguage = new LangInfo(languageFile);
			DisplayLanguageChangedEventHandler displayLanguageChangedEvent = _displayLanguageChanged;
			if (displayLanguageChangedEvent != null)
			{
				displayLanguageChangedEvent();
			}
		}
	}
}

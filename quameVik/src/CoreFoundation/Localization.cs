/*
 * Maps a language name to a .ini file of key=value strings and serves those strings on demand.
 * LangInfo resolves the file path and a display name when it is constructed, but reads the file
 * only on the first GetString or Contains call, or whenever Load is called. Load raises
 * LanguageChanging first, so a handler can cancel, and raises LanguageChanged after reading.
 * GetString expands escape sequences in the stored values. The Resources module creates a single
 * ResourceManager lazily and caches each bitmap it fetches by name.
 */
#pragma warning disable 1591

using System;
using System.ComponentModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// 表示语言信息的类。
    /// 此类可用来帮助完成软件国际化工作。
    /// </summary>
    public class LangInfo
    {

        /// <summary>
        /// Holds the parsed strings keyed by lower-cased name; it stays null until LangLoad runs,
        /// and that is the signal for lazy loading.
        /// </summary>
        private Microsoft.VisualBasic.Collection m_Langs = null;
        private string m_LangName;
        private string m_LangDisplayName;
        private string m_LangFile;

        /// <summary>
        /// 通过语言文件名和语言字符串构造对象实例。
        /// </summary>
        /// <param name="LangFolder">语言文件夹。</param>
        /// <param name="LanguageName">语言名称。</param>
        public LangInfo(string LangFolder, string LanguageName)
        {
            m_LangName = "";
            m_LangDisplayName = "";
            m_LangFile = "";

            m_Langs = null;
            // Makes sure the folder ends with a backslash so a file name can be appended directly,
            // so "C:\Lang" becomes "C:\Lang\".
            LangFolder = Conversions.ToString(LangFolder + global::Microsoft.VisualBasic.Interaction.IIf(LangFolder.EndsWith("\\"), "", "\\"));

            if (LanguageName.Trim().Length == 0)
            {
                LanguageName = "iPhone";
            }

            string strLang = LanguageName + ".ini";
            // If "<name>.ini" is missing, the name is mapped case-insensitively to a fallback
            // file: "iphone" or "ios" gives iPhone.ini, "ipod" gives iPod.ini, and any other name
            // gives iPad.ini. For example, "fr-FR" with no fr-FR.ini resolves to iPad.ini.
            if (!global::Microsoft.VisualBasic.FileIO.FileSystem.FileExists(LangFolder + strLang))
            {
                if (Operators.CompareString(LanguageName.ToLower(), "iphone", false) == 0
                    || Operators.CompareString(LanguageName.ToLower(), "ios", false) == 0)
                {
                    strLang = "iPhone.ini";
                }
                else if (Operators.CompareString(LanguageName.ToLower(), "ipod", false) == 0)
                {
                    strLang = "iPod.ini";
                }
                else
                {
                    strLang = "iPad.ini";
                }

                // If the mapped fallback file is also missing, the path is still set and nothing
                // is thrown here; the missing file only shows up as an error inside LangLoad.
                if (!global::Microsoft.VisualBasic.FileIO.FileSystem.FileExists(LangFolder + strLang))
                {
                    strLang = ".ini";
                }
            }

            m_LangFile = LangFolder + strLang;
            // LangName comes from the resolved file rather than the requested name, so after a
            // fallback it reads "iPad" even when "fr-FR" was asked for.
            m_LangName = System.IO.Path.GetFileNameWithoutExtension(strLang);

            try
            {
                System.Globalization.CultureInfo info = System.Globalization.CultureInfo.GetCultureInfo(m_LangName);
                if (info != null)
                {
                    // Uses the parent culture's native name, so a regional name such as zh-CN
                    // shows its neutral language's name.
                    m_LangDisplayName = info.Parent.NativeName;
                }
            }
            catch (Exception)
            {
                // Ignore Language Name
                m_LangDisplayName = LanguageName;
            }
        }

        /// <summary>
        /// Builds the same lookup from the culture's Name, for example "de-DE".
        /// </summary>
        public LangInfo(string LangFolder, System.Globalization.CultureInfo Language) : this(LangFolder, Language.Name)
        {
        }

        /// <summary>
        /// 通过语言文件构造对象实例。
        /// </summary>
        public LangInfo(string LangFile)
        {
            // Takes the file path as given, with no existence check and no fallback; the display
            // name stays the file stem unless a culture with that name is found.
            m_LangFile = LangFile;
            m_LangName = System.IO.Path.GetFileNameWithoutExtension(LangFile);
            m_LangDisplayName = m_LangName;
            try
            {
                m_LangDisplayName = System.Globalization.CultureInfo.GetCultureInfo(m_LangName).Parent.NativeName;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取语言名称。
        /// </summary>
        public string LangName
        {
            get { return this.m_LangName; }
        }

        /// <summary>
        /// 获取在当前系统中显示的语言名称。
        /// </summary>
        public string LangDisplayName
        {
            get { return this.m_LangDisplayName; }
        }

        /// <summary>
        /// 获取与者语言信息实例相关联的语言文件的完整路径。
        /// </summary>
        public string LangFile
        {
            get { return this.m_LangFile; }
        }

        //  定义事件处理委托

        /// <summary>
        /// 语言文件加载完成前发生的事件的处理程序。
        /// </summary>
        /// <param name="e"> </param>
        public delegate void LanguageChangingEventHandler(System.ComponentModel.CancelEventArgs e);
        /// <summary>
        /// 语言文件加载完成后发生的事件的处理程序。
        /// </summary>
        /// <param name="LanguageFile"></param>
        public delegate void LanguageChangedEventHandler(string LanguageFile);
        /// <summary>
        /// Backing delegates for the two events; the custom add and remove accessors combine
        /// handlers into these fields, and Load invokes them.
        /// </summary>
        private LanguageChangingEventHandler LanguageChangingEvent;
        private LanguageChangedEventHandler LanguageChangedEvent;

        public event LanguageChangingEventHandler LanguageChanging
        {
            add
            {
                LanguageChangingEvent = (LanguageChangingEventHandler)System.Delegate.Combine(LanguageChangingEvent, value);
            }
            remove
            {
                LanguageChangingEvent = (LanguageChangingEventHandler)System.Delegate.Remove(LanguageChangingEvent, value);
            }
        }

        public event LanguageChangedEventHandler LanguageChanged
        {
            add
            {
                LanguageChangedEvent = (LanguageChangedEventHandler)System.Delegate.Combine(LanguageChangedEvent, value);
            }
            remove
            {
                LanguageChangedEvent = (LanguageChangedEventHandler)System.Delegate.Remove(LanguageChangedEvent, value);
            }
        }

        /// <summary>
        /// 加载与该实例相关联的语言信息。
        /// </summary>
        public void Load()
        {
            // Cancel starts as false, so loading goes ahead unless a LanguageChanging handler sets
            // it to true; cancelling also suppresses LanguageChanged.
            CancelEventArgs e = new System.ComponentModel.CancelEventArgs(false);
            if (LanguageChangingEvent != null)
            {
                LanguageChangingEvent(e);
            }

            if (!e.Cancel)
            {
                string err = "";
                // Calling Load again re-reads the file into a fresh collection, so it also works
                // as a reload. The success flag and error text are not passed on, and
                // LanguageChanged fires either way.
                LangLoad(m_LangFile, ref err);

                if (LanguageChangedEvent != null)
                    LanguageChangedEvent(LangFile);
            }
        }

        /// <summary>
        /// 获取某个键对应的资源字符串。
        ///  </summary>
        /// <param name="sKey">资源的键值。</param>
        /// <returns></returns>
        public string GetString(string sKey)
        {
            string ret = "";
            try
            {
                if (m_Langs == null)
                {
                    // Language File Is Unloaded 
                    string err = "";
                    // LangLoad always assigns a new collection before it checks the file, so after
                    // a failed load m_Langs is empty rather than null and every key returns "".
                    LangLoad(m_LangFile, ref err);
                }
                sKey = sKey.ToLower();
                if (m_Langs.Contains(sKey))
                {
                    // Expands escapes in the stored value: \n becomes the platform new line, \t
                    // becomes five spaces and \s becomes one space. For example, "a\tb" is
                    // returned as "a     b".
                    ret = m_Langs[sKey].ToString().Replace(@"\n", System.Environment.NewLine).Replace(@"\t", "     ").Replace(@"\s", " ");
                }
                else
                {
                    ret = "";
                }
                return ret;
            }
            catch (Exception)
            {
                // Any exception, such as a null key, is swallowed and reported as an empty string.
                ret = "";
            }
            return ret;
        }

        /// <summary>
        /// 查询指定的键值是否存在。
        /// </summary>
        /// <param name="Key">要查询的键名。</param>
        /// <returns></returns>
        public bool Contains(string Key)
        {
            // Like GetString, this loads the file on first use and lower-cases the key.
            if (m_Langs == null)
            {
                string err = "";
                LangLoad(m_LangFile, ref err);
            }
            // Unlike GetString there is no try block here, so an exception such as a null Key
            // reaches the caller.
            return m_Langs.Contains(Key.ToLower());
        }


        private bool LangLoad(string strFile, ref string strErr)
        {
            var ret = false;
            try
            {
                string ln;
                string lk;
                string lv;
                int i;

                m_Langs = new Microsoft.VisualBasic.Collection();
                if (System.IO.File.Exists(strFile))
                {
                    // Reads the file with the encoding returned by Utility.CheckFileEncoding.
                    using (System.IO.StreamReader r = new System.IO.StreamReader(strFile, Utility.CheckFileEncoding(strFile)))
                    {
                        while (true)
                        {

                            ln = r.ReadLine();

                            if (ln == null)
                                break;
                            // Trims the line and strips any stray carriage returns; blank lines
                            // are then skipped.
                            ln = ln.Trim().Replace(((char)13).ToString(), "");
                            if (ln.Length == 0)
                                continue;
                            // Lines starting with ";" or "[" are skipped, so section headers are
                            // ignored and keys from all sections share one namespace.
                            if (Operators.CompareString(Strings.Left(ln, 1), ";", false) == 0
                                || Operators.CompareString(Strings.Left(ln, 1), "//", false) == 0
                                || Operators.CompareString(Strings.Left(ln, 1), "[", false) == 0)
                                // ignore 
                                continue;

                            // Splits at the first "=" only, so later "=" characters stay in the
                            // value. For "Title = A=B", the key is "title" and the value is "A=B";
                            // lines without "=" are ignored.
                            i = Strings.InStr(ln, "=", Microsoft.VisualBasic.CompareMethod.Binary);
                            if (i > 0)
                            {
                                // Keys are stored lower-cased and trimmed; GetString and Contains
                                // lower-case their argument to match.
                                lk = Strings.Left(ln, i - 1).ToLower().Trim();

                                lv = Strings.LTrim(Strings.Mid(ln, i + 1));
                                // A stored "\n" is kept as is, so the "\n" expansion in GetString
                                // turns it into a plain new line.
                                lv = lv.Replace("\\\\", "\\\\\\\\");
                                lv = lv.Replace("\\\\n", "\\n");
                                // Collapses doubled double quotes, so ""Hi"" is stored as "Hi".
                                lv = lv.Replace(@"""""", @"""");

                                // When a key repeats, the first occurrence wins and later ones are
                                // dropped.
                                if (m_Langs.Contains(lk))
                                    continue;
                                m_Langs.Add(lv, lk, null, null);
                            }
                        }
                    }
                    ret = true;
                }
                else
                {
                    // A missing file is turned into an exception whose message starts with the
                    // path; the catch below copies that message into strErr.
                    throw new Exception(strFile + " 语言资源文件不存在。");
                }
            }
            catch (Exception ex)
            {
                // Sets and then clears the Visual Basic runtime's project error around the
                // handling. The caller sees only a false return and the message in strErr.
                global::Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                var errEx = ex;

                strErr = errEx.Message;
                ret = false;
                global::Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }

            return ret;
        }

    }

}

namespace quameVik.CoreFoundation.My.Resources
{
    [Microsoft.VisualBasic.CompilerServices.StandardModule(), System.Diagnostics.DebuggerNonUserCode(), System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), Microsoft.VisualBasic.HideModuleName()]
    internal sealed class Resources
    {

        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        private static System.Collections.Generic.Dictionary<string, object> resourceDict;

        static Resources()
        {
            resourceDict = new System.Collections.Generic.Dictionary<string, object>();
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // Built on first access and reused afterwards. It uses the ResourceManager
                    // type declared in quameVik.CoreFoundation with the base name
                    // "quameVik.Resources" and this assembly.
                    System.Resources.ResourceManager temp = new global::quameVik.CoreFoundation.ResourceManager("quameVik.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }


        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                // Null unless set, in which case ResourceManager lookups use the current UI
                // culture.
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap watermark_pxl
        {
            get
            {
                // The bitmap is fetched once and then served from resourceDict. Because the cache
                // key is only the name, changing Culture later does not replace an entry that is
                // already cached.
                if (!resourceDict.ContainsKey("watermark_pxl"))
                {
                    resourceDict.Add("watermark_pxl", ResourceManager.GetObject("watermark_pxl", resourceCulture));
                }
                return ((System.Drawing.Bitmap)(resourceDict["watermark_pxl"]));
            }
        }
    }
}

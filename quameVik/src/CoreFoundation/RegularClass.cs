/*
 * Holds one shared set of download-matching patterns, 115 login and logout endpoints, and UI
 * switches, and keeps it in step with an INI file and a remote text listing. GetInstance builds
 * the object and loads section "regular" of the INI file at m_strConfigPath. It then starts a
 * background thread that downloads "Name:value" lines, applies them if their Version is newer, and
 * writes every current value back to the INI file. Both sources pass through CheckRegularContent
 * and then analyseRegularPathConfig, so a batch is applied only when its Version passes the check.
 * Lists are stored as semicolon-joined text, and several fields go through Utility.EncryptDES on
 * write and DecryptDES on read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
namespace quameVik.CoreFoundation
{
    public class RegularClass
    {
        /// <summary>
        /// The single shared object. It is set inside GetInstance while holding syncRoot and is
        /// never reset in this class.
        /// </summary>
        private static RegularClass instance;
        /// <summary>
        /// Lock for GetInstance. Monitor locks are re-entrant, so the GetInstance calls made on the
        /// same thread while the INI file loads pass straight through instead of deadlocking.
        /// </summary>
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Worker running FromWebGetNetServerRegularPathConfig. StartHttpRequestTheadFunc keeps it
        /// so it can tell whether a run is still active.
        /// </summary>
        private Thread threadHttpRequest;
        /// <summary>
        /// INI file path read by checkRegularPathConfig and written by FromWebGetRegularPathConfig;
        /// both use the section "regular".
        /// </summary>
        private string m_strConfigPath;
        private string m_Version;
        private string m_RegularFor115Telecom;
        private string m_RegularFor115Unicom;
        private string m_RegularFor115CNC;
        private string m_RegularFor115Backup;
        private string m_RegularForUDown;
        /// <summary>
        /// Passed as both extra arguments to every Utility.EncryptDES and DecryptDES call here, so
        /// a value written to the INI file is read back with the same arguments it was written
        /// with.
        /// </summary>
        private string mStrCacheDir;
        private string m_CurrentLSPUrl;
        private string m_strMain115Url;
        /// <summary>
        /// Replaced with a new List by getSitesByString on each apply that carries
        /// AdvertisementSites; null until then.
        /// </summary>
        private List<string> m_AdvertisementSites;
        private string m_RegularFor115Hongkong;
        private bool m_AllowAnalyse115Page;
        private bool m_GotoAnalyse;
        private string m_RegularForAnalyse115Page;
        private string m_strLogin115Url;
        private string m_Login115PostData;
        private string m_strRegister115Url;
        private string m_OutDateString;
        private string m_NotExistString;
        private string m_File115String;
        private string m_strLogout115Url;
        private string m_strLogout115PostData;
        private string m_ItemId;
        /// <summary>
        /// Starts false. Config values can only raise it to true, as analyseRegularPathConfig
        /// shows.
        /// </summary>
        private bool showVideoSite;
        private bool showVideoLocal;
        /// <summary>
        /// analyseRegularPathConfig can only switch this off, when IsAccelerate115 reads "false" in
        /// any letter case.
        /// </summary>
        private bool accelerate115 = true; //默认显示115视频加速面板  
        private List<string> cannotAnlayseList;
        private string m_AlbumURLBaidu;
        private string m_AlbumURLGoogle;
        private string m_AlbumRegularBaidu;
        private string m_AlbumRegularGoogle;
        static RegularClass()
        {
        }

        /// <summary>
        /// Returns the shared object and creates it on the first call. The field is assigned before
        /// checkRegularPathConfig runs because loading calls GetInstance again on this thread; with
        /// instance still null, that nested call would build another object and load again without
        /// end. The update thread starts last, and its own GetInstance calls wait on syncRoot until
        /// this call returns.
        /// </summary>
        public static RegularClass GetInstance()
        {
            lock (syncRoot)
            {
                if (instance == null)
                {
                    instance = new RegularClass();
                    instance.checkRegularPathConfig();
                    // Started only after the INI values are in place, so the web batch's Version
                    // is compared against the one loaded from the file.
                    instance.StartHttpRequestTheadFunc();
                }
                return instance;
            }
        }

        /// <summary>
        /// Dotted version of the applied batch, for example "1.2.3". It is null until a batch is
        /// applied, and while it is null CheckRegularContent accepts any batch.
        /// </summary>
        public string Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        public string RegularFor115Telecom
        {
            get { return m_RegularFor115Telecom; }
            set { m_RegularFor115Telecom = value; }
        }

        public string RegularFor115Unicom
        {
            get { return m_RegularFor115Unicom; }
            set { m_RegularFor115Unicom = value; }
        }

        public string RegularFor115CNC
        {
            get { return m_RegularFor115CNC; }
            set { m_RegularFor115CNC = value; }
        }

        public string RegularFor115Backup
        {
            get { return m_RegularFor115Backup; }
            set { m_RegularFor115Backup = value; }
        }

        public string RegularFor115Hongkong
        {
            get { return m_RegularFor115Hongkong; }
            set { m_RegularFor115Hongkong = value; }
        }

        public string RegularForUDown
        {
            get { return m_RegularForUDown; }
            set { m_RegularForUDown = value; }
        }

        /// <summary>
        /// A null list is saved as an empty string by getSitesByList.
        /// </summary>
        public List<string> AdvertisementSites
        {
            get { return m_AdvertisementSites; }
            set { m_AdvertisementSites = value; }
        }

        public bool AllowAnalyse115Page
        {
            get { return m_AllowAnalyse115Page; }
            set { m_AllowAnalyse115Page = value; }
        }

        public bool GotoAnalyse
        {
            get { return m_GotoAnalyse; }
            set { m_GotoAnalyse = value; }
        }

        public string RegularForAnalyse115Page
        {
            get { return m_RegularForAnalyse115Page; }
            set { m_RegularForAnalyse115Page = value; }
        }

        public string Login115PostData
        {
            get { return m_Login115PostData; }
            set { m_Login115PostData = value; }
        }

        public string Login115Url
        {
            get { return m_strLogin115Url; }
            set { m_strLogin115Url = value; }
        }

        public string Register115Url
        {
            get { return m_strRegister115Url; }
            set { m_strRegister115Url = value; }
        }

        public string Logout115Url
        {
            get { return m_strLogout115Url; }
            set { m_strLogout115Url = value; }
        }

        public string Logout115PostData
        {
            get { return m_strLogout115PostData; }
            set { m_strLogout115PostData = value; }
        }

        public string Main115Url
        {
            get { return m_strMain115Url; }
            set { m_strMain115Url = value; }
        }

        /// <summary>
        /// Held only in memory; neither the INI load nor the write-back touches it.
        /// </summary>
        public string CurrentLSPUrl
        {
            get { return m_CurrentLSPUrl; }
            set { m_CurrentLSPUrl = value; }
        }

        public string OutDateString
        {
            get { return m_OutDateString; }
            set { m_OutDateString = value; }
        }

        public string File115String
        {
            get { return m_File115String; }
            set { m_File115String = value; }
        }

        public string NotExistString
        {
            get { return m_NotExistString; }
            set { m_NotExistString = value; }
        }

        public bool ShowVideoSite
        {
            get { return showVideoSite; }
            set { showVideoSite = value; }
        }

        public bool ShowVideoLocal
        {
            get { return showVideoLocal; }
            set { showVideoLocal = value; }
        }

        public string ItemId
        {
            get { return m_ItemId; }
            set { m_ItemId = value; }
        }

        /// <summary>
        /// Persisted the same way as AdvertisementSites: joined with semicolons, then encrypted.
        /// </summary>
        public List<string> CannotAnlayseList
        {
            get { return cannotAnlayseList; }
            set { cannotAnlayseList = value; }
        }

        public string AlbumURLBaidu
        {
            get { return m_AlbumURLBaidu; }
            set { m_AlbumURLBaidu = value; }
        }

        public string AlbumURLGoogle
        {
            get { return m_AlbumURLGoogle; }
            set { m_AlbumURLGoogle = value; }
        }

        public string AlbumRegularBaidu
        {
            get { return m_AlbumRegularBaidu; }
            set { m_AlbumRegularBaidu = value; }
        }

        public string AlbumRegularGoogle
        {
            get { return m_AlbumRegularGoogle; }
            set { m_AlbumRegularGoogle = value; }
        }

        public bool IsAccelerate115
        {
            get { return accelerate115; }
            set { accelerate115 = value; }
        }

        /// <summary>
        /// Loads section "regular" of the INI file. Every key is read twice into two dictionaries
        /// from the same section, because analyseRegularPathConfig looks for IsAccelerate115 only
        /// in its second argument, and FromWebGetRegularPathConfig writes that key into this same
        /// section. Dictionary.Add throws ArgumentException if GetIniSectionAllKey returns a key
        /// twice.
        /// </summary>
        private void checkRegularPathConfig()
        {
            // Without the file the defaults stay in place: Version null, IsAccelerate115 true, the
            // other flags false, the lists null.
            if (!File.Exists(m_strConfigPath))
            {
                return;
            }
            string[] keyArray = IniClass.GetIniSectionAllKey("regular", m_strConfigPath);
            Dictionary<string, string> dictionaryContent = new Dictionary<string, string>();
            foreach (var i in keyArray)
            {
                dictionaryContent.Add(i, IniClass.GetIniSectionKey("regular", i, m_strConfigPath));
            }
            string[] keyArrayAccelerate = IniClass.GetIniSectionAllKey("regular", m_strConfigPath);
            var dictionaryKeyCache2 = new Dictionary<string, string>();
            foreach (var str in keyArrayAccelerate)
            {
                dictionaryKeyCache2.Add(str, IniClass.GetIniSectionKey("regular", str, m_strConfigPath));
            }
            // The file is applied only if its Version beats the one in memory. On the first load
            // Version is still null, so the file's values are taken.
            if (CheckRegularContent(dictionaryContent))
            {
                analyseRegularPathConfig(dictionaryContent, dictionaryKeyCache2);
            }
            dictionaryContent.Clear();
            dictionaryContent = null;
            dictionaryKeyCache2.Clear();
            dictionaryKeyCache2 = null;
        }
        /// <summary>
        /// Writes each persisted property back into section "regular" of the INI file, so the file
        /// mirrors memory. Booleans are written with bool.ToString, which gives "True" or "False",
        /// and analyseRegularPathConfig compares those without regard to case. The login, register
        /// and logout URLs, both post-data values and the two site lists are encrypted before
        /// writing; the rest are stored as plain text. Main115Url and CurrentLSPUrl are not
        /// written.
        /// </summary>
        private bool FromWebGetRegularPathConfig()
        {
            bool ret = false;
            Dictionary<string, string> dictionaryRegular = new Dictionary<string, string>();
            dictionaryRegular.Add("Version", RegularClass.GetInstance().Version);
            dictionaryRegular.Add("RegularFor115Telecom", RegularClass.GetInstance().RegularFor115Telecom);
            dictionaryRegular.Add("RegularFor115Unicom", RegularClass.GetInstance().RegularFor115Unicom);
            dictionaryRegular.Add("RegularFor115CNC", RegularClass.GetInstance().RegularFor115CNC);
            dictionaryRegular.Add("RegularFor115Backup", RegularClass.GetInstance().RegularFor115Backup);
            dictionaryRegular.Add("RegularForUDown", RegularClass.GetInstance().RegularForUDown);
            dictionaryRegular.Add("RegularFor115Hongkong", RegularClass.GetInstance().RegularFor115Hongkong);
            // A null list becomes ""; ["x", "y"] becomes "x;y;", and getSitesByString drops the
            // empty piece after the last semicolon when reading it back.
            string adStr = getSitesByList(RegularClass.GetInstance().AdvertisementSites);
            dictionaryRegular.Add("AdvertisementSites", Utility.EncryptDES(adStr, mStrCacheDir, mStrCacheDir));
            dictionaryRegular.Add("AllowAnalyse115Page", RegularClass.GetInstance().AllowAnalyse115Page.ToString());
            dictionaryRegular.Add("RegularForAnalyse115Page", RegularClass.GetInstance().RegularForAnalyse115Page);
            dictionaryRegular.Add("Login115Url", Utility.EncryptDES(RegularClass.GetInstance().Login115Url, mStrCacheDir, mStrCacheDir));
            dictionaryRegular.Add("Register115Url", Utility.EncryptDES(RegularClass.GetInstance().Register115Url, mStrCacheDir, mStrCacheDir));
            dictionaryRegular.Add("GotoAnalyse", RegularClass.GetInstance().GotoAnalyse.ToString());
            dictionaryRegular.Add("OutDateString", RegularClass.GetInstance().OutDateString);
            dictionaryRegular.Add("File115String", RegularClass.GetInstance().File115String);
            dictionaryRegular.Add("NotExistString", RegularClass.GetInstance().NotExistString);
            dictionaryRegular.Add("Logout115Url", Utility.EncryptDES(RegularClass.GetInstance().Logout115Url, mStrCacheDir, mStrCacheDir));
            dictionaryRegular.Add("Logout115PostData", Utility.EncryptDES(RegularClass.GetInstance().Logout115PostData, mStrCacheDir, mStrCacheDir));
            dictionaryRegular.Add("Login115PostData", Utility.EncryptDES(RegularClass.GetInstance().Login115PostData, mStrCacheDir, mStrCacheDir));
            dictionaryRegular.Add("ShowVideoSite", RegularClass.GetInstance().ShowVideoSite.ToString());
            dictionaryRegular.Add("ShowVideoLocal", RegularClass.GetInstance().ShowVideoLocal.ToString());
            dictionaryRegular.Add("ItemId", RegularClass.GetInstance().ItemId);
            string cannotStrFromWeb;
            cannotStrFromWeb = getSitesByList(RegularClass.GetInstance().CannotAnlayseList);
            dictionaryRegular.Add("CannotAnlayseList", Utility.EncryptDES(cannotStrFromWeb, mStrCacheDir, mStrCacheDir));
            dictionaryRegular.Add("AlbumURLBaidu", RegularClass.GetInstance().AlbumURLBaidu);
            dictionaryRegular.Add("AlbumURLGoogle", RegularClass.GetInstance().AlbumURLGoogle);
            dictionaryRegular.Add("AlbumRegularBaidu", RegularClass.GetInstance().AlbumRegularBaidu);
            dictionaryRegular.Add("AlbumRegularGoogle", RegularClass.GetInstance().AlbumRegularGoogle);
            foreach (KeyValuePair<string, string> j in dictionaryRegular)
            {
                IniClass.SetIniSectionKey("regular", j.Key.ToString(), j.Value, m_strConfigPath);
            }

            // IsAccelerate115 goes into the same section in a second pass; checkRegularPathConfig
            // reads it back through its second dictionary.
            Dictionary<string, string> dicRegularAccelerate = new Dictionary<string, string>();
            dicRegularAccelerate.Add("IsAccelerate115", RegularClass.GetInstance().IsAccelerate115.ToString());
            foreach (KeyValuePair<string, string> k in dicRegularAccelerate)
            {
                IniClass.SetIniSectionKey("regular", k.Key.ToString(), k.Value, m_strConfigPath);
            }
            return ret;
        }
        /// <summary>
        /// Copies each recognised key of objPlist into the matching property, and ignores keys that
        /// have no case. The values of AdvertisementSites, CannotAnlayseList, the login, register
        /// and logout URLs and both post-data values are decrypted first, whether they came from
        /// the INI file or the web listing. Properties are set through GetInstance, which returns
        /// this same object once instance is assigned.
        /// </summary>
        private void analyseRegularPathConfig(Dictionary<string, string> objPlist, Dictionary<string, string> dicPlistAccelerate)
        {
            if (true)
            {


                foreach (KeyValuePair<string, string> i in objPlist)
                {
                    string cache;
                    cache = i.Key.ToString();
                    switch (cache)
                    {
                        case "Version":
                            {
                                RegularClass.GetInstance().Version = i.Value;
                                break;
                            }
                        case "RegularFor115Telecom":
                            {
                                RegularClass.GetInstance().RegularFor115Telecom = i.Value;
                                break;
                            }
                        case "RegularFor115Unicom":
                            {
                                RegularClass.GetInstance().RegularFor115Unicom = i.Value;
                                break;
                            }
                        case "RegularFor115CNC":
                            {
                                RegularClass.GetInstance().RegularFor115CNC = i.Value;
                                break;
                            }
                        case "RegularFor115Backup":
                            {
                                RegularClass.GetInstance().RegularFor115Backup = i.Value;
                                break;
                            }
                        case "RegularFor115Hongkong":
                            {
                                RegularClass.GetInstance().RegularFor115Hongkong = i.Value;
                                break;
                            }
                        case "RegularForUDown":
                            {
                                RegularClass.GetInstance().RegularForUDown = i.Value;
                                break;
                            }
                        case "AdvertisementSites":
                            {
                                // The decrypted text is split on ';' into a fresh list that
                                // replaces the old one, so entries are never merged across
                                // batches.
                                RegularClass.GetInstance().AdvertisementSites = getSitesByString(Utility.DecryptDES(i.Value, mStrCacheDir, mStrCacheDir));
                                break;
                            }
                        case "AllowAnalyse115Page":
                            {
                                // Accepts only "true" or "false" in any case. For example, "TRUE"
                                // sets true, while "yes" or "" leaves the current value unchanged.
                                // The "True" and "False" written by FromWebGetRegularPathConfig
                                // both pass.
                                if (string.Compare(i.Value, "true", true) == 0 || string.Compare(i.Value, "false", true) == 0)
                                {
                                    RegularClass.GetInstance().AllowAnalyse115Page = string.Compare(i.Value, "true", true) == 0;
                                }
                                break;
                            }
                        case "RegularForAnalyse115Page":
                            {
                                RegularClass.GetInstance().RegularForAnalyse115Page = i.Value;
                                break;
                            }
                        case "Login115Url":
                            {
                                RegularClass.GetInstance().Login115Url = Utility.DecryptDES(i.Value, mStrCacheDir, mStrCacheDir);
                                break;
                            }
                        case "Register115Url":
                            {
                                RegularClass.GetInstance().Register115Url = Utility.DecryptDES(i.Value, mStrCacheDir, mStrCacheDir);
                                break;
                            }
                        case "GotoAnalyse":
                            {
                                if (string.Compare(i.Value, "true", true) == 0 || string.Compare(i.Value, "false", true) == 0)
                                {
                                    RegularClass.GetInstance().GotoAnalyse = string.Compare(i.Value, "true", true) == 0;
                                }
                                break;
                            }
                        case "OutDateString":
                            {
                                RegularClass.GetInstance().OutDateString = i.Value;
                                break;
                            }
                        case "File115String":
                            {
                                RegularClass.GetInstance().File115String = i.Value;
                                break;
                            }
                        case "NotExistString":
                            {
                                RegularClass.GetInstance().NotExistString = i.Value;
                                break;
                            }
                        case "Logout115Url":
                            {
                                RegularClass.GetInstance().Logout115Url = Utility.DecryptDES(i.Value, mStrCacheDir, mStrCacheDir);
                                break;
                            }
                        case "Logout115PostData":
                            {
                                RegularClass.GetInstance().Logout115PostData = Utility.DecryptDES(i.Value, mStrCacheDir, mStrCacheDir);
                                break;
                            }
                        case "Login115PostData":
                            {
                                RegularClass.GetInstance().Login115PostData = Utility.DecryptDES(i.Value, mStrCacheDir, mStrCacheDir);
                                break;
                            }
                        case "ShowVideoSite":
                            {
                                // Only a true value changes anything. ToLower plus a
                                // case-insensitive compare accept "True" or "TRUE", while "false"
                                // leaves the flag as it was, so config cannot turn it back off.
                                if (string.Compare(i.Value.ToLower(), "true", true) == 0)
                                {
                                    RegularClass.GetInstance().ShowVideoSite = true;
                                }
                                break;
                            }
                        case "ShowVideoLocal":
                            {
                                if (string.Compare(i.Value.ToLower(), "true", true) == 0)
                                {
                                    RegularClass.GetInstance().ShowVideoLocal = true;
                                }
                                break;
                            }
                        case "ItemId":
                            {
                                RegularClass.GetInstance().ItemId = i.Value;
                                break;
                            }
                        case "CannotAnlayseList":
                            {
                                RegularClass.GetInstance().CannotAnlayseList = getSitesByString(Utility.DecryptDES(i.Value, mStrCacheDir, mStrCacheDir));
                                break;
                            }
                        case "AlbumURLBaidu":
                            {
                                RegularClass.GetInstance().AlbumURLBaidu = i.Value;
                                break;
                            }
                        case "AlbumURLGoogle":
                            {
                                RegularClass.GetInstance().AlbumURLGoogle = i.Value;
                                break;
                            }
                        case "AlbumRegularBaidu":
                            {
                                RegularClass.GetInstance().AlbumRegularBaidu = i.Value;
                                break;
                            }
                        case "AlbumRegularGoogle":
                            {
                                RegularClass.GetInstance().AlbumRegularGoogle = i.Value;
                                break;
                            }
                    }
                }
                // Processed after objPlist, and only when CheckRegularContent passed for objPlist,
                // because both dictionaries arrive through the same call.
                foreach (KeyValuePair<string, string> j in dicPlistAccelerate)
                {
                    string cache;
                    cache = j.Key.ToString();
                    switch (cache)
                    {
                        case "IsAccelerate115":
                            {
                                // The mirror of ShowVideoSite: only "false" in any case changes
                                // the default true, and any other text keeps the current value.
                                if (string.Compare(j.Value, "false", true) == 0)
                                {
                                    RegularClass.GetInstance().IsAccelerate115 = false;
                                }
                                break;
                            }
                    }
                }

            }
        }
        /// <summary>
        /// Starts the web update on a new thread unless an existing one is in any state other than
        /// Stopped, in which case it returns without starting another. A stopped Thread cannot be
        /// started again, so a fresh one replaces it. IsBackground lets the process exit while a
        /// download is still pending.
        /// </summary>
        private void StartHttpRequestTheadFunc()
        {
            if (threadHttpRequest == null)
            {
                threadHttpRequest = new Thread(new ThreadStart(FromWebGetNetServerRegularPathConfig));
            }
            else
            {
                if (threadHttpRequest.ThreadState == ThreadState.Stopped)
                {
                    threadHttpRequest = new Thread(new ThreadStart(FromWebGetNetServerRegularPathConfig));
                }
                else
                {
                    return;
                }
            }
            Thread tmpHttpThread = this.threadHttpRequest;
            tmpHttpThread.IsBackground = true;
            tmpHttpThread.Start();
            tmpHttpThread = null;
        }
        /// <summary>
        /// Runs on the background thread, and only when ConstAssign.GetRegularUrl1 is true. It
        /// downloads UTF-8 text from WebUrl.GetRegularUrl and turns each "Name:value" line into a
        /// dictionary entry. It then applies the batch if its Version is newer and saves all
        /// current values to the INI file. Any exception ends the run silently and skips the steps
        /// after it; for instance, a repeated name makes Dictionary.Add throw, so neither the apply
        /// nor the save happens.
        /// </summary>
        private void FromWebGetNetServerRegularPathConfig()
        {
            if (ConstAssign.GetRegularUrl1)
            {
                try
                {
                    string regularstring = Utility.GetContentStringFromUrl(WebUrl.GetRegularUrl, System.Text.Encoding.UTF8);
                    // Splitting on '\r' leaves a leading '\n' on each piece of CRLF text. For
                    // example, "Version:1.0\r\nItemId:7" gives "Version:1.0" and "\nItemId:7", and
                    // the TrimStart calls below remove that '\n'. Text that uses only '\n' between
                    // lines is not split here.
                    string[] dd = regularstring.Split(new char[] { '\r' });
                    Dictionary<string, string> DicRegular = new Dictionary<string, string>();
                    Dictionary<string, string> DicRegularAccelerate = new Dictionary<string, string>();
                    foreach (var i in dd)
                    {
                            string ii = i.TrimStart(new char[] { '\r' });
                            string iii = ii.TrimStart(new char[] { '\n' });
                            // Replace removes the name prefix to leave the value, so
                            // "Version:1.2.0" gives "1.2.0"; it also removes any later copy of the
                            // prefix inside the value. Unrecognised lines, blank ones included,
                            // are skipped.
                            if (iii.StartsWith("Version:"))
                            {
                                DicRegular.Add("Version", iii.Replace("Version:", ""));
                            }
                            else if (iii.StartsWith("RegularFor115Telecom:"))
                            {
                                DicRegular.Add("RegularFor115Telecom", iii.Replace("RegularFor115Telecom:", ""));
                            }
                            else if (iii.StartsWith("RegularFor115Unicom:"))
                            {
                                DicRegular.Add("RegularFor115Unicom", iii.Replace("RegularFor115Unicom:", ""));
                            }
                            else if (iii.StartsWith("RegularFor115CNC:"))
                            {
                                DicRegular.Add("RegularFor115CNC", iii.Replace("RegularFor115CNC:", ""));
                            }
                            else if (iii.StartsWith("RegularFor115Backup:"))
                            {
                                DicRegular.Add("RegularFor115Backup", iii.Replace("RegularFor115Backup:", ""));
                            }

                            else if (iii.StartsWith("RegularFor115Hongkong:"))
                            {
                                DicRegular.Add("RegularFor115Hongkong", iii.Replace("RegularFor115Hongkong:", ""));
                            }
                            else if (iii.StartsWith("RegularForUDown:"))
                            {
                                DicRegular.Add("RegularForUDown", iii.Replace("RegularForUDown:", ""));
                            }
                            else if (iii.StartsWith("AdvertisementSites:"))
                            {
                                DicRegular.Add("AdvertisementSites", iii.Replace("AdvertisementSites:", ""));
                            }
                            else if (iii.StartsWith("AllowAnalyse115Page:"))
                            {
                                DicRegular.Add("AllowAnalyse115Page", iii.Replace("AllowAnalyse115Page:", ""));
                            }
                            else if (iii.StartsWith("RegularForAnalyse115Page:"))
                            {
                                DicRegular.Add("RegularForAnalyse115Page", iii.Replace("RegularForAnalyse115Page:", ""));
                            }
                            else if (iii.StartsWith("Login115Url:"))
                            {
                                DicRegular.Add("Login115Url", iii.Replace("Login115Url:", ""));
                            }
                            else if (iii.StartsWith("Register115Url:"))
                            {
                                DicRegular.Add("Register115Url", iii.Replace("Register115Url:", ""));
                            }
                            else if (iii.StartsWith("GotoAnalyse:"))
                            {
                                DicRegular.Add("GotoAnalyse", iii.Replace("GotoAnalyse:", ""));
                            }
                            else if (iii.StartsWith("OutDateString:"))
                            {
                                DicRegular.Add("OutDateString", iii.Replace("OutDateString:", ""));
                            }
                            else if (iii.StartsWith("File115String:"))
                            {
                                DicRegular.Add("File115String", iii.Replace("File115String:", ""));
                            }
                            else if (iii.StartsWith("NotExistString:"))
                            {
                                DicRegular.Add("NotExistString", iii.Replace("NotExistString:", ""));
                            }
                            else if (iii.StartsWith("Logout115Url:"))
                            {
                                DicRegular.Add("Logout115Url", iii.Replace("Logout115Url:", ""));
                            }
                            else if (iii.StartsWith("Logout115PostData:"))
                            {
                                DicRegular.Add("Logout115PostData", iii.Replace("Logout115PostData:", ""));
                            }
                            else if (iii.StartsWith("Login115PostData:"))
                            {
                                DicRegular.Add("Login115PostData", iii.Replace("Login115PostData:", ""));
                            }
                            else if (iii.StartsWith("ShowVideoSite:"))
                            {
                                DicRegular.Add("ShowVideoSite", iii.Replace("ShowVideoSite:", ""));
                            }
                            else if (iii.StartsWith("ShowVideoLocal:"))
                            {
                                DicRegular.Add("ShowVideoLocal", iii.Replace("ShowVideoLocal:", ""));
                            }
                            else if (iii.StartsWith("Main115Url:"))
                            {
                                // Collected here, but analyseRegularPathConfig has no case for
                                // Main115Url, so the value is not applied.
                                DicRegular.Add("Main115Url", iii.Replace("Main115Url:", ""));
                            }
                            else if (iii.StartsWith("ItemId:"))
                            {
                                DicRegular.Add("ItemId", iii.Replace("ItemId:", ""));
                            }
                            else if (iii.StartsWith("AlbumURLBaidu:"))
                            {
                                DicRegular.Add("AlbumURLBaidu", iii.Replace("AlbumURLBaidu:", ""));
                            }
                            else if (iii.StartsWith("AlbumURLGoogle:"))
                            {
                                DicRegular.Add("AlbumURLGoogle", iii.Replace("AlbumURLGoogle:", ""));
                            }
                            else if (iii.StartsWith("AlbumRegularBaidu:"))
                            {
                                DicRegular.Add("AlbumRegularBaidu", iii.Replace("AlbumRegularBaidu:", ""));
                            }
                            else if (iii.StartsWith("AlbumRegularGoogle:"))
                            {
                                DicRegular.Add("AlbumRegularGoogle", iii.Replace("AlbumRegularGoogle:", ""));
                            }
                            else if (iii.StartsWith("IsAccelerate115:"))
                            {
                                // Kept in its own dictionary to match the second argument that
                                // analyseRegularPathConfig reads IsAccelerate115 from.
                                DicRegularAccelerate.Add("IsAccelerate115", iii.Replace("IsAccelerate115:", ""));
                            }
                    }


                    // The same gate as the INI load: only a Version strictly greater than the one
                    // in memory is applied.
                    if (CheckRegularContent(DicRegular))
                    {
                        analyseRegularPathConfig(DicRegular, DicRegularAccelerate);
                    }
                    // Runs even when the check fails, so the INI file is rewritten with whatever
                    // is in memory, including the values loaded from the file at startup.
                    FromWebGetRegularPathConfig();

                }
                catch (Exception ex)
                {

                }
            }
        }
        /// <summary>
        /// Returns true when the batch may be applied: dicRegular is non-null, and either no
        /// Version is held yet or the batch's Version is greater. System.Version needs two to four
        /// numeric parts and compares them as numbers, so "1.10" beats "1.9", and equal versions
        /// give false. If a Version is already held, a missing or unparsable one on either side
        /// makes the constructor throw; the catch turns that into false.
        /// </summary>
        private bool CheckRegularContent(Dictionary<string, string> dicRegular)
        {
            bool ret = false;
            string cache = "";
            try
            {
                if (dicRegular != null)
                {
                    foreach (KeyValuePair<string, string> c in dicRegular)
                    {
                        // Stops at the Version entry. When there is none, cache stays "", which
                        // only passes if no Version is held yet.
                        if (c.Key.ToString() == "Version")
                        {
                            cache = c.Value;
                            break;
                        }
                    }
                    if (RegularClass.GetInstance().Version == null || new System.Version(cache) > new System.Version(RegularClass.GetInstance().Version))
                    {
                        ret = true;
                    }
                }
            }
            catch
            {
            }
            return ret;
        }
        public List<KeyValuePair<string, string>> AnalyseUDownUrlList(string str115Key)
        {
            List<KeyValuePair<string, string>> ret = new List<KeyValuePair<string, string>>();
            return ret;
        }
        /// <summary>
        /// Splits semicolon-separated text into entries and drops pieces that are empty or only
        /// whitespace, so " x;;y; " becomes ["x", "y"]. Kept pieces are not trimmed: "x; y" yields
        /// "x" and " y". The argument a must not be null.
        /// </summary>
        private List<string> getSitesByString(string a)
        {
            List<string> ret = new List<string>();
            string[] aSplits = a.Trim().Split(';');
            foreach (var i in aSplits)
            {
                if (i.Trim().Length > 0)
                {
                    ret.Add(i);
                }
            }
            return ret;
        }
        /// <summary>
        /// Joins the entries and puts ';' after each one; getSitesByString reverses this except for
        /// blank entries, which it drops. A null or empty list gives "". An entry that itself
        /// contains ';' is split into several entries when read back.
        /// </summary>
        private string getSitesByList(List<string> lstAddress)
        {
            string ret = "";
            if (lstAddress == null)
            {
                return ret;
            }
            foreach (var i in lstAddress)
            {
                ret = ret + i + ";";
            }
            return ret;
        }
    }
}

/*
 * Builds the application's fixed folder paths under the user's home Library, the system temp
 * directory and the desktop, and creates most of them on first read. Most getters derive their
 * path from DocumentFolder or TempFolder and call CreateFolder before returning, so reading such a
 * property creates the directory as a side effect; DocumentFolder and DesktopFolder only compute a
 * path. CheckFolder() reads each property in turn and passes it to CheckFolder(string), which
 * walks the path segment by segment and creates any missing level. Filesystem errors are
 * swallowed, so callers learn of failure only through a false return or a missing directory.
 */
using System;
using System.Linq;
using System.IO;

namespace quameVik.CoreFoundation
{
    /// <summary>
    /// 代表一个文件夹.
    /// </summary>
    public sealed class Folder
    {
        /// <summary>
        /// 获取Cache文件夹.
        /// </summary>
        /// <value>The cache folder.</value>
        public static string CacheFolder
        {
            get
            {
                // DocumentFolder has no trailing slash, which is why the format inserts one; with
                // a home of /Users/u this yields /Users/u/Library/Application
                // Support/quameVik/Cache/.
                string path = string.Format("{0}/Cache/",DocumentFolder);
                CreateFolder(path);
                return path;
                
            }
        }

        /// <summary>
        /// 获取Temp文件夹.
        /// </summary>
        /// <value>The temp folder.</value>
        public static string TempFolder
        {
            get
            {
                // GetTempPath normally ends in a separator, so no slash is added before the folder
                // name; the result always ends in '/', so PublicStaging can append to it directly.
                string path = string.Format("{0}quameVik/", System.IO.Path.GetTempPath());
                CreateFolder(path);
                return path;
            }
        }
        
        /// <summary>
        /// 获取应用程序文档文件夹.
        /// </summary>
        /// <value>The document folder.</value>
        public static string DocumentFolder
        {
            get
            {
                // The home folder is trimmed of trailing slashes and given exactly one, so a home
                // of /Users/u/ or /Users/u both become /Users/u/Library/Application
                // Support/quameVik, with no trailing slash; this getter does not create the
                // folder.
                string path = string.Format("{0}Library/Application Support/quameVik",
                    System.Environment.GetFolderPath(Environment.SpecialFolder.Personal).TrimEnd('/')+ "/");
                return path;
            }
        }
        
        /// <summary>
        /// 获取桌面路径
        /// </summary>
        /// <value>The desktop folder.</value>
        public static string DesktopFolder
        {
            get
            {
                // Only the path is computed and normalised to a single trailing slash; the desktop
                // folder is not created here.
                string path = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory).TrimEnd('/') + "/";
                return path;
            }
        }
        
        /// <summary>
        /// 获取Backup文件夹.
        /// </summary>
        /// <value>The backup folder.</value>
        public static string BackupFolder
        {
            get
            {
                string path = string.Format("{0}/Backup/", DocumentFolder);
                CreateFolder(path);
                return path;
            }
        }
        
        /// <summary>
        /// 获取Download文件夹.
        /// </summary>
        /// <value>The download folder.</value>
        public static string DownloadFolder
        {
            get
            {
                // The download folder is PublicStaging under DocumentFolder, a different directory
                // from the PublicStaging property below, which lives under TempFolder.
                string path = string.Format("{0}/PublicStaging/", DocumentFolder);
                CreateFolder(path);
                return path;
            }
        }
        
        public static string PublicStaging {
            get {
                // TempFolder already ends in '/', so the name is appended directly, and reading
                // TempFolder here creates that parent first.
                string path = string.Format("{0}PublicStaging/", TempFolder);
                CreateFolder(path);
                return path;
            }
        }
        
        public static string Plugins
        {
            get
            {
                string path = string.Format("{0}/Plugin/", DocumentFolder);
                CreateFolder(path);
                return path;
            }
        }

        public static string CachePackagesFolder {
            get {
                // Directory.CreateDirectory inside CreateFolder also makes the intermediate Cache
                // level, so this works even if CacheFolder was never read.
                string path = string.Format("{0}/Cache/Packages/", DocumentFolder);
                CreateFolder(path);
                return path;
            }
        }
        
        /// <summary>
        /// 检查指定的目录是否存在：如果不存在 ，则创建.
        /// </summary>
        /// <param name="path">Path.</param>
        public static bool CheckFolder(string path)
        {
            bool result = false;
            try
            {
                // An existing directory returns true at once, without splitting the path.
                if (!Directory.Exists(path))
                {
                    // Backslashes are turned into '/' and empty segments are dropped, so the
                    // leading root slash disappears and is restored below; /Users/u/App becomes
                    // Users, u, App.
                    string[] folders = path.Replace("\\", "/").Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 1; i <= folders.Length; i++)
                    {
                        // Each pass joins the first i segments, giving /Users, /Users/u,
                        // /Users/u/App for that example, so parents are always created before
                        // children.
                        string paths = string.Join("/",folders,0,i);
                        // A path that began with '~' keeps it with no slash added; every other
                        // path is made absolute by restoring the leading slash.
                        if (!paths.StartsWith("~") && !paths.StartsWith("/"))
                        {
                            paths = "/" + paths;
                        }
                        // A bare '~' is skipped, and levels that already exist are left alone.
                        if (!string.IsNullOrEmpty(paths) && paths != "~" && !Directory.Exists(paths))
                        {
                            // A failure at one level is ignored so the loop still tries the deeper
                            // levels; the Exists check after the loop decides the result.
                            try
                            {
                                Directory.CreateDirectory(paths);
                            }
                            catch  
                            {
                            }
                        }
                    }
                    result = Directory.Exists(path);
                }
                else
                {
                    result = true;
                }
            }
            catch 
            {
            }
            // False means the directory still did not exist after the attempt, or an exception
            // reached the outer catch.
            return result;
        }
        
        /// <summary>
        /// 创建需要的目录.
        /// </summary>
        public static bool CheckFolder()
        {
            bool returnValue = true;
            
            try
            {
                // Slashes are trimmed from both ends before the file check, so the name tested and
                // deleted is TempFolder without its leading and trailing '/'.
                string ipaaaPath = TempFolder.Trim('/');
                if (System.IO.File.Exists(ipaaaPath))
                {
                    try
                    {
                        FileInfo fileInfo = new FileInfo(ipaaaPath);
                        // The read-only flag is cleared first so that flag does not block the
                        // delete.
                        if (fileInfo.IsReadOnly)
                        {
                            fileInfo.IsReadOnly = false;
                        }
                        System.IO.File.Delete(ipaaaPath);
                    }
                    catch
                    {
                    }
                }
                //检查所有目录是否存在
                CheckFolder(BackupFolder);
                // Reading these properties already runs CreateFolder for all of them except
                // DocumentFolder, so these calls mostly re-verify; their return values are
                // ignored.
                CheckFolder(CacheFolder);
                CheckFolder(CachePackagesFolder);
                CheckFolder(DocumentFolder);
                CheckFolder(DownloadFolder);
                CheckFolder(PublicStaging);
                CheckFolder(Plugins);
                CheckFolder(TempFolder);
                // True is returned even if individual CheckFolder calls failed; only an exception
                // reaching the outer catch gives false.
                returnValue = true;
            }
            catch 
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// 创建文件夹.
        /// </summary>
        /// <param name="folderPath">Folder path.</param>
        public static void CreateFolder(string folderPath)
        {
            try
            {
                // Directory.CreateDirectory builds every missing parent, and any error is silently
                // dropped, so callers cannot assume the folder exists afterwards.
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
            }
            catch 
            {
            }
        }
    }
}

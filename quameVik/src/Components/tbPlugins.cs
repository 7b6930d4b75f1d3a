/*
 * Holds two process-wide references, a package reader and a download manager, in static fields, so
 * any code can reach them through tbPlugins without an instance.
 */
using quameVik;
using quameVik.CoreFoundation;
using System.Diagnostics;
using System.Resources;
using System.Windows.Forms;

namespace quameVik.Components
{
    public class tbPlugins
    {
        /// <summary>
        /// Both stay null until something assigns them through the setters, so any code that reads
        /// them must run after that assignment.
        /// </summary>
        private static IApplePackageReader mApplePackageReader;
        private static MultiThreadDownload mDownloadManager;

        [DebuggerNonUserCode]
        public tbPlugins()
        {
        }

        public static IApplePackageReader PackageReader
        {
            get
            {
                return mApplePackageReader;
            }
            set
            {
                mApplePackageReader = value;
            }
        }

        public static MultiThreadDownload DownloadManager
        {
            get
            {
                return tbPlugins.mDownloadManager;
            }
            set
            {
                tbPlugins.mDownloadManager = value;
            }
        }
    }
}

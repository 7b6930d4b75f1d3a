using System.Collections.Generic;

namespace quameVik.CoreFoundation
{
    public delegate void MultiThreadDownloadItemInfoHandler(MultiThreadDownloadItemInfo info);

    /// <summary>
    /// Per URL: the connections opened in the start-up window and the parts now using it.
    /// </summary>
    internal class RefObj
    {
        public int Count;

        public List<MultiThreadDownloadSubThreadInfo> ListSubThread = new List<MultiThreadDownloadSubThreadInfo>();
    }

    public partial class MultiThreadDownloadItem
    {
        private static readonly List<MultiThreadDownloadItem> items = new List<MultiThreadDownloadItem>();

        /// <summary>
        /// Every item made in this process.
        /// </summary>
        private static void RegisterItem(MultiThreadDownloadItem item)
        {
            lock (items)
            {
                items.Add(item);
            }
        }
    }
}

using System.Windows.Forms;

namespace quameVik
{
    /// <summary>
    /// Base of the file screen (frmFile): the list, progress and count calls its parts make; the
    /// screen itself supplies each of them.
    /// </summary>
    public class frmFileBase : frmDeviceBase
    {
        public frmFileBase()
        {
        }

        public virtual ListView GetCurrentListView()
        {
            return null;
        }

        public virtual void ShowProgress(string strFile, long longFinish, long longTotal, ProgressAction action)
        {
        }

        public virtual void UpdateThumbnailOther(object objListView)
        {
        }

        public virtual void UpdateListViewItemCount(int count)
        {
        }
    }
}

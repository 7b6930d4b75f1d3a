/*
 * Label item that also carries a backup key. Assigning null to KeyBackup is ignored, so once the
 * key is set it can't be cleared back to null.
 */
using System.Runtime.CompilerServices;

namespace quameVik.Device
{
    public class BackupItem : LabelItem
    {

        private string mKeyBackup;

        public string KeyBackup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mKeyBackup;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != null)
                {
                    mKeyBackup = value;
                }
            }
        }
    }
}

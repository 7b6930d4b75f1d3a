/*
 * Event data for reporting backup progress: a text message, a numeric progress value, a status and
 * a list of FileSharingPackageInfo entries. The constructor starts with an empty list, so handlers
 * can add to BackupList at once. Dispose then clears and drops that list, and BackupList reads
 * null afterwards.
 */
using System;
using System.Collections.Generic;
using quameVik.CoreFoundation;

namespace quameVik.Components
{
    public class IntelligenceBackupEventArgs : EventArgs, IDisposable
    {
        private string progressText;
        private double progress;
        private IntelligenceBackupStatus status;
        private List<FileSharingPackageInfo> backupList;
        /// <summary>
        /// Dispose(bool) sets this after its first call, so later calls skip the clearing step.
        /// </summary>
        private bool disposed = false;

        public string ProgressText
        {
            get
            {
                return this.progressText;
            }
            set
            {
                this.progressText = value;
            }
        }

        public double Progress
        {
            get
            {
                return this.progress;
            }
            set
            {
                this.progress = value;
            }
        }

        public IntelligenceBackupStatus ProgressStatus
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        public List<FileSharingPackageInfo> BackupList
        {
            get
            {
                return this.backupList;
            }
            set
            {
                this.backupList = value;
            }
        }

        public IntelligenceBackupEventArgs(string progressText, double progress, IntelligenceBackupStatus status)
        {
            this.progressText = "";
            // Created here so a freshly built instance has a list ready to use.
            this.backupList = new List<FileSharingPackageInfo>();
            this.ProgressText = progressText;
            this.Progress = progress;
            this.ProgressStatus = status;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Only the disposing path clears the list. The setter stores whatever reference it
                // is given, so Clear also empties that same list for any other holder of it.
                if (disposing && this.BackupList != null)
                {
                    this.BackupList.Clear();
                    this.BackupList = null;
                }
            }
            this.disposed = true;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

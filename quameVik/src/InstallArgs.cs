/*
 * Carries the state of one package install, or of a batch of packages, as event data, together
 * with the package, its path, its transfer progress, an error text and a cancel flag. Each of the
 * three constructors first resets every field to a default and then fills in only the fields its
 * arguments supply, so anything left out keeps that default. Only TransferProgress, Cancel and
 * PackageInfo can be changed after construction.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using quameVik.Device;
using quameVik.CoreFoundation;


namespace quameVik
{
    public class InstallArgs : EventArgs
    {
        /// <summary>
        /// Copied from PackageInfo.PackagePath once, in the constructor, and never updated
        /// afterwards, so setting PackageInfo later leaves this path unchanged.
        /// </summary>
        private string failFilePath;
        private InstallState installState;
        private bool flag;
        private InstallApplicationEventArgs installApplicationEventArgs;
        private int transferProgress;
        private bool cancel;
        private string errorMsg;
        private PackageInfo packageInfo;
        private List<PackageInfo> lstPackageInfos;
        /// <summary>
        /// Only the first constructor assigns this; the other two leave it at the enum's default
        /// value, which is zero.
        /// </summary>
        private CheckFamilySharingStatus checkFamilySharingStatus;

        public string FailFilePath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
            get
            {
                return failFilePath;
            }
        }

        public InstallState InstallState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
            get
            {
                return installState;
            }
        }

        public InstallApplicationEventArgs InstallApplicationEventArgs
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
            get
            {
                return installApplicationEventArgs;
            }
        }

        public string ErrorMsg
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The explicit error text wins whenever it is non-empty; otherwise the nested
                // event args supply LastErrMsg. No constructor sets a value other than "" here, so
                // it stays empty unless another member assigns it.
                if (errorMsg.Length > 0)
                {
                    return errorMsg;
                }
                if (InstallApplicationEventArgs != null)
                {
                    return InstallApplicationEventArgs.LastErrMsg;
                }
                // Reached only when errorMsg is empty and there are no nested args, so the caller
                // gets "" rather than null.
                return errorMsg;
            }
        }

        public int TransferProgress
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
            get
            {
                return transferProgress;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                transferProgress = value;
            }
        }

        /// <summary>
        /// Writable so that an event handler can set it to true; each constructor starts it at
        /// false.
        /// </summary>
        public bool Cancel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return cancel;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set
            {
                cancel = value;
            }
        }

        public PackageInfo PackageInfo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return packageInfo;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
            set
            {
                packageInfo = value;
            }
        }

        /// <summary>
        /// Non-null after the first two constructors, which create an empty list; after the third
        /// it is whatever list the caller passed, including null.
        /// </summary>
        public List<PackageInfo> LstPackageInfos
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get
            {
                return lstPackageInfos;
            }
        }

        public CheckFamilySharingStatus CheckFamilySharingStatus
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
            get
            {
                return checkFamilySharingStatus;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InstallArgs(InstallState state, CheckState cState, PackageInfo info)
        {
            // When info is null, failFilePath stays "" and packageInfo stays null, so this
            // constructor accepts a missing package.
            failFilePath = "";
            installState = InstallState.Nomal;
            flag = false;
            installApplicationEventArgs = null;
            transferProgress = 0;
            cancel = false;
            errorMsg = "";
            packageInfo = null;
            lstPackageInfos = new List<PackageInfo>();
            if (info != null)
            {
                failFilePath = info.PackagePath;
            }
            installState = state;
            packageInfo = info;
            // A direct numeric cast between the two enums, so the member that matches cState's
            // underlying value is kept whatever its name is.
            checkFamilySharingStatus = (CheckFamilySharingStatus)cState;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InstallArgs(InstallState state, PackageInfo info, int progress)
        {
            failFilePath = "";
            installState = InstallState.Nomal;
            flag = false;
            installApplicationEventArgs = null;
            transferProgress = 0;
            cancel = false;
            errorMsg = "";
            packageInfo = null;
            lstPackageInfos = new List<PackageInfo>();
            // PackagePath is read without a null check, so this constructor needs a non-null info.
            failFilePath = info.PackagePath;
            packageInfo = info;
            installState = state;
            transferProgress = progress;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InstallArgs(List<PackageInfo> lstInfo, InstallState state)
        {
            failFilePath = "";
            installState = InstallState.Nomal;
            flag = false;
            installApplicationEventArgs = null;
            transferProgress = 0;
            cancel = false;
            errorMsg = "";
            packageInfo = null;
            lstPackageInfos = new List<PackageInfo>();
            // Stores the caller's list reference instead of a copy, so later changes to that list
            // show through LstPackageInfos; the empty list made on the line above is discarded.
            lstPackageInfos = lstInfo;
            installState = state;
        }
    }
}

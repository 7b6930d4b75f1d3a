using System;
using System.Runtime.CompilerServices;

namespace quameVik.CoreFoundation {
    /// <summary>
    /// Holds one store account's sign-in and session values. Identity rests only on Account: Equals
    /// compares user names, and ToString prints the user name.
    /// </summary>
    public class AppleAccountInfo {
        private string account;
        private string password;
        private string guid;
        private string machineName;
        private string plistContent;
        private string passwordToken;
        private string dsid;
        private string credit;
        private string kbsync;
        private string storedDescription;
        private string area;
        private bool isAreaChanged;
        private string serverId;
        private bool isValid;

        public string Account {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.account;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.account = value;
            }
        }

        public string Password {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.password;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.password = value;
            }
        }

        public string Guid {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.guid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.guid = value;
            }
        }

        public string MachineName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.machineName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.machineName = value;
            }
        }

        public string PlistContent {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.plistContent;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.plistContent = value;
            }
        }

        public string PasswordToken {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.passwordToken;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.passwordToken = value;
            }
        }

        public string Dsid {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.dsid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.dsid = value;
            }
        }

        public string Credit {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.credit;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.credit = value;
            }
        }

        public string Kbsync {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.kbsync;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.kbsync = value;
            }
        }

        public bool IsValid {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.isValid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.isValid = value;
            }
        }

        public string StoredDescrption {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.storedDescription;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.storedDescription = value;
            }
        }

        public string Area {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.area;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.area = value;
            }
        }

        public string ServerId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.serverId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.serverId = value;
            }
        }

        public bool IsAreaChanged {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.isAreaChanged;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this.isAreaChanged = value;
            }
        }

        /// <summary>
        /// Returns Account unchanged, so an account whose user name is unset prints as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() {
            return this.Account;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            // The same instance is equal to itself before any user-name check, so an account whose
            // Account is null or empty still equals itself.
            if (object.ReferenceEquals(obj, this)) {
                return true;
            }
            // The types must match exactly, so an instance of a derived type never equals a base
            // AppleAccountInfo with the same user name, and equality stays symmetric.
            if (this.GetType() != obj.GetType()) {
                return false;
            }
            AppleAccountInfo appleAccountInfo = (AppleAccountInfo)obj;
            // An argument with no user name is never equal to this account, even when both sides
            // lack one. The only exception is the same instance, which is caught earlier.
            if (string.IsNullOrEmpty(appleAccountInfo.Account)) {
                return false;
            }
            // The comparison ignores case and follows the current culture's rules, so two user
            // names that differ only in letter case count as the same account. A null Account on
            // this side never matches a non-empty one.
            return string.Compare(this.Account, appleAccountInfo.Account, true) == 0;
        }
    }
}

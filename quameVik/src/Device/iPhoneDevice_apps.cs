/*
 * Installs, uninstalls and archives apps on a connected device through native mobile-device
 * service calls. InstallApplication checks the package's lowercased extension. For two accepted
 * types it unzips into a staging folder and uses the first matching subfolder as the package. It
 * then uploads the package over an AFC connection, asks a separately started service to install
 * the uploaded name, and may call RestoreAppContainer to push staged data into the new app's
 * container. Progress and failures go to installCallback as InstallapplicationProgress stages with
 * negative codes. UninstallApplication and ArchiveApplication each start a service, send one
 * request and stop the service.
 */
namespace quameVik.Device
{
    using quameVik.CoreFoundation;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;

    public partial class iPhoneDevice : DeviceFunction
    {
        /// <summary>
        /// Looks up the bundle identifier in an app plist under the staging folder, opens a
        /// house-arrest AFC handle for that bundle and copies staged files into the app's
        /// container. It returns silently, with no failure callback, when the staging path is
        /// empty, an expected subfolder is missing, the plist lacks the key or no handle can be
        /// opened. The one reported failure is a failed re-extraction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreAppContainer(string packageType, string packagePath, string stagingPath, InstallApplicationEventHandler installCallback, DataTransferEventHandler restoreCallback)
        {
            // Re-extraction happens only for one package type, and only when the archive contains
            // a particular entry. Otherwise the staging folder passed in by the caller is used as
            // it is.
            if ((Operators.CompareString(packageType, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240768), false) == 0) && CallZipContains(packagePath, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240780)))
            {
                if (installCallback != null)
                {
                    installCallback(this, new InstallApplicationEventArgs(InstallapplicationProgress.OnUnzip));
                }
                // This assignment replaces the caller's staging folder for the rest of this method
                // only, because the parameter is passed by value.
                stagingPath = Folder.PublicStaging + Path.GetFileName(packagePath);
                string[] filters = new string[2];
                filters[0] = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240802);
                filters[1] = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240824);
                // A result of -1 is treated as an unzip failure and reported with the same code,
                // -1061000, that InstallApplication uses for its own unzip failure.
                if (Utility.unzip(packagePath, stagingPath, filters) == -1)
                {
                    if (installCallback != null)
                    {
                        installCallback(this, new InstallApplicationEventArgs(InstallapplicationProgress.InstallFailed, -1061000, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240848)));
                    }
                    return;
                }
            }
            // InstallApplication leaves stagingPath as "" for package types it does not unzip, so
            // for those types nothing is restored unless the branch above extracted something.
            if (stagingPath.Length <= 0)
            {
                return;
            }
            if (!Directory.Exists(stagingPath + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240882)))
            {
                return;
            }
            // plistPath stays empty when no app folder holds the looked-for file; CallReadPlist
            // then gets an empty path and the key check below decides whether to go on.
            string plistPath = "";
            if (Directory.Exists(stagingPath + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240906)))
            {
                // Only the first app folder that holds the looked-for file is used, because the
                // loop breaks on it. Later matches are ignored.
                string[] appDirs = Directory.GetDirectories(stagingPath + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240926), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240946));
                for (int index = 0; index < appDirs.Length; index++)
                {
                    string appDir = appDirs[index];
                    if (File.Exists(appDir + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240960)))
                    {
                        plistPath = appDir + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240986);
                        break;
                    }
                }
            }
            // The result is cast directly, so a non-dictionary result throws here. Exceptions from
            // this method reach InstallApplication's outer catch, which swallows them and keeps
            // the install result.
            Dictionary<object, object> info = (Dictionary<object, object>) CallReadPlist(plistPath);
            if (!info.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241012)))
            {
                return;
            }
            string bundleId = Conversions.ToString(info[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241052)]);
            // If the first request returns IntPtr.Zero, it is repeated once with identical
            // arguments before giving up.
            IntPtr afc = this.GetAfcByFileSharing(bundleId, HouseArrestType.Internal);
            if (afc == IntPtr.Zero)
            {
                afc = this.GetAfcByFileSharing(bundleId, HouseArrestType.Internal);
            }
            if (afc == IntPtr.Zero)
            {
                return;
            }
            if (installCallback != null)
            {
                installCallback(this, new InstallApplicationEventArgs(InstallapplicationProgress.OnRestoreContainer));
            }
            // Only this copy reports progress through restoreCallback. The optional copy below
            // passes no callback.
            this.CopyToPhone(afc, stagingPath + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241092), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241118), restoreCallback);
            if (File.Exists(stagingPath + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241124)))
            {
                this.CopyToPhone(afc, stagingPath + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241156), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241188));
            }
            // When a local file exists in the staging folder, a matching file is deleted from the
            // container.
            if (File.Exists(stagingPath + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241194)))
            {
                this.DeleteAFCFile(afc, stagingPath + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241240), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241286));
            }
            // Closes the house-arrest handle opened above once the copies and the delete have
            // returned.
            this.CloseAFCConnection(ref afc, true);
        }

        /// <summary>
        /// Returns true only when the install service call yields kAMDSuccess. Every outcome is
        /// also reported through installCallback: Completed on success, InstallFailed with a code
        /// otherwise. Failures before the upload return early without clearing the application
        /// cache or the staging folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool InstallApplication(string inPackagePath, InstallApplicationEventHandler installCallback, DataTransferEventHandler transferCallback, DataTransferEventHandler restoreCallback)
        {
            bool ownConnection = false;
            IntPtr inAFC = IntPtr.Zero;
            kAMDError error = kAMDError.kAMDSuccess;
            int connection = 0;
            bool copied = false;
            string stagingPath = "";
            string remotePath = "";
            bool succeeded = false;
            string remoteDir = "";

            // The extension is lowercased before the binary (case-sensitive) comparisons below.
            string packageType = ((string) CallGetExtension(inPackagePath)).ToLower();
            if ((Operators.CompareString(packageType, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241292), false) == 0) || (Operators.CompareString(packageType, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241304), false) == 0))
            {
                if (installCallback != null)
                {
                    installCallback(this, new InstallApplicationEventArgs(InstallapplicationProgress.OnUnzip));
                }
                stagingPath = Folder.PublicStaging + Path.GetFileName(inPackagePath);
                if (CallUnzip(inPackagePath, stagingPath) == -1)
                {
                    if (installCallback != null)
                    {
                        installCallback(this, new InstallApplicationEventArgs(InstallapplicationProgress.InstallFailed, -1061000, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241316)));
                    }
                    return false;
                }
                // The search is recursive. The first match replaces inPackagePath, so from here on
                // the package path points at an extracted folder rather than at the archive. An
                // empty result fails with -1061001.
                string[] strPath = Directory.GetDirectories(stagingPath, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241350), SearchOption.AllDirectories);
                if (strPath.Length <= 0)
                {
                    if (installCallback != null)
                    {
                        installCallback(this, new InstallApplicationEventArgs(InstallapplicationProgress.InstallFailed, -1061001, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241364)));
                    }
                    return false;
                }
                inPackagePath = strPath[0];
                MovePlistReferencedItems(inPackagePath, stagingPath);
            }
            else if ((Operators.CompareString(packageType, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241412), false) != 0) && (Operators.CompareString(packageType, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241424), false) != 0))
            {
                if (installCallback != null)
                {
                    installCallback(this, new InstallApplicationEventArgs(InstallapplicationProgress.InstallFailed, -1061002, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241436)));
                }
                return false;
            }

            if (installCallback != null)
            {
                installCallback(this, new InstallApplicationEventArgs(InstallapplicationProgress.OnTransfer));
            }
            // An existing device-wide AFC socket and handle are reused when mAfcSocket is
            // positive. Otherwise a service is started and an AFC connection opened here, and
            // ownConnection records that it must be closed after the upload.
            connection = mAfcSocket;
            inAFC = mAfcHandle;
            if (connection <= 0)
            {
                if (!StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241456), ref connection, false))
                {
                    if (installCallback != null)
                    {
                        installCallback(this, new InstallApplicationEventArgs(InstallapplicationProgress.InstallFailed, -1061010, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241486)));
                    }
                    return false;
                }
                if (quameVik.Device.Native.MobileDeviceNative.AFCConnectionOpen(connection, 0u, ref inAFC) != 0)
                {
                    if (installCallback != null)
                    {
                        installCallback(this, new InstallApplicationEventArgs(InstallapplicationProgress.InstallFailed, -1061010, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241508)));
                    }
                    return false;
                }
                ownConnection = true;
            }
            else
            {
                ownConnection = false;
            }

            // The remote upload folder is created if missing, so the uploads below always have a
            // parent directory.
            remoteDir = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241530);
            if (!this.IsDirectory(inAFC, remoteDir))
            {
                this.CreateDirectory(inAFC, remoteDir);
            }
            // Naming the upload with a new GUID plus the package's own extension keeps repeated
            // installs from overwriting each other's uploaded files.
            remotePath = string.Format(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241562), remoteDir, Guid.NewGuid().ToString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241592)), CallGetExtension(inPackagePath));
            copied = false;

            if (Operators.CompareString(packageType, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241598), false) == 0)
            {
                // On-device extraction is tried only for this type, and only when the device is
                // Jailbreaked, is_releasedebug() is true, or the package validates. Otherwise the
                // package is copied as it is. A result of 1 means it was extracted, 0 means fall
                // back to a plain copy, and any other value leaves copied false and fails with
                // -1061003.
                if (this.Jailbreaked || this.is_releasedebug() || this.ValidatePackage(inPackagePath))
                {
                    int unzipResult = this.UnzipFileToPhone(inAFC, inPackagePath, remotePath, transferCallback, false);
                    if (unzipResult == 1)
                    {
                        copied = true;
                    }
                    else if (unzipResult == 0)
                    {
                        // A fresh GUID name is built so the plain copy goes to a different remote
                        // path than the extraction attempt used.
                        remotePath = string.Format(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241610), remoteDir, Guid.NewGuid().ToString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241640)), CallGetExtension(inPackagePath));
                        copied = this.CopyToPhone(inAFC, inPackagePath, remotePath, transferCallback);
                    }
                }
                else
                {
                    copied = this.CopyToPhone(inAFC, inPackagePath, remotePath, transferCallback);
                }
            }
            else
            {
                copied = this.CopyToPhone(inAFC, inPackagePath, remotePath, transferCallback);
            }

            // A connection opened by this method is closed and its service stopped before the
            // upload result is checked, so the failure path below does not leave it open.
            if (ownConnection)
            {
                IntPtr afcHandle = CallGetAfcHandle(this);
                this.CloseAFCConnection(ref afcHandle, true);
                StopService(ref connection);
            }

            if (!copied)
            {
                if (installCallback != null)
                {
                    installCallback(this, new InstallApplicationEventArgs(InstallapplicationProgress.InstallFailed, -1061003, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241646)));
                }
                // From this point on, every return clears the application cache first.
                this.ApplicationCacheClear();
                return false;
            }

            error = kAMDError.kAMDSuccess;
            try
            {
                if (installCallback != null)
                {
                    installCallback(this, new InstallApplicationEventArgs(InstallapplicationProgress.OnInstall));
                }
                int installConnection = 0;
                // The install runs on its own service connection, separate from the AFC upload
                // connection.
                if (!StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241668), ref installConnection, false))
                {
                    if (installCallback != null)
                    {
                        installCallback(this, new InstallApplicationEventArgs(InstallapplicationProgress.InstallFailed, -1061010, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241742)));
                    }
                    this.ApplicationCacheClear();
                    return false;
                }
                IntPtr requestOptionsRef = IntPtr.Zero;
                // For one package type no options are passed, and the pointer stays IntPtr.Zero.
                // For the others a one-entry dictionary is converted to a CoreFoundation object
                // and released after the call.
                if (Operators.CompareString(packageType, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241764), false) != 0)
                {
                    Dictionary<object, object> requestOptions = new Dictionary<object, object>();
                    requestOptions.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241776), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241802));
                    requestOptionsRef = CoreFoundation.CFTypeFromManagedType(requestOptions);
                }
                try
                {
                    // The install request names only the file name of the uploaded package, not
                    // its full remote path.
                    error = (kAMDError) quameVik.Device.Native.MobileDeviceNative.AMDeviceInstallApplication(installConnection, CallStringToCFString(CallGetFileName(remotePath)), requestOptionsRef, IntPtr.Zero, IntPtr.Zero);
                    if (requestOptionsRef != IntPtr.Zero)
                    {
                        CoreFoundation.CFRelease(requestOptionsRef);
                    }
                    if (error == kAMDError.kAMDSuccess)
                    {
                        // The icon cache is updated only after a successful install.
                        this.SetAppIconCache(inPackagePath);
                    }
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    error = kAMDError.kAMDUndefinedError;
                    ProjectData.ClearProjectError();
                }
                // The install service is stopped whether the call succeeded or threw, because the
                // inner catch absorbs exceptions.
                StopService(ref installConnection);
                // The container restore runs after the install attempt regardless of its result,
                // except for one package type.
                if (Operators.CompareString(packageType, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241824), false) != 0)
                {
                    this.RestoreAppContainer(packageType, inPackagePath, stagingPath, installCallback, restoreCallback);
                }
            }
            catch (Exception exception2)
            {
                ProjectData.SetProjectError(exception2);
                ProjectData.ClearProjectError();
            }
            succeeded = error == kAMDError.kAMDSuccess;
            if (installCallback != null)
            {
                if (succeeded)
                {
                    installCallback(this, new InstallApplicationEventArgs(InstallapplicationProgress.Completed));
                }
                else
                {
                    // Failure reports carry the numeric error code and its enum name.
                    installCallback(this, new InstallApplicationEventArgs(InstallapplicationProgress.InstallFailed, (int) error, error.ToString()));
                }
            }
            this.ApplicationCacheClear();
            try
            {
                // The staging folder and everything extracted into it are removed. For types that
                // were not unzipped, stagingPath is "" and Directory.Exists returns false. Delete
                // errors are ignored.
                if (Directory.Exists(stagingPath))
                {
                    Directory.Delete(stagingPath, true);
                }
            }
            catch (Exception exception6)
            {
                ProjectData.SetProjectError(exception6);
                ProjectData.ClearProjectError();
            }
            return succeeded;
        }

        /// <summary>
        /// Returns true only when the uninstall call yields kAMDSuccess, and then also calls
        /// RemovePackageInfo for the bundle. LastErrMsg is left unchanged when the service cannot
        /// be started.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UninstallApplication(string inBundleIdentifier, ref string LastErrMsg)
        {
            kAMDError error = kAMDError.kAMDSuccess;
            int connection = 0;
            bool flag = false;
            IntPtr options = IntPtr.Zero;
            if (!StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241836), ref connection, false))
            {
                return flag;
            }
            error = kAMDError.kAMDSuccess;
            try
            {
                // IntPtr.Zero is passed for all three trailing arguments.
                error = (kAMDError) quameVik.Device.Native.MobileDeviceNative.AMDeviceUninstallApplication(connection, CoreFoundation.StringToCFString(inBundleIdentifier), options, options, options);
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                // error still holds its initial value here, so this message is the name of
                // kAMDSuccess.
                LastErrMsg = error.ToString();
                ProjectData.ClearProjectError();
            }
            StopService(ref connection);
            if (error == kAMDError.kAMDSuccess)
            {
                flag = true;
                RemovePackageInfo(inBundleIdentifier);
                return flag;
            }
            LastErrMsg = error.ToString();
            return flag;
        }

        /// <summary>
        /// Archives the app's payload only: container is false, payload is true, and uninstall is
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ArchiveApplication(string bundleId, TalkingStatusEventHandler StatusCallback)
        {
            return this.ArchiveApplication(bundleId, false, true, false, StatusCallback);
        }

        /// <summary>
        /// Returns true only when a response carries a status matching the success value. The
        /// request's mode value depends on the flags: container with payload, container only, and
        /// payload only each use a different value, and neither flag set returns false without
        /// sending anything. On failure a remote archive file named after the bundle is deleted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ArchiveApplication(string bundleId, bool container, bool payload, bool uninstall, TalkingStatusEventHandler StatusCallback)
        {
            bool flag = false;
            int connection = 0;
            if (!StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241910), ref connection, false))
            {
                return flag;
            }
            try
            {
                string str = "";
                if (container)
                {
                    if (payload)
                    {
                        str = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241984);
                    }
                    else
                    {
                        str = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(241994);
                    }
                }
                else
                {
                    if (!payload)
                    {
                        return false;
                    }
                    str = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242024);
                }
                Dictionary<object, object> dictionary2 = new Dictionary<object, object>();
                Dictionary<object, object> dictionary = new Dictionary<object, object>();
                // The option stored here is the inverse of uninstall.
                dictionary.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242058), !uninstall);
                dictionary.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242088), str);
                dictionary2.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242114), bundleId);
                // The outer request holds the bundle id, the options dictionary built above and a
                // fixed command value.
                dictionary2.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242160), dictionary);
                dictionary2.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242190), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242208));
                if (this.send_message_managed(connection, dictionary2))
                {
                    IDictionary<object, object> response = null;
                    // Responses are read until none is returned or a success status arrives. Each
                    // message's percent starts at 0 and is taken from the message only when
                    // present.
                    do
                    {
                        response = (Dictionary<object, object>) this.receive_message(connection);
                        if (response == null)
                        {
                            break;
                        }
                        int percent = 0;
                        if (response.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242226)))
                        {
                            percent = Conversions.ToInteger(response[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242260)]);
                        }
                        if (response.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242294)))
                        {
                            string status = response[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242310)].ToString();
                            if (StatusCallback != null)
                            {
                                StatusCallback(new TalkingStatusEventArgs(status, percent, ""));
                            }
                            // The status is lowercased before comparison. A match marks success
                            // and stops reading.
                            if (Operators.CompareString(status.ToLower(), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242326), false) == 0)
                            {
                                flag = true;
                                break;
                            }
                        }
                        else if (response.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242346)))
                        {
                            // An error response clears the result but does not stop the loop, so a
                            // later success status can still set it to true.
                            flag = false;
                            if (StatusCallback != null)
                            {
                                StatusCallback(new TalkingStatusEventArgs(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242360), percent, Conversions.ToString(response[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242374)])));
                            }
                        }
                    }
                    while (response != null);
                }
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                flag = false;
                ProjectData.ClearProjectError();
            }
            StopService(ref connection);
            // After any failure, the remote file at a path built around the bundle id is deleted
            // over AFC.
            if (!flag)
            {
                string archivePath = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242388) + bundleId + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(242434);
                this.DeleteFileByAFC(archivePath);
            }
            return flag;
        }
    }
}

/*
 * Manages the native connection lifecycle of an iOS device object: it starts and stops device
 * services over sockets, tears down every open connection, and deletes folder trees through AFC.
 * StartService and StopService form a shared pair used by KeepAliveLoop and CloseConnections.
 * mSocketInfos records the secure service connections, which StopService and CloseConnections
 * later remove. StartService serializes on mSyncObject and opens a connection and session only for
 * the length of the call when none is already open. GetFullPath normalizes device paths, and the
 * remaining members expose stored handles and capacity data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Device
{
    public partial class iPhoneDevice : DeviceFunction
    {
        /// <summary>
        /// Tears everything down in a fixed order: AFC and house-arrest connections with their
        /// service sockets, the four named service sockets, the session and connection, the two
        /// background threads, any sockets still listed in mSocketInfos, and last the native device
        /// handle. Returns true when nothing threw, including when the device was not connected and
        /// nothing was done. Any exception is recorded, cleared and turned into false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool CloseConnections()
        {
            bool result;

            try
            {
                if (IsConnected)
                {
                    BeginDisconnect();

                    // Each key is the socket handle of the service behind that AFC connection, so
                    // the AFC connection is closed before its socket. Local copies are passed by
                    // ref, so the dictionary entries keep their values.
                    foreach (KeyValuePair<int, nint> item in mAfcConnections)
                    {
                        nint connection = item.Value;
                        CloseAFCConnection(ref connection, false);
                        int handle = item.Key;
                        StopService(ref handle);
                    }

                    // Each house-arrest client follows the same close-then-stop order: its AFC
                    // connection first, then its input socket.
                    foreach (var value in mHouseArrestClients.Values)
                    {
                        var client = value;
                        CloseAFCConnection(ref client.hAfc, false);
                        StopService(ref client.inSocket);
                    }

                    if (mFileSharingPackages != null)
                    {
                        mFileSharingPackages.Clear();
                        mFileSharingPackages = null;
                    }

                    StopService(ref mMobileSyncSocket);
                    StopService(ref mNotificationSocket);
                    StopService(ref mSpringboardSocket);
                    StopService(ref mScreenshotSocket);
                    StopSession();
                    Disconnect();
                    // Threads are aborted only after the session and connection are gone. An
                    // exception from Abort is recorded and cleared so shutdown continues with the
                    // next step.
                    if (mWorkerThread != null && mWorkerThread.ThreadState != ThreadState.Stopped)
                    {
                        try
                        {
                            mWorkerThread.Abort();
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                            ProjectData.ClearProjectError();
                        }
                    }

                    if (mWifiThread != null && mWifiThread.ThreadState != ThreadState.Stopped)
                    {
                        try
                        {
                            mWifiThread.Abort();
                        }
                        catch (Exception ex2)
                        {
                            ProjectData.SetProjectError(ex2);
                            ProjectData.ClearProjectError();
                        }
                    }

                    // The keys are copied first because StopService removes entries from
                    // mSocketInfos, and removing while enumerating its Keys would throw.
                    var list = new List<int>();
                    foreach (int key in mSocketInfos.Keys)
                    {
                        list.Add(key);
                    }

                    foreach (int item2 in list)
                    {
                        int handle = item2;
                        StopService(ref handle);
                    }

                    // The native handle is released only after every service and the connection
                    // have been closed. mIsInfoLoaded is then reset so the loaded-info flag no
                    // longer holds for this device.
                    if (mDeviceHandle != IntPtr.Zero)
                        quameVik.Device.Native.MobileDeviceNative.AMDeviceRelease(mDeviceHandle);
                    mIsInfoLoaded = false;
                }

                result = true;
            }
            catch (Exception ex3)
            {
                ProjectData.SetProjectError(ex3);
                result = false;
                ProjectData.ClearProjectError();
            }

            return result;
        }

        /// <summary>
        /// Probes the device every 3000 ms by starting "SuccessInitialSetup" as a temporary start
        /// and closing it at once. The loop has no exit condition, so it ends only when something
        /// inside it throws, for example when the thread is aborted; that exception is recorded and
        /// cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void KeepAliveLoop()
        {
            try
            {
                while (true)
                {
                    // Reset on every pass because StartService returns true at once, without
                    // starting anything, when handle is already positive.
                    var handle = 0;
                    if (StartService("SuccessInitialSetup", ref handle, true))
                        StopService(ref handle);
                    Thread.Sleep(3000);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Starts a named service and returns its socket in handle. If no connection exists it
        /// connects first and disconnects at the end. If no session is active it starts one and
        /// stops it after the service start, so anything it opens lasts only for this call. A
        /// failed session start gets one retry after a disconnect and reconnect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool StartService(string serviceName, ref int handle, bool isTemporary = false)
        {
            bool result = false;
            bool retried = false;
            lock (mSyncObject)
            {
                // Callers must pass 0 or less to get a new service; any positive handle counts as
                // already started and is not checked.
                if (handle > 0)
                    return true;

                bool connected = false;
                bool sessionStarted = false;
                kAMDError error = kAMDError.kAMDSuccess;
                bool needConnect = !mIsConnected;
                bool ready = false;

                // Runs at most twice. Example: the device is already connected but StartSession
                // fails. The first pass disconnects and sets retried and needConnect. The second
                // pass reconnects, and a second failure breaks with ready false, so result stays
                // false. Because connected is now true, that connection is closed below.
                while (true)
                {
                    if (needConnect)
                    {
                        // A failed Connect returns false immediately; no session has been opened
                        // in this pass.
                        error = Connect();
                        if (error != kAMDError.kAMDSuccess)
                            return result;
                        connected = true;
                    }

                    // When mIsSessionStarted is set, no new session is started, and so none is ended below.
                    if (mIsSessionStarted)
                    {
                        ready = true;
                        break;
                    }

                    error = StartSession(isTemporary);
                    if (error == kAMDError.kAMDSuccess)
                    {
                        sessionStarted = true;
                        ready = true;
                        break;
                    }

                    if (retried)
                        break;

                    Disconnect();
                    retried = true;
                    needConnect = true;
                }

                if (ready)
                {
                    // The secure start is tried only with mIsDriverV89. If it is skipped or
                    // returns nonzero, the plain AMDeviceStartService call is used instead. If the
                    // secure start succeeds but yields no positive socket, there is no fallback
                    // and result stays false.
                    nint connection = IntPtr.Zero;
                    // On the first path, the new handle is recorded in mSocketInfos only for
                    // non-temporary starts, so temporary probes are not closed again on
                    // disconnect.
                    if (mIsDriverV89 &&
                        quameVik.Device.Native.MobileDeviceNative.AMDeviceSecureStartService(mDeviceHandle, CoreFoundation.StringToCFString(serviceName),
                            IntPtr.Zero, ref connection) == 0)
                    {
                        // The socket is stored in handle before the check, so a non-positive value
                        // still reaches the caller.
                        handle = quameVik.Device.Native.MobileDeviceNative.AMDServiceConnectionGetSocket(connection);
                        if (handle > 0)
                        {
                            if (!isTemporary)
                            {
                                var info = new ServiceInfo();
                                info.hService = connection;
                                info.SecureIOContext = quameVik.Device.Native.MobileDeviceNative.AMDServiceConnectionGetSecureIOContext(connection);
                                mSocketInfos[handle] = info;
                            }

                            result = true;
                        }
                    }
                    else
                    {
                        // On success the started socket is already in handle through the ref
                        // argument.
                        error = (kAMDError)quameVik.Device.Native.MobileDeviceNative.AMDeviceStartService(mDeviceHandle,
                            CoreFoundation.StringToCFString(serviceName), ref handle, IntPtr.Zero);
                        if (error == kAMDError.kAMDSuccess)
                            result = true;
                    }

                    // Only a session started in this call is stopped; a session that was active
                    // before the call stays open.
                    if (sessionStarted)
                    {
                        StopSession();
                    }
                }

                if (connected)
                {
                    Disconnect();
                }
            }

            return result;
        }

        /// <summary>
        /// Closes a service socket and always resets handle to 0, so repeated calls with the same
        /// variable do nothing. A handle of 0 or less is only normalized and reports success.
        /// Otherwise the result is closesocket's return value cast to kAMDError, and any
        /// mSocketInfos entry for the socket is removed. If that throws, the exception is recorded
        /// and cleared, and result stays at success.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private kAMDError StopService(ref int handle)
        {
            checked
            {
                kAMDError result = kAMDError.kAMDSuccess;
                if (handle <= 0)
                {
                    handle = 0;
                    result = kAMDError.kAMDSuccess;
                }
                else
                {
                    try
                    {
                        result = (kAMDError)quameVik.Device.Native.MobileDeviceNative.closesocket(handle);
                        if (mSocketInfos.ContainsKey(handle))
                            mSocketInfos.Remove(handle);
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }

                    handle = 0;
                }

                return result;
            }
        }

        /// <summary>
        /// Deletes a directory tree over the AFC connection: it lists the entries, deletes the
        /// files, recurses into each subfolder, then deletes the directory itself. The handler is
        /// called before each file and before the directory. Setting Cancel returns false, and that
        /// false propagates up through every recursive level. It also returns false if the device
        /// disconnects or the directory cannot be opened.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DeleteDirectoryContent(nint afcHandle, string path, FileDeleteHandler handler)
        {
            if (!IsConnected)
            {
                return false;
            }

            nint afcDirectory = default(nint);
            kAMDError errorCode = kAMDError.kAMDSuccess;
            // The UTF-8 native copy of path is needed only by the open call and is freed right
            // after it.
            nint pathPointer = CoreFoundation.StringToHeap(path, Encoding.UTF8);
            errorCode = (kAMDError)quameVik.Device.Native.MobileDeviceNative.AFCDirectoryOpen(afcHandle, pathPointer, ref afcDirectory);
            Marshal.FreeHGlobal(pathPointer);
            if (errorCode != kAMDError.kAMDSuccess)
            {
                return false;
            }

            string text = null;
            var folders = new List<string>();
            var files = new List<string>();
            var fileDeleteEventArgs = new FileDeleteEventArgs(path);

            // A continue jumps to the while test. So a null entry ends the listing, while skipped
            // names go on to the next read.
            do
            {
                if (!IsConnected)
                {
                    return false;
                }

                CheckQuitState();
                quameVik.Device.Native.MobileDeviceNative.ReadDirectoryEntry(afcHandle, afcDirectory, ref text);
                // Null, "." and the second compared name are never added to either list.
                if (text == null ||
                    Operators.CompareString(text, ".", false) == 0 ||
                    Operators.CompareString(text, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234230), false) == 0)
                {
                    continue;
                }

                string folder;
                // Which format is used depends on whether path's last '/' is its final character.
                if (path.LastIndexOf('/') != path.Length - 1)
                {
                    folder = string.Format(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234254), path, text);
                }
                else
                {
                    folder = string.Format(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234238), path, text);
                }

                // Each entry costs an extra IsDirectory call on the same AFC handle to decide
                // which list it joins.
                if (IsDirectory(afcHandle, folder))
                {
                    folders.Add(folder);
                }
                else
                {
                    files.Add(folder);
                }
            } while (text != null);

            // The listing is complete and closed before anything is deleted.
            quameVik.Device.Native.MobileDeviceNative.AFCDirectoryClose(afcHandle, afcDirectory);

            // Files are deleted before subfolders are walked. One FileDeleteEventArgs object is
            // reused, with FilePath overwritten each time. Application.DoEvents pumps the UI
            // message loop before each delete.
            foreach (string file in files)
            {
                if (handler != null)
                {
                    fileDeleteEventArgs.FilePath = file;
                    handler(fileDeleteEventArgs);
                    if (fileDeleteEventArgs.Cancel)
                    {
                        return false;
                    }
                }

                Application.DoEvents();
                DeleteFile(afcHandle, file);
            }

            foreach (string item in folders)
            {
                if (!DeleteDirectoryContent(afcHandle, item, handler))
                {
                    return false;
                }
            }

            // The directory itself is offered to the handler and deleted last, after its files and
            // every subfolder.
            if (handler != null)
            {
                fileDeleteEventArgs.FilePath = path;
                handler(fileDeleteEventArgs);
                if (fileDeleteEventArgs.Cancel)
                {
                    return false;
                }
            }

            CheckQuitState();
            DeleteFile(afcHandle, path);
            return true;
        }

        /// <summary>
        /// Builds an absolute, normalized device path. A null or empty root becomes
        /// "/private/var/mobile/", and a null or empty path becomes "/Documents/". A path starting
        /// with '/' is used as it is and root is ignored, so the default path never uses root.
        /// Otherwise path is joined after root before splitting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetFullPath(string root, string path)
        {
            string result = "";
            if (root == null || Operators.CompareString(root, string.Empty, false) == 0)
            {
                root = "/private/var/mobile/";
            }

            if (path == null || Operators.CompareString(path, string.Empty, false) == 0)
            {
                path = "/Documents/";
            }

            string[] array;
            if (path[0] == '/')
            {
                array = path.Split('/');
            }
            else if (root[0] == '/')
            {
                array = string.Concat(root, "/", path).Split('/');
            }
            else
            {
                array = string.Concat(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234290), root,
                    f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234296), path).Split('/');
            }

            // Kept segments are stored from index 1 upward because num is incremented before each
            // store. Index 0 stays null, so the join below starts with an empty element.
            var array2 = new string[array.Length - 1 + 1];
            var num = 0;
            for (var index = 0; index <= array.Length - 1; index++)
            {
                // ".." drops the last kept segment but never goes above the root. Empty segments
                // from repeated or edge slashes are dropped, as are segments equal to the string
                // from WVBxsgea6(234310).
                if (Operators.CompareString(array[index], "..", false) == 0)
                {
                    if (num > 0) num--;
                    continue;
                }

                if (Operators.CompareString(array[index], f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(234310), false) == 0)
                {
                    continue;
                }

                if (Operators.CompareString(array[index], "", false) != 0)
                {
                    num++;
                    array2[num] = array[index];
                }
            }

            // Example: "/a/../b" splits into "", "a", "..", "b". "a" is kept at index 1, ".."
            // lowers num to 0, and "b" then takes index 1. Join over indexes 0 and 1 gives "/b",
            // the prefix makes "//b", and Replace yields "/b". With nothing kept the result is
            // "/". The default "/Documents/" becomes "/Documents", without the trailing slash.
            result = "/" + string.Join("/", array2, 0, num + 1);
            result = result.Replace("//", "/");
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal nint GetDeviceHandle()
        {
            return mDeviceHandle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal nint GetAfcHandle()
        {
            return mServiceAfcHandle;
        }

        /// <summary>
        /// Returns the mCapacityInfo instance itself, so this object sees any change a caller makes
        /// to the dictionary.
        /// </summary>
        public Dictionary<CapacityInfoKey, long> DictCapacity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mCapacityInfo;
            }
        }
    }
}

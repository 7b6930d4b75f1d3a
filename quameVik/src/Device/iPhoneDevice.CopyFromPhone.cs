/*
 * Copies files and folders from a connected iPhone over an AFC handle, either to disk or into
 * memory, and manages the device connection, session, per-socket AFC connections and recovery
 * entry. CopyFromPhone recurses through directories, streams each file in buffer-sized chunks and
 * reports progress to a callback that can cancel, with one cancel flag shared by reference across
 * the whole recursion. ReadFileFromPhone uses the same read loop but fills a MemoryStream.
 * Connect/Disconnect and StartSession/StopSession keep the mIsConnected and mIsSessionStarted
 * flags in step with the native calls. DeviceEnterRecovery opens a connection and a session only
 * if needed, then closes only what it opened.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.Device.Native;

namespace quameVik.Device
{
    public partial class iPhoneDevice : DeviceFunction
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CopyFromPhone(IntPtr afcHandle, string FilePath, string DestinationFilePath, DataTransferEventHandler transferCallback, ref List<string> OutputFiles, ref bool isCanceled)
        {
            // Each chunk read from the phone fills at most this whole buffer, which is mBufferSize
            // + 1 bytes.
            byte[] data = new byte[this.mBufferSize + 1];
            bool result = true;
            //Remove an old file at the destination before copying.
            if (File.Exists(DestinationFilePath))
            {
                try
                {
                    File.Delete(DestinationFilePath);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            if (!Exists(afcHandle, FilePath))
            {
                return false;
            }
            // For example, "/DCIM/100APPLE/IMG_0001.JPG" copied to "C:/out/" gives sourceFileName
            // "IMG_0001.JPG" and destination "C:/out/IMG_0001.JPG".
            int num = FilePath.LastIndexOf("/");
            //Name gets the portion of the file path without the directory portion.
            string sourceFileName = FilePath.Substring(num + 1);
            if (DestinationFilePath.EndsWith("/"))
            {
                DestinationFilePath += sourceFileName;
            }
            iPhoneFileInfo sFileInfo = null;
            //Check if we need to copy a directory.
            if (IsDirectory(afcHandle, FilePath, ref sFileInfo))
            {
                if (!Directory.Exists(DestinationFilePath))
                {
                    Directory.CreateDirectory(DestinationFilePath);
                }
                if (OutputFiles != null)
                {
                    OutputFiles.Add(DestinationFilePath);
                }
                // The trailing "/" makes each recursive call append the child's own name to this
                // folder.
                string tmpFilePath = DestinationFilePath + "/";
                string[] files = GetFiles(afcHandle, FilePath);
                // A failed child only clears result, so its siblings are still copied. A cancel
                // returns at once.
                for (int i = 0; i < files.Length; i++)
                {
                    if (!this.CopyFromPhone(afcHandle, FilePath.TrimEnd('/') + "/" + files[i], tmpFilePath, transferCallback, ref OutputFiles, ref isCanceled))
                    {
                        result = false;
                    }
                    if (isCanceled)
                    {
                        return result;
                    }
                }
                string[] directories = GetDirectories(afcHandle, FilePath);
                for (int i = 0; i < directories.Length; i++)
                {
                    if (!this.CopyFromPhone(afcHandle, FilePath.TrimEnd('/') + "/" + directories[i], tmpFilePath, transferCallback, ref OutputFiles, ref isCanceled))
                    {
                        result = false;
                    }
                    if (isCanceled)
                    {
                        break;
                    }
                }
                return result;
            }
            DataTransferEventArgs args = new DataTransferEventArgs(FilePath, DestinationFilePath);
            try
            {
                // A link is followed by reading its target. An absolute target is used as is, and
                // a relative one is joined to the directory name of the link's path.
                if (sFileInfo.LinkTarget.Length > 0)
                {
                    if (sFileInfo.LinkTarget.StartsWith("/"))
                    {
                        FilePath = sFileInfo.LinkTarget;
                    }
                    else
                    {
                        FilePath = GetDirectoryName(FilePath) + "/" + sFileInfo.LinkTarget;
                    }
                }
                using (FileStream fileStream = File.Create(DestinationFilePath))
                {
                    iPhoneFile phoneFile = iPhoneFile.OpenRead(this, afcHandle, FilePath);
                    int count = phoneFile.Read(data, 0, data.Length);
                    // DateAndTime.Timer counts seconds, so the rate below is in bytes per second.
                    double num3 = DateAndTime.Timer;
                    long num4 = 0;
                    int transRate = 0;
                    args.FileSize = this.FileSize(afcHandle, FilePath);
                    try
                    {
                        while (count > 0)
                        {
                            if (transferCallback != null)
                            {
                                // num4 adds up the bytes since the last rate sample. Once at least
                                // a second has passed, the rate is recomputed and the window
                                // restarts. For example, 3,000,000 bytes over 1.5 s gives
                                // transRate 2,000,000, which is reported until the next sample.
                                num4 = checked(num4 + count);
                                double timer = DateAndTime.Timer - num3;
                                if (timer >= 1)
                                {
                                    // Conversion.Int takes the floor of the bytes-per-second
                                    // quotient before converting it to int.
                                    transRate = Conversions.ToInteger(Conversion.Int(unchecked(num4 / timer)));
                                    num3 = DateAndTime.Timer;
                                    num4 = 0;
                                }
                                args.Speed = transRate;
                                args.LastTransSize = count;
                                // The callback runs before the chunk is written, so a cancel here
                                // drops the chunk that was just read.
                                transferCallback(args);
                                if (args.Cancel)
                                {
                                    isCanceled = true;
                                    result = false;
                                    break;
                                }
                            }
                            // TransSize grows by each written chunk, giving the running total that
                            // the next callback sees.
                            fileStream.Write(data, 0, count);
                            args.TransSize = args.TransSize + count;
                            count = phoneFile.Read(data, 0, data.Length);
                        }
                        phoneFile.Close();
                        // After the loop ends, the args are set so that the final callback below
                        // reports the full file size and no pending chunk.
                        args.LastTransSize = 0;
                        args.TransSize = args.FileSize;
                    }
                    catch (Exception)
                    {
                        // A read or write error closes the phone file and marks failure, but the
                        // partly written file stays unless the transfer was also canceled.
                        if (phoneFile != null)
                        {
                            phoneFile.Close();
                        }
                        result = false;
                    }
                }
                //Remove the partly written file when the transfer was canceled.
                if (args.Cancel)
                {
                    try
                    {
                        if (File.Exists(DestinationFilePath))
                        {
                            File.Delete(DestinationFilePath);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
                try
                {
                    // An exception outside the inner try, for example from File.Create or
                    // OpenRead, removes the destination only if nothing was written to it.
                    if (File.Exists(DestinationFilePath) && new FileInfo(DestinationFilePath).Length == 0)
                    {
                        File.Delete(DestinationFilePath);
                    }
                }
                catch (Exception)
                {
                }
                result = false;
            }
            if (transferCallback != null)
            {
                // The callback gets one last event per file, whether the copy succeeded, failed or
                // was canceled.
                transferCallback(args);
            }
            if (result && OutputFiles != null)
            {
                OutputFiles.Add(DestinationFilePath);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MemoryStream ReadFileFromPhone(string fileOnPhone)
        {
            return this.ReadFileFromPhone(this.mServiceAfcHandle, fileOnPhone, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MemoryStream ReadFileFromPhone(string fileOnPhone, DataTransferEventHandler progressCallback)
        {
            return this.ReadFileFromPhone(this.mServiceAfcHandle, fileOnPhone, progressCallback);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MemoryStream ReadFileFromPhone(IntPtr afcHandle, string fileOnPhone, DataTransferEventHandler progressCallback)
        {
            //Init
            iPhoneFileInfo sFileInfo = null;
            byte[] data = new byte[this.mBufferSize + 1];
            MemoryStream memoryStream = null;
            if (!this.Exists(afcHandle, fileOnPhone))
            {
                return null;
            }
            if (this.IsDirectory(afcHandle, fileOnPhone, ref sFileInfo))
            {
                return memoryStream;
            }
            DataTransferEventArgs args = new DataTransferEventArgs(fileOnPhone, "");
            try
            {
                // Unlike CopyFromPhone, this always resolves the link target relative to the
                // link's directory.
                if (sFileInfo.LinkTarget.Length > 0)
                {
                    fileOnPhone = GetDirectoryName(fileOnPhone) + "/" + sFileInfo.LinkTarget;
                }
                iPhoneFile fileInfo = iPhoneFile.OpenRead(this, afcHandle, fileOnPhone);
                int count = fileInfo.Read(data, 0, data.Length);
                double tickCount = DateAndTime.Timer;
                long transRate = 0;
                int transSpeed = 0;
                args.FileSize = FileSize(afcHandle, fileOnPhone);
                memoryStream = new MemoryStream();
                try
                {
                    while (count > 0)
                    {
                        if (progressCallback != null)
                        {
                            transRate = checked(transRate + count);
                            double timer = DateAndTime.Timer - tickCount;
                            // Same one-second sampling as in CopyFromPhone, but the
                            // bytes-per-second value is rounded with Math.Round instead of
                            // floored.
                            if (timer >= 1)
                            {
                                transSpeed = Conversions.ToInteger(Math.Round(transRate / timer));
                                tickCount = DateAndTime.Timer;
                                transRate = 0;
                            }
                            args.Speed = transSpeed;
                            args.LastTransSize = count;
                            progressCallback(args);
                            if (args.Cancel)
                            {
                                break;
                            }
                        }
                        memoryStream.Write(data, 0, count);
                        count = fileInfo.Read(data, 0, data.Length);
                        // TransSize is increased by the count of the chunk just read, before that
                        // chunk is written on the next pass.
                        args.TransSize = args.TransSize + count;
                    }
                    fileInfo.Close();
                    args.TransSize = args.FileSize;
                }
                catch (Exception)
                {
                    if (fileInfo != null)
                    {
                        fileInfo.Close();
                    }
                }
            }
            catch (Exception)
            {
            }
            if (progressCallback == null)
            {
                return memoryStream;
            }
            progressCallback(args);
            return memoryStream;
        }

        //This function opens the connection from the iPhone Device to the host machine so it can read and download files.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IntPtr CreateMobileConnection(ref int inSocket)
        {
            if (!this.StartService("com.apple.mobile.file_relay", ref inSocket, false))
            {
                return IntPtr.Zero;
            }
            return this.OpenAFCConnection(inSocket, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public kAMDError CloseMobileConnection(ref int inSocket)
        {
            kAMDError kAMDError;
            if (this.mAfcConnections.ContainsKey(inSocket))
            {
                IntPtr handle = this.mAfcConnections[inSocket];
                this.CloseAFCConnection(ref handle, true);
                this.mAfcConnections[inSocket] = handle;
                // Removing the entry means a later lookup for this socket no longer finds the
                // closed handle.
                this.mAfcConnections.Remove(inSocket);
            }
            kAMDError = this.StopService(ref inSocket);
            return kAMDError;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public kAMDError Connect()
        {
            kAMDError connectResult = kAMDError.kAMDSuccess;
            try
            {
                if (!this.mIsConnected)
                {
                    connectResult = (kAMDError)MobileDeviceNative.AMDeviceConnect(this.mDeviceHandle);
                    if (connectResult == kAMDError.kAMDSuccess)
                    {
                        this.mIsConnected = true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return connectResult;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public kAMDError Disconnect()
        {
            kAMDError result = kAMDError.kAMDSuccess;
            // The flag is cleared before the native call, so it stays false even if disconnecting
            // throws or fails.
            this.mIsConnected = false;
            try
            {
                result = (kAMDError)MobileDeviceNative.AMDeviceDisconnect(this.mDeviceHandle);
            }
            catch (Exception)
            {
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public kAMDError StartSession(bool blnHeartbeat = false)
        {
            kAMDError result;
            kAMDError kAMDError = kAMDError.kAMDSuccess;
            try
            {
                if (!this.mIsSessionStarted)
                {
                    kAMDError = (kAMDError)MobileDeviceNative.AMDeviceStartSession(this.mDeviceHandle);
                    result = kAMDError;
                    // The retry runs only if both pairing and pairing validation return 0.
                    // Otherwise the kAMDInvalidHostIDError code is returned.
                    if (result == kAMDError.kAMDInvalidHostIDError)
                    {
                        //Pair again and retry when the device does not know this host.
                        if (MobileDeviceNative.AMDevicePair(this.mDeviceHandle) == 0 && MobileDeviceNative.AMDeviceValidatePairing(this.mDeviceHandle) == 0)
                        {
                            kAMDError = (kAMDError)MobileDeviceNative.AMDeviceStartSession(this.mDeviceHandle);
                            if (kAMDError == kAMDError.kAMDSuccess)
                            {
                                this.mIsSessionStarted = true;
                            }
                        }
                    }
                    else if (result == kAMDError.kAMDSuccess)
                    {
                        this.mIsSessionStarted = true;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Returns the code of the last start attempt made.
            return kAMDError;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public kAMDError StopSession()
        {
            kAMDError empty = kAMDError.kAMDSuccess;
            // As in Disconnect, the session flag is cleared whether or not the native stop
            // succeeds.
            this.mIsSessionStarted = false;
            try
            {
                empty = (kAMDError)MobileDeviceNative.AMDeviceStopSession(this.mDeviceHandle);
            }
            catch (Exception)
            {
            }
            return empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeviceEnterRecovery()
        {
            bool flag = false;
            kAMDError kAMDError;
            try
            {
                bool flag2 = false;
                bool flag3 = false;
                kAMDError = kAMDError.kAMDSuccess;
                if (!this.mIsConnected)
                {
                    kAMDError = this.Connect();
                    if (kAMDError != kAMDError.kAMDSuccess)
                    {
                        return flag;
                    }
                    // flag2 and flag3 record whether this method opened the connection or the
                    // session itself, so only those are closed afterwards and a caller's existing
                    // connection or session is left open.
                    flag2 = true;
                }
                bool canEnter = true;
                if (!this.mIsSessionStarted)
                {
                    kAMDError = this.StartSession(false);
                    if (kAMDError == kAMDError.kAMDSuccess)
                    {
                        flag3 = true;
                    }
                    else
                    {
                        // If the session cannot start, recovery is not attempted, but a connection
                        // opened here is still closed below.
                        canEnter = false;
                    }
                }
                if (canEnter)
                {
                    kAMDError = (kAMDError)MobileDeviceNative.AMDeviceEnterRecovery(this.mDeviceHandle);
                    if (kAMDError == kAMDError.kAMDSuccess)
                    {
                        flag = true;
                    }
                    if (flag3)
                    {
                        // The session is stopped before the disconnect, since the session was
                        // started on that connection.
                        this.StopSession();
                    }
                }
                if (flag2)
                {
                    this.Disconnect();
                }
            }
            catch (Exception)
            {
            }
            return flag;
        }
    }
}

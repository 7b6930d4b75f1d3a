/*
 * Exposes a single file on a connected device as a .NET Stream by wrapping a native AFC file
 * handle. The static Open methods turn a FileAccess into a read-only or write-only mode, pass the
 * path to AFCFileRefOpen as a temporary UTF-8 unmanaged buffer, and wrap the returned handle.
 * Every later call (read, write, seek, tell, lock, flush, close) passes both the AFC connection
 * handle and that file handle back to the native layer. Length is taken from a stat of the stored
 * path through the device, not from the open handle. Close zeroes the handle, so calling it again
 * does nothing.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using quameVik.Device.Native;

namespace quameVik.Device
{
    public partial class iPhoneFile : Stream
    {

        private iPhoneFileMode _Mode;
        /// <summary>
        /// Native file reference from AFCFileRefOpen; 0 marks the stream as closed.
        /// </summary>
        private long _FileHandle;
        private iPhoneDevice _Phone;
        /// <summary>
        /// Path as opened, including any prefix that OpenByAFC added; GetFileInfo stats this path
        /// for Length.
        /// </summary>
        private string _Filename = "";
        /// <summary>
        /// The AFC connection the file handle was opened on; the file handle is passed to native
        /// calls together with this connection.
        /// </summary>
        private IntPtr _AfcHandle;


        private iPhoneFile(iPhoneDevice phone, IntPtr afcHandle, long handle, iPhoneFileMode mode, string strPath)
            : base()
        {
            _AfcHandle = afcHandle;
            _Mode = mode;
            _FileHandle = handle;
            _Phone = phone;
            _Filename = strPath;
        }

        public override bool CanRead
        {
            get { return _Mode == iPhoneFileMode.ReadOnly; }
        }

        public override bool CanSeek
        {
            get { return true; }
        }

        public override bool CanTimeout
        {
            get { return true; }
        }

        public override bool CanWrite
        {
            get
            {
                return _Mode == iPhoneFileMode.WriteOnly;
            }
        }

        public override long Length
        {
            // Each read asks the device to stat the file again, so it reflects the size on the
            // device at that moment.
            get { return this.GetFileInfo().st_size; }
        }

        public override long Position
        {
            get
            {
                long p = 0;
                // Asks the native layer for the current offset of the handle.
                MobileDeviceNative.AFCFileRefTell(_AfcHandle, _FileHandle, ref p);
                return p;
            }
            set
            {
                this.Seek(value, SeekOrigin.Begin);
            }
        }

        public override void SetLength(long value)
        {
            // The checked cast throws OverflowException for negative sizes or sizes above
            // uint.MaxValue instead of wrapping.
            int r = MobileDeviceNative.AFCFileRefSetFileSize(_AfcHandle, _FileHandle, checked((uint)value));

        }

        public iPhoneFileInfo GetFileInfo()
        {
            return _Phone.GetFileInfo(_AfcHandle, _Filename);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the native handle only on explicit disposal.
            if (disposing)
                this.Close();
            base.Dispose(disposing);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {

            // With offset 0 the native call fills the caller's array directly; otherwise it reads
            // into a scratch array of count bytes and copies afterwards.
            byte[] tmp;
            if (offset != 0)
                tmp = new byte[count - 1 + 1];
            else
                tmp = buffer;

            uint len = (uint)count;
            // On return len holds the bytes actually read, which may be fewer than count; for
            // offset 10, count 100 and len 40, bytes land in buffer[10..49].
            int r = MobileDeviceNative.AFCFileRefRead(_AfcHandle, _FileHandle, tmp, ref len);

            // Any nonzero native code becomes an IOException carrying that code.
            if (r != 0)
                throw new IOException("Error in read file: " + r.ToString());

            if (tmp != buffer)
            {
                Buffer.BlockCopy(tmp, 0, buffer, offset, (int)len);
            }

            return (int)len;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {

            byte[] tmp;
            // The native call always writes from index 0, so a nonzero offset needs the slice
            // copied into a scratch array first.
            if (offset == 0)
            {
                tmp = buffer;
            }
            else
            {
                tmp = new byte[count - 1 + 1];
                Buffer.BlockCopy(buffer, offset, tmp, 0, count);
            }


            uint len = (uint)count;
            int r = MobileDeviceNative.AFCFileRefWrite(_AfcHandle, _FileHandle, tmp, len);

            return;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            // SeekOrigin Begin, Current and End (0, 1, 2) are passed as the native origin; the
            // resulting offset is then read back through Position.
            int r = MobileDeviceNative.AFCFileRefSeek(_AfcHandle, _FileHandle, offset, (uint)(int)origin);
            return this.Position;
        }

        public override void Flush()
        {
            MobileDeviceNative.AFCFlushData(_AfcHandle, _FileHandle);
        }

        public void Lock(int tries)
        {
            int li = 1;
            int r = 0;

            // Makes up to tries attempts, sleeping 250 ms after each failure; with tries = 3 and
            // every attempt failing, that totals 750 ms, and tries <= 0 makes no attempt.
            while (li <= tries)
            {
                r = MobileDeviceNative.AFCFileRefLock(_AfcHandle, _FileHandle);
                if (r == 0)
                    break;
                Thread.Sleep(250);
                li += 1;
            }
        }

        public void Unlock()
        {
            int r = MobileDeviceNative.AFCFileRefUnlock(_AfcHandle, _FileHandle);
        }

        public override void Close()
        {
            // Zeroing the handle after closing makes Close and Dispose safe to repeat.
            if (_FileHandle != 0L)
            {
                MobileDeviceNative.AFCFileRefClose(_AfcHandle, _FileHandle);
                _FileHandle = 0L;
            }
        }

        public static iPhoneFile Open(iPhoneDevice phone, string path, FileAccess openmode)
        {
            return Open(phone, phone.GetAfcHandle(), path, openmode);
        }

        public static iPhoneFile Open(iPhoneDevice phone, IntPtr afcHandle, string path, FileAccess openmode)
        {
            int afcMode = 0;

            // ReadWrite is opened read-only, so such a stream has CanWrite false; values outside
            // Read, ReadWrite and Write throw.
            switch (openmode)
            {
                case FileAccess.Read:
                case FileAccess.ReadWrite:
                    {
                        afcMode = (int)iPhoneFileMode.ReadOnly;
                        break;
                    }

                case FileAccess.Write:
                    {
                        afcMode = (int)iPhoneFileMode.WriteOnly;
                        break;
                    }

                default:
                    {
                        throw new NotImplementedException("Unknown File Access Mode");
                    }
            }

            IntPtr copathname = CoreFoundation.StringToHeap(path, Encoding.UTF8);
            long handle = 0;
            int err = MobileDeviceNative.AFCFileRefOpen(afcHandle, copathname, afcMode, 0, ref handle);
            // The unmanaged path copy is freed right after the open call, whether or not it
            // succeeded.
            CoreFoundation.FreeCoTaskMem(copathname);

            if ((err != 0))
                throw new IOException("Error in file open. return code: " + err.ToString() + " , filename: " + path);

            // The mode stored here decides CanRead and CanWrite.
            return new iPhoneFile(phone, afcHandle, handle, (iPhoneFileMode)afcMode, path);
        }

        public static iPhoneFile OpenByAFC(iPhoneDevice phone, string path, FileAccess openmode)
        {
            int afcMode = 0;
            IntPtr msAfc = IntPtr.Zero;

            switch (openmode)
            {
                case FileAccess.Read:
                case FileAccess.ReadWrite:
                    {
                        afcMode = (int)iPhoneFileMode.ReadOnly;
                        break;
                    }

                case FileAccess.Write:
                    {
                        afcMode = (int)iPhoneFileMode.WriteOnly;
                        break;
                    }

                default:
                    {
                        throw new NotImplementedException("Unknown File Access Mode");
                    }
            }

            IntPtr cpath = IntPtr.Zero;
            long handle = 0;
            int err = 0;

            try
            {
                // Tries the media connection first with the path as given.
                msAfc = phone.MobileAfcHandle;

                cpath = CoreFoundation.StringToHeap(path, Encoding.UTF8);
                err = MobileDeviceNative.AFCFileRefOpen(msAfc, cpath, afcMode, 0, ref handle);
                CoreFoundation.FreeCoTaskMem(cpath);

                // On a jailbroken device a failed open is retried on the default connection with
                // the path placed under /var/root/Media; the error message then shows the prefixed
                // path.
                if (err != 0 && phone.Jailbreaked)
                {
                    msAfc = phone.DefaultAfcHandle;
                    path = "/var/root/Media" + path;
                    cpath = CoreFoundation.StringToHeap(path, Encoding.UTF8);
                    err = MobileDeviceNative.AFCFileRefOpen(msAfc, cpath, afcMode, 0, ref handle);
                    CoreFoundation.FreeCoTaskMem(cpath);
                }
            }
            catch (Exception)
            {
                // Any exception during either attempt is reported as return code -1 through the
                // IOException below.
                err = -1;
            }

            if (err != 0)
                throw new IOException("Error in file open. return code: " + err.ToString() + " , filename: " + path);

            // The stream keeps whichever connection the successful open used.
            return new iPhoneFile(phone, msAfc, handle, (iPhoneFileMode)afcMode, path);
        }

        public static iPhoneFile OpenRead(iPhoneDevice phone, string path)
        {
            return (iPhoneFile)iPhoneFile.Open(phone, phone.GetAfcHandle(), path, FileAccess.Read);
        }

        public static iPhoneFile OpenRead(iPhoneDevice phone, IntPtr afcHandle, string path)
        {
            return iPhoneFile.Open(phone, afcHandle, path, FileAccess.Read);
        }

        public static iPhoneFile OpenWrite(iPhoneDevice phone, string path)
        {
            return (iPhoneFile)iPhoneFile.Open(phone, phone.GetAfcHandle(), path, FileAccess.Write);
        }

        public static iPhoneFile OpenWrite(iPhoneDevice phone, IntPtr afcHandle, string path)
        {
            return (iPhoneFile)iPhoneFile.Open(phone, afcHandle, path, FileAccess.Write);
        }

    }
}

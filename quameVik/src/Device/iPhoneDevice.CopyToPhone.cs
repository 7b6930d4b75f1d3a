/*
 * Copies files or whole folder trees from the PC to the device over an AFC handle, and pulls files
 * back through a matching set of download overloads. Each overload family fills in defaults and
 * funnels into one worker. Uploads go to CopyToPhone_Helper, which streams a file in chunks or
 * recurses through a folder. Downloads go to CopyFromPhone. The ByAFC variants first try
 * mAfcHandle and then fall back to a path under "/Private/var/tmp/" through mServiceAfcHandle. The
 * progress callback can cancel a transfer and receives one final call with the outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using quameVik.CoreFoundation;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Device
{
	public partial class iPhoneDevice : DeviceFunction
	{
        /// <summary>
        /// Uses a throwaway cancel flag, error type and success list, so the caller learns only the
        /// overall result.
        /// </summary>
        public bool CopyToPhoneByAFC(string strPathOnPC, string strPathOnPhone)
        {
            bool flag = false;
            ErrorType errorType = ErrorType.Unknown;
            List<string> succeedListFile = null;
            return CopyToPhoneByAFC(strPathOnPC, strPathOnPhone, null, ref succeedListFile, ref flag, ref errorType);
        }

		public bool CopyToPhoneByAFC(string strPathOnPC, string strPathOnPhone, DataTransferEventHandler progressCallback)
		{
			bool flag = false;
			ErrorType errorType = ErrorType.Unknown;
			List<string> succeedListFile = null;
			return this.CopyToPhoneByAFC(strPathOnPC, strPathOnPhone, progressCallback, ref succeedListFile, ref flag, ref errorType);
		}

		public bool CopyToPhoneByAFC(string strPathOnPC, string strPathOnPhone, DataTransferEventHandler progressCallback, ref List<string> succeedListFile)
		{
			bool flag = false;
			ErrorType errorType = ErrorType.Unknown;
			return this.CopyToPhoneByAFC(strPathOnPC, strPathOnPhone, progressCallback, ref succeedListFile, ref flag, ref errorType);
		}

		public bool CopyToPhoneByAFC(string strPathOnPC, string strPathOnPhone, DataTransferEventHandler progressCallback, ref List<string> succeedListFile, ref bool blnCancel)
		{
			ErrorType errorType = ErrorType.Unknown;
			return this.CopyToPhoneByAFC(strPathOnPC, strPathOnPhone, progressCallback, ref succeedListFile, ref blnCancel, ref errorType);
		}

		public bool CopyToPhoneByAFC(string strPathOnPC, string strPathOnPhone, DataTransferEventHandler progressCallback, ref bool blnCancel, ref ErrorType errType)
		{
			List<string> succeedListFile = null;
			return this.CopyToPhoneByAFC(strPathOnPC, strPathOnPhone, progressCallback, ref succeedListFile, ref blnCancel, ref errType);
		}

		/// <summary>
		/// blnCancel is only read here, never set, because the inner CopyToPhone calls keep their
		/// own cancel flag. On success, the copied paths are appended to succeedListFile when the
		/// caller supplies a list.
		/// </summary>
		public bool CopyToPhoneByAFC(string strPathOnPC, string strPathOnPhone, DataTransferEventHandler progressCallback, ref List<string> succeedListFile, ref bool blnCancel, ref ErrorType errType)
		{
			bool result = false;
			if (this.CopyToPhone(this.mAfcHandle, strPathOnPC, strPathOnPhone, progressCallback, ref succeedListFile))
			{
				return true;
			}
			// The temp-folder retry is skipped after a cancel, when mServiceAvailable is false, or on a
			// full disk. errType is never assigned in this method, so only a value passed in by
			// the caller can trigger the full-disk case.
			if (blnCancel || !this.mServiceAvailable || errType == ErrorType.DiskIsFull)
			{
				return result;
			}
			// The fallback target is the same relative path prefixed with the temp folder. For
			// example, "a.txt" becomes "/Private/var/tmp/a.txt".
			string text = "/Private/var/tmp/" + strPathOnPhone;
			// When something already sits at the temp path, it is deleted and the direct copy
			// through mAfcHandle is tried once more before writing to the temp path.
			if (this.Exists(this.mServiceAfcHandle, text))
			{
				this.DeleteFile(text);
				if (this.CopyToPhone(this.mAfcHandle, strPathOnPC, strPathOnPhone, progressCallback, ref succeedListFile))
				{
					return true;
				}
			}
			if (this.CopyToPhone(this.mServiceAfcHandle, strPathOnPC, text, progressCallback, ref succeedListFile))
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Overloads without a handle write through mServiceAfcHandle, unlike the ByAFC path, which
		/// starts with mAfcHandle.
		/// </summary>
		public bool CopyToPhone(string fileOnPC, string fileOnPhone)
		{
			List<string> FileList = null;
			return this.CopyToPhone(this.mServiceAfcHandle, fileOnPC, fileOnPhone, null, ref FileList);
		}

		public bool CopyToPhone(string fileOnPC, string fileOnPhone, DataTransferEventHandler progressCallback)
		{
			List<string> FileList = null;
			return this.CopyToPhone(this.mServiceAfcHandle, fileOnPC, fileOnPhone, progressCallback, ref FileList);
		}

		public bool CopyToPhone(string fileOnPC, string fileOnPhone, DataTransferEventHandler progressCallback, ref List<string> FileList)
		{
			return this.CopyToPhone(this.mServiceAfcHandle, fileOnPC, fileOnPhone, progressCallback, ref FileList);
		}

		public bool CopyToPhone(IntPtr afcHandle, string fileOnPC, string fileOnPhone)
		{
			List<string> FileList = null;
			return this.CopyToPhone(afcHandle, fileOnPC, fileOnPhone, null, ref FileList);
		}

		public bool CopyToPhone(IntPtr afcHandle, string fileOnPC, string fileOnPhone, DataTransferEventHandler progressCallback)
		{
			List<string> FileList = null;
			return this.CopyToPhone(afcHandle, fileOnPC, fileOnPhone, progressCallback, ref FileList);
		}

		/// <summary>
		/// Starts the recursive worker with a local cancel flag, so a cancel raised by the callback
		/// does not reach the caller.
		/// </summary>
		public bool CopyToPhone(IntPtr afcHandle, string fileOnPC, string fileOnPhone, DataTransferEventHandler progressCallback, ref List<string> FileList)
		{
			bool flag = false;
			return this.CopyToPhone_Helper(afcHandle, fileOnPC, fileOnPhone, progressCallback, ref FileList, ref flag);
		}

		private bool CopyToPhone_Helper(IntPtr afcHandle, string fileOnPC, string fileOnPhone, DataTransferEventHandler progressCallback, ref List<string> FileList, ref bool blnCancel)
		{
			// Starts true and is cleared by any failure, so a folder copy reports false if any
			// single entry failed, while the remaining entries are still attempted.
			bool flag = true;
			// The buffer holds mBufferSize + 1 bytes, so each read takes up to that many bytes from the PC
			// file.
			byte[] array = new byte[checked(this.mBufferSize + 1)];
			// Takes the text after the last backslash as the file name. For "C:\a\b.txt", InStrRev
			// gives 5 and Mid from 6 yields "b.txt". With no backslash, InStrRev gives 0, so the
			// whole string is used.
			string fileName = Strings.Mid(fileOnPC, checked(Strings.InStrRev(fileOnPC, "\\", -1, CompareMethod.Binary) + 1));
			// A phone path ending in "/" is treated as a folder, and the PC name is appended to
			// it. The recursive calls below rely on this to build child paths.
			if (fileOnPhone.EndsWith("/"))
			{
				fileOnPhone += fileName;
			}
			long num = 0L;
			if (File.Exists(fileOnPC))
			{
				DataTransferEventArgs dataTransferEventArgs = new DataTransferEventArgs(fileOnPhone, fileOnPC);
				using (FileStream fileStream = File.OpenRead(fileOnPC))
				{
					iPhoneFile phoneFile = null;
					try
					{
						phoneFile = iPhoneFile.OpenWrite(this, afcHandle, fileOnPhone);
						// The first chunk is read before the loop, so an empty file skips the loop
						// entirely. The size check after the loop then compares 0 with the phone
						// file length.
						int count = fileStream.Read(array, 0, array.Length);
						double timer = DateAndTime.Timer;
						long bytesSinceTimer = 0L;
						int speed = 0;
						dataTransferEventArgs.FileSize = fileStream.Length;
						while (count > 0)
						{
							// Speed and cancel handling run only when a callback is given. The
							// callback fires before each chunk is written, so a cancel stops the
							// write of the current chunk.
							if (progressCallback != null)
							{
								bytesSinceTimer = checked(bytesSinceTimer + count);
								double elapsed = DateAndTime.Timer - timer;
								// Speed is refreshed at most about once a second as bytes divided
								// by elapsed seconds. For example, 3,000,000 bytes over 1.5 s
								// gives 2,000,000. In between, the last value is reported again.
								if (elapsed >= 1.0)
								{
									speed = checked((int)Math.Round(bytesSinceTimer / elapsed));
									timer = DateAndTime.Timer;
									bytesSinceTimer = 0L;
								}
								dataTransferEventArgs.Speed = speed;
								dataTransferEventArgs.LastTransSize = count;
								progressCallback(dataTransferEventArgs);
								if (dataTransferEventArgs.Cancel)
								{
									// On cancel, the partial phone file is deleted and the loop
									// exits. The size check below is skipped because Cancel is
									// true, and the file is then closed.
									this.DeleteFile(afcHandle, fileOnPhone);
									blnCancel = true;
									flag = false;
									break;
								}
							}
							phoneFile.Write(array, 0, count);
							dataTransferEventArgs.TransSize = checked(dataTransferEventArgs.TransSize + count);
							// 104857600 is 100 × 1024 × 1024. The phone file length is sampled
							// only when the running total lands exactly on a multiple of it. A
							// length of zero, or one shorter than what was sent, is treated as a
							// full disk.
							if (dataTransferEventArgs.TransSize % 104857600L == 0L)
							{
								num = phoneFile.Length;
								if (num == 0L || num < dataTransferEventArgs.TransSize)
								{
									dataTransferEventArgs.ErrorType = ErrorType.DiskIsFull;
									throw new Exception("硬盘空间不足");
								}
							}
							count = fileStream.Read(array, 0, array.Length);
						}
						// Marks the transfer complete for the final callback. If the bytes the
						// phone holds differ from the PC file size, this is also treated as a full
						// disk.
						dataTransferEventArgs.LastTransSize = 0;
						dataTransferEventArgs.TransSize = dataTransferEventArgs.FileSize;
						if (!dataTransferEventArgs.Cancel && dataTransferEventArgs.TransSize != phoneFile.Length)
						{
							dataTransferEventArgs.ErrorType = ErrorType.DiskIsFull;
							blnCancel = true;
							throw new Exception("硬盘空间不足");
						}
						phoneFile.Close();
					}
					catch (Exception ex)
					{
						// The catch closes and deletes any partial phone file and logs the last
						// sampled length and progress. It records the message on the event args,
						// so the final callback can show why the copy failed.
						ProjectData.SetProjectError(ex);
						if (phoneFile != null)
						{
							phoneFile.Close();
							this.DeleteFile(afcHandle, fileOnPhone);
						}
						Common.Log(ex.ToString() + "，长度： " + Conversions.ToString(num) + "，进度：" + Conversions.ToString(dataTransferEventArgs.TransSize));
						flag = false;
						dataTransferEventArgs.LastErrMsg = ex.Message;
						dataTransferEventArgs.Success = flag;
						ProjectData.ClearProjectError();
					}
				}
				// This closing callback runs after success, failure and cancel alike, with
				// LastTransSize at 0.
				if (progressCallback != null)
				{
					progressCallback(dataTransferEventArgs);
				}
				if (flag && FileList != null)
				{
					FileList.Add(fileOnPhone);
				}
				return flag;
			}
			// A path that is neither an existing file nor an existing folder fails without
			// touching FileList.
			if (!Directory.Exists(fileOnPC))
			{
				return false;
			}
			// A failure to create the folder marks the result false, but its files are still
			// attempted and the folder is still added to FileList.
			if (!this.Exists(afcHandle, fileOnPhone) && !this.CreateDirectory(afcHandle, fileOnPhone))
			{
				flag = false;
			}
			if (FileList != null)
			{
				FileList.Add(fileOnPhone);
			}
			// The trailing slash makes each recursive call append the child's own name, for
			// example "dir/" plus "b.txt".
			string text = fileOnPhone;
			if (!text.EndsWith("/"))
			{
				text = fileOnPhone + "/";
			}
			// Files are copied before subfolders. A cancel stops the walk at once and returns the
			// result so far.
			foreach (string file in Directory.GetFiles(fileOnPC))
			{
				if (!this.CopyToPhone_Helper(afcHandle, file, text, progressCallback, ref FileList, ref blnCancel))
				{
					flag = false;
				}
				if (blnCancel)
				{
					return flag;
				}
			}
			foreach (string fileOnPC2 in Directory.GetDirectories(fileOnPC))
			{
				if (!this.CopyToPhone_Helper(afcHandle, fileOnPC2, text, progressCallback, ref FileList, ref blnCancel))
				{
					flag = false;
				}
				if (blnCancel)
				{
					return flag;
				}
			}
			return flag;
		}

		public bool DownFromPhoneByAFC(string fileOnPhone, string fileOnPC)
		{
			bool flag = false;
			List<string> succeedListFile = null;
			return this.DownFromPhoneByAFC(fileOnPhone, fileOnPC, null, ref succeedListFile, ref flag);
		}

		public bool DownFromPhoneByAFC(string fileOnPhone, string fileOnPC, DataTransferEventHandler progressCallback)
		{
			bool flag = false;
			List<string> succeedListFile = null;
			return this.DownFromPhoneByAFC(fileOnPhone, fileOnPC, progressCallback, ref succeedListFile, ref flag);
		}

		public bool DownFromPhoneByAFC(string fileOnPhone, string fileOnPC, DataTransferEventHandler progressCallback, ref List<string> succeedListFile)
		{
			bool flag = false;
			return this.DownFromPhoneByAFC(fileOnPhone, fileOnPC, progressCallback, ref succeedListFile, ref flag);
		}

		/// <summary>
		/// Mirrors the upload fallback but reads the source from the temp path on
		/// mServiceAfcHandle, with no existence check or delete step. blnCancel is only read here.
		/// </summary>
		public bool DownFromPhoneByAFC(string fileOnPhone, string fileOnPC, DataTransferEventHandler progressCallback, ref List<string> succeedListFile, ref bool blnCancel)
		{
			bool flag = false;
			if (this.DownFromPhone(this.mAfcHandle, fileOnPhone, fileOnPC, progressCallback, ref succeedListFile))
			{
				return true;
			}
			if (blnCancel || !this.mServiceAvailable)
			{
				return flag;
			}
			string str = "/Private/var/tmp/" + fileOnPhone;
			if (this.DownFromPhone(this.mServiceAfcHandle, str, fileOnPC, progressCallback, ref succeedListFile))
			{
				flag = true;
			}
			return flag;
		}

		public bool DownFromPhone(string fileOnPhone, string fileOnPC)
		{
			List<string> FileList = null;
			return this.DownFromPhone(this.mServiceAfcHandle, fileOnPhone, fileOnPC, null, ref FileList);
		}

		public bool DownFromPhone(string fileOnPhone, string fileOnPC, DataTransferEventHandler progressCallback)
		{
			List<string> FileList = null;
			return this.DownFromPhone(this.mServiceAfcHandle, fileOnPhone, fileOnPC, progressCallback, ref FileList);
		}

		public bool DownFromPhone(string fileOnPhone, string fileOnPC, DataTransferEventHandler progressCallback, ref List<string> FileList)
		{
			return this.DownFromPhone(this.mServiceAfcHandle, fileOnPhone, fileOnPC, progressCallback, ref FileList);
		}

		public bool DownFromPhone(IntPtr afcHandle, string fileOnPhone, string fileOnPC)
		{
			List<string> FileList = null;
			return this.DownFromPhone(afcHandle, fileOnPhone, fileOnPC, null, ref FileList);
		}

		public bool DownFromPhone(IntPtr afcHandle, string fileOnPhone, string fileOnPC, DataTransferEventHandler progressCallback)
		{
			List<string> FileList = null;
			return this.DownFromPhone(afcHandle, fileOnPhone, fileOnPC, progressCallback, ref FileList);
		}

		/// <summary>
		/// All download overloads end here. CopyFromPhone receives a local cancel flag, so the
		/// caller never sees it change.
		/// </summary>
		public bool DownFromPhone(IntPtr afcHandle, string fileOnPhone, string fileOnPC, DataTransferEventHandler progressCallback, ref List<string> FileList)
		{
			bool flag = false;
			return this.CopyFromPhone(afcHandle, fileOnPhone, fileOnPC, progressCallback, ref FileList, ref flag);
		}
	}
}

/*
 * Lists the apps installed on a connected device and unpacks zip archives into a device folder
 * through the given handle. InstalledApplications fills the shared mFileSharingPackages cache from
 * GetSystemApps(false) and clears mIsDiskUsageLoaded. A later InstalledApplicationsDetail call
 * then loads disk usage into that same cache once, and both methods filter the cache by
 * ApplicationType. UnzipFileToPhone streams each zip entry to the phone, creates parent folders
 * through CreateFoldersOnPhone with a per-call list of paths already handled, and reports
 * throttled progress through a callback. The two plist helpers rewrite a plist entry before
 * writing it, or move the items a local plist lists.
 */
using quameVik.CoreFoundation;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;


using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;

namespace quameVik.Device
{
	public partial class iPhoneDevice : DeviceFunction
	{
		/// <summary>
		/// Returns the cached packages filtered by appType, adding disk usage to the cache the
		/// first time after each load. With no cache loaded yet, User and Any return an empty
		/// dictionary. Errors are logged and whatever was collected so far is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dictionary<string, FileSharingPackageInfo> InstalledApplicationsDetail(ApplicationType appType)
		{
			Dictionary<string, FileSharingPackageInfo> dictionary = new Dictionary<string, FileSharingPackageInfo>();
			try
			{
				object syncRoot = mAppDetailLock;
				Monitor.Enter(syncRoot);
				try
				{
					if (!mIsDiskUsageLoaded)
					{
						// The flag is set before loading, so a failure in GetSystemApps or
						// UpdateDiskUsage is not retried until InstalledApplications resets the
						// flag on a reload.
						mIsDiskUsageLoaded = true;
						Dictionary<object, object> details = GetSystemApps(true);
						UpdateDiskUsage(details, mFileSharingPackages);
					}
					// User copies only the User entries into a new dictionary. System returns the
					// empty dictionary. Any hands back the cache object itself, which a later
					// refresh clears in place.
					switch (appType)
					{
					case ApplicationType.User:
					{
						if (mFileSharingPackages != null)
						{
							Dictionary<string, FileSharingPackageInfo>.Enumerator enumerator = default(Dictionary<string, FileSharingPackageInfo>.Enumerator);
							try
							{
								enumerator = mFileSharingPackages.GetEnumerator();
								while (enumerator.MoveNext())
								{
									KeyValuePair<string, FileSharingPackageInfo> current = enumerator.Current;
									if (current.Value.ApplicationType == appType)
									{
										dictionary[current.Key] = current.Value;
									}
								}
							}
							finally
							{
								enumerator.Dispose();
							}
						}
						break;
					}
					case ApplicationType.System:
						break;
					case ApplicationType.Any:
						if (mFileSharingPackages != null)
						{
							dictionary = mFileSharingPackages;
						}
						break;
					}
				}
				finally
				{
					Monitor.Exit(syncRoot);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				Common.Log(ex2.ToString());
				ProjectData.ClearProjectError();
			}
			return dictionary;
		}

		/// <summary>
		/// Builds the cache on first use or when isRefresh is true, then filters it the same way as
		/// InstalledApplicationsDetail. Only the reload runs under mAppListLock; the filtering
		/// reads the cache after the lock is released.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dictionary<string, FileSharingPackageInfo> InstalledApplications(ApplicationType appType, bool isRefresh = false)
		{
			Dictionary<string, FileSharingPackageInfo> dictionary = new Dictionary<string, FileSharingPackageInfo>();
			try
			{
				object syncRoot = mAppListLock;
				Monitor.Enter(syncRoot);
				try
				{
					if (mFileSharingPackages == null || isRefresh)
					{
						if (mFileSharingPackages != null)
						{
							// The old dictionary is emptied before it is replaced, so a caller
							// still holding it from an earlier Any request sees it empty.
							mFileSharingPackages.Clear();
						}
						Dictionary<object, object> applications = GetSystemApps(false);
						mFileSharingPackages = ParseFileSharingPackageInfo(applications);
						// Resetting the flag makes the next InstalledApplicationsDetail call load
						// disk usage for the new package set.
						mIsDiskUsageLoaded = false;
					}
				}
				finally
				{
					Monitor.Exit(syncRoot);
				}
				if (mFileSharingPackages != null)
				{
					switch (appType)
					{
					case ApplicationType.User:
						using (var enumerator = mFileSharingPackages.GetEnumerator())
							while (enumerator.MoveNext())
							{
								var current = enumerator.Current;
								if (current.Value.ApplicationType == appType)
								{
									dictionary[current.Key] = current.Value;
								}
							}
						break;
					case ApplicationType.System:
						break;
					case ApplicationType.Any:
						dictionary = mFileSharingPackages;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				Common.Log(ex2.ToString());
				ProjectData.ClearProjectError();
			}
			return dictionary;
		}

		/// <summary>
		/// Ensures the folder exists on the phone and records each checked path in createdFolders,
		/// so that repeated entries from one archive don't query the device again. If the full path
		/// already exists it is only recorded. Otherwise the path is rebuilt one segment at a time,
		/// and each missing prefix is created in order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateFoldersOnPhone(string folder, IntPtr afcHandle, ref List<string> createdFolders)
		{
			// When this check is true, nothing is created or recorded.
			if (f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(3016))
			{
				return;
			}
			if (!createdFolders.Contains(folder))
			{
				if (!CallExists(this, afcHandle, folder))
				{
					string[] parts = folder.Split('/');
					string path = "";
					foreach (string part in parts)
					{
						// Empty segments from leading, doubled or trailing slashes are skipped, so
						// "/a//b/" yields only the segments a and b.
						if (part.Length != 0)
						{
							path = path + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239992) + part;
							if (!createdFolders.Contains(path))
							{
								createdFolders.Add(path);
								if (!CallExists(this, afcHandle, path))
								{
									CallCreateDirectory(this, afcHandle, path);
								}
							}
						}
					}
					return;
				}
				createdFolders.Add(folder);
			}
		}

		/// <summary>
		/// Extracts every entry of the zip at fileOnPC under folderOnPhone and returns 1 on
		/// success. It returns 0 when an entry or the archive fails, -1 when a written size check
		/// fails, and -2 when the callback cancels. Progress goes to the callback at most every 500
		/// ms, plus once at the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int UnzipFileToPhone(IntPtr afcHandle, string fileOnPC, string folderOnPhone, DataTransferEventHandler progressCallback, bool blnChangeByte = false)
		{
			int result = 1;
			DataTransferEventArgs dataTransferEventArgs = new DataTransferEventArgs(folderOnPhone, fileOnPC);
			List<string> createdFolders = new List<string>();
			ZipInputStream zipInputStream = null;
			double tickStart = 0.0;
			int transSpeed = 0;
			long bytesSinceTick = 0L;
			double elapsed = 0.0;
			try
			{
				try
				{
					FileStream fileStream = (FileStream)CallFileOpenRead(fileOnPC);
					zipInputStream = new ZipInputStream((Stream)fileStream);
					DateTime now = DateTime.Now;
					byte[] buffer = new byte[checked(mBufferSize + 1)];
					byte[] marker = new byte[4];
					// The last four bytes of the file are compared with a fixed marker string. On
					// a match, the zip password is set from Common.RgbKeyString before any entry
					// is read.
					fileStream.Seek(-4L, SeekOrigin.End);
					CallFileStreamRead(fileStream, marker, 0, marker.Length);
					if (Operators.CompareString((string)CallGetString(Encoding.ASCII, marker), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239998), false) == 0)
					{
						byte[] lengthBytes = new byte[5];
						fileStream.Seek(-8L, SeekOrigin.End);
						fileStream.Read(lengthBytes, 0, lengthBytes.Length);
						long length = BitConverter.ToInt32(lengthBytes, 0);
						zipInputStream.Password = Common.RgbKeyString;
					}
					fileStream.Seek(0L, SeekOrigin.Begin);
					dataTransferEventArgs.FileSize = fileStream.Length;
					// Trailing slashes are trimmed and a fixed suffix is appended, because entry
					// names are concatenated directly onto this prefix.
					folderOnPhone = string.Concat(folderOnPhone.TrimEnd('/'), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240010));
					bool isCancelled = false;
					ZipEntry zipEntry;
					do
					{
						zipEntry = (ZipEntry)CallGetNextEntry(zipInputStream, true);
						if (zipEntry != null)
						{
							iPhoneFile phoneFile = null;
							long totalRead = 0L;
							// Entries with a ".." segment are skipped, which keeps the joined
							// paths from climbing above folderOnPhone.
							if (!IsEntryInsideFolder(zipEntry.Name))
							{
								continue;
							}
							string pathOnPhone = string.Concat(folderOnPhone, zipEntry.Name);
							if (zipEntry.IsDirectory)
							{
								CreateFoldersOnPhone(pathOnPhone, afcHandle, ref createdFolders);
							}
							else if (GetZipEntryIsFile(zipEntry))
							{
								try
								{
									// The first chunk is read before the folder and the device
									// file are opened. An empty entry therefore still gets an
									// empty device file: the loop never runs, and 0 equals the
									// file position.
									int readCount = CallZipRead(zipInputStream, buffer, 0, buffer.Length);
									tickStart = DateAndTime.Timer;
									bytesSinceTick = 0L;
									transSpeed = 0;
									string parentFolder = (string)CallGetDirectoryName(this, pathOnPhone);
									CreateFoldersOnPhone(parentFolder, afcHandle, ref createdFolders);
									totalRead = readCount;
									phoneFile = (iPhoneFile)CallOpenWriteOnHandle(this, afcHandle, pathOnPhone);
									while (readCount > 0)
									{
										if (progressCallback != null)
										{
											// Speed is recomputed once at least a second has
											// passed. For example, 3,000,000 bytes counted over
											// 1.5 s gives 2,000,000 bytes per second, and then the
											// counter and start time reset.
											bytesSinceTick = checked(bytesSinceTick + buffer.Length);
											elapsed = DateAndTime.Timer - tickStart;
											if (elapsed >= 1.0)
											{
												transSpeed = checked((int)Math.Round(bytesSinceTick / elapsed));
												tickStart = DateAndTime.Timer;
												bytesSinceTick = 0L;
											}
											SetTransferSpeed(dataTransferEventArgs, transSpeed);
											dataTransferEventArgs.LastTransSize = readCount;
											// TransSize is the position in the compressed archive
											// stream, so together with FileSize it measures how
											// much of the archive has been consumed.
											dataTransferEventArgs.TransSize = zipInputStream.Position;
											DateTime now2 = DateTime.Now;
											if (now2.Subtract(now).TotalMilliseconds > 500.0)
											{
												now = DateTime.Now;
												progressCallback(dataTransferEventArgs);
											}
											if (dataTransferEventArgs.Cancel)
											{
												DeleteFile(afcHandle, folderOnPhone);
												result = -2;
												isCancelled = true;
												break;
											}
										}
										phoneFile.Write(buffer, 0, readCount);
										// Whenever totalRead lands on an exact multiple of 100 MiB
										// (104857600 bytes), the device file position is checked.
										// A position of zero, or one behind totalRead, marks the
										// write as failed with -1.
										if (totalRead % 104857600L == 0L && (GetFilePosition(phoneFile) == 0L || phoneFile.Position < totalRead))
										{
											result = -1;
											throw new Exception(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240016));
										}
										readCount = CallZipRead(zipInputStream, buffer, 0, buffer.Length);
										totalRead = checked(totalRead + readCount);
									}
									if (!isCancelled)
									{
										// After the last chunk, the device file position must
										// equal the bytes read from the entry, or the entry fails
										// with -1.
										if (!(dataTransferEventArgs.Cancel || totalRead == GetFilePosition(phoneFile)))
										{
											result = -1;
											throw new Exception(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240034));
										}
										phoneFile.Close();
									}
								}
								catch (Exception ex)
								{
									ProjectData.SetProjectError(ex);
									Exception ex2 = ex;
									Common.Log((string)CallConcat3(ex2.Message, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240052), fileOnPC));
									if (phoneFile != null)
									{
										phoneFile.Close();
										CallDeleteFileOnHandle(this, afcHandle, folderOnPhone);
									}
									// A generic failure with result 1 gives 1-1 = 0, so result
									// becomes 0. A size check that set -1 gives -2, so -1 is kept.
									// The break then stops all remaining entries.
									if (checked(result - 1) >= 0)
									{
										result = 0;
									}
									ProjectData.ClearProjectError();
									break;
								}
							}
							// Cancellation ends the loop after the partial entry has been handled.
							if (isCancelled)
							{
								break;
							}
							if (progressCallback != null)
							{
								dataTransferEventArgs.Success = result != 0;
								dataTransferEventArgs.TransSize = zipInputStream.Position;
								DateTime now3 = DateTime.Now;
								double totalMilliseconds = now3.Subtract(now).TotalMilliseconds;
								if (totalMilliseconds > 500.0)
								{
									now = DateTime.Now;
									progressCallback(dataTransferEventArgs);
								}
							}
						}
					}
					while (zipEntry != null);
				}
				catch (Exception ex3)
				{
					ProjectData.SetProjectError(ex3);
					// Failures opening or reading the archive itself are logged with the file name
					// and give 0.
					CallLog(CallConcat3(CallExceptionToString(ex3), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240058), fileOnPC));
					result = 0;
					ProjectData.ClearProjectError();
				}
			}
			finally
			{
				if (zipInputStream != null)
				{
					// Closing here runs whether extraction succeeded, failed or was cancelled.
					zipInputStream.Close();
				}
			}
			if (progressCallback != null)
			{
				dataTransferEventArgs.Success = result != 0;
				// The final report sets TransSize to FileSize, so the callback always sees
				// completion. Success is false only when result is 0, and true for -1 and -2.
				SetTransferTransSize(dataTransferEventArgs, GetTransferFileSize(dataTransferEventArgs));
				progressCallback(dataTransferEventArgs);
			}
			createdFolders.Clear();
			createdFolders = null;
			return result;
		}

		/// <summary>
		/// Splits on both slash kinds, so "a/../b" and "a\..\b" are rejected. Names such as "a..b"
		/// or "..x" pass, because only a whole ".." segment counts.
		/// </summary>
		private static bool IsEntryInsideFolder(string entryName)
		{
			foreach (string part in entryName.Split('/', '\\'))
			{
				if (part == "..")
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Reads the whole current zip entry into memory. If it parses as an XML plist dictionary
		/// holding the checked key, one value is added and one key removed before re-serializing.
		/// Otherwise the raw bytes are written to pathOnPhone unchanged. Nothing runs unless the
		/// check on 3020 is true, and exceptions are discarded without logging.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WritePlistEntryToPhone(IntPtr afcHandle, ZipInputStream zipStream, string pathOnPhone)
		{
			if (f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(3020))
			{
				try
				{
					byte[] buffer = new byte[checked(mBufferSize + 1)];
					List<byte> content = new List<byte>();
					int readCount = CallZipRead(zipStream, buffer, 0, buffer.Length);
					while (readCount > 0)
					{
						int last = checked(readCount - 1);
						for (int index = 0; index <= last; index = checked(index + 1))
						{
							content.Add(buffer[index]);
						}
						readCount = CallZipRead(zipStream, buffer, 0, buffer.Length);
					}
					byte[] data = null;
					object plist = RuntimeHelpers.GetObjectValue(CoreFoundation.ManagedPropertyListFromXMLData((byte[])CallByteListToArray(content)));
					if (plist is Dictionary<object, object>)
					{
						Dictionary<object, object> dictionary = (Dictionary<object, object>)plist;
						if (dictionary.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240064)))
						{
							// Add throws if the added key is already present. The catch then skips
							// writing the entry at all.
							dictionary.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240080), RuntimeHelpers.GetObjectValue(dictionary[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240098)]));
							dictionary.Remove(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240114));
							IntPtr cfType = CoreFoundation.CFTypeFromManagedType(dictionary);
							IntPtr cfData = CoreFoundation.CFPropertyListCreateXMLData(CoreFoundation.kCFAllocatorDefault, cfType);
							data = CoreFoundation.ReadCFDataFromIntPtr(cfData);
							// Both CoreFoundation objects were created here and are released once
							// the bytes have been copied out.
							CoreFoundation.CFRelease(cfData);
							CoreFoundation.CFRelease(cfType);
						}
					}
					// The original bytes are used when parsing gave no dictionary or the key was
					// absent.
					if (data == null)
					{
						data = content.ToArray();
					}
					iPhoneFile phoneFile = iPhoneFile.OpenWrite(this, afcHandle, pathOnPhone);
					if (data.Length > 0)
					{
						CallFileWrite(phoneFile, data, 0, data.Length);
					}
					CallFileClose(phoneFile);
					content.Clear();
					content = null;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					ProjectData.ClearProjectError();
				}
			}
		}

		/// <summary>
		/// Reads a plist under sourceFolder. For each listed item whose stored path contains the
		/// last folder name of targetFolder, the item is moved from sourceFolder into targetFolder.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MovePlistReferencedItems(string targetFolder, string sourceFolder)
		{
			if (f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(3024))
			{
				return;
			}
			string plistPath = (string)CallConcatenateObject(sourceFolder, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240130));
			if (!File.Exists(plistPath))
			{
				return;
			}
			object plist = RuntimeHelpers.GetObjectValue(CoreFoundation.ReadPlist_managed(plistPath));
			// If the first parse gives null, the text is rewritten with one substring replaced,
			// saved as UTF-8 and parsed once more. An empty file is not rewritten.
			if (plist == null)
			{
				string text = "";
				using (StreamReader reader = new StreamReader(plistPath))
				{
					text = reader.ReadToEnd().Replace(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240160), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240390));
				}
				if (Microsoft.VisualBasic.Strings.Len(text) > 0)
				{
					using (StreamWriter writer = new StreamWriter(plistPath, false, (Encoding)GetUtf8Encoding()))
					{
						writer.Write(text);
					}
				}
				plist = RuntimeHelpers.GetObjectValue(CoreFoundation.ReadPlist_managed(plistPath));
			}
			// The root is cast to a dictionary without a type check once the key test passes.
			if (plist == null || !((Dictionary<object, object>)plist).ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240616)))
			{
				return;
			}
			string folderName = ((string)CallGetFileName(targetFolder)).ToLower();
			object[] items = (object[])((Dictionary<object, object>)plist)[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240654)];
			for (int index = 0; index < items.Length; index = checked(index + 1))
			{
				Dictionary<object, object> item = (Dictionary<object, object>)items[index];
				try
				{
					string targetPath = (string)RuntimeHelpers.GetObjectValue(item[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240692)]);
					// An item qualifies when its path contains folderName in any case and a second
					// field differs from folderName, so the entry naming the folder itself is
					// skipped.
					if (targetPath.ToLower().Contains(folderName) && Operators.CompareString(((string)RuntimeHelpers.GetObjectValue(item[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240718)])).ToLower(), folderName, false) != 0)
					{
						// The new path keeps what follows the first case-insensitive match. With
						// folderName "docs" and stored path "X/Docs/a/b", InStr returns 3 and Mid
						// from 3+4 = 7 gives "/a/b". One substring replacement is then applied,
						// and the result is appended to targetFolder.
						targetPath = string.Concat(targetFolder, Strings.Mid(targetPath, checked(Strings.InStr(targetPath, folderName, CompareMethod.Text) + folderName.Length)).Replace(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240734), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240740)));
						string sourcePath = (string)CallConcat3(sourceFolder, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240746), RuntimeHelpers.GetObjectValue(item[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240752)]));
						// Folders are moved with Directory.Move and anything else with File.Move.
						// A failure on one item is swallowed, and the loop continues.
						if (Directory.Exists(sourcePath))
						{
							Directory.Move(sourcePath, targetPath);
						}
						else
						{
							File.Move(sourcePath, targetPath);
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					ProjectData.ClearProjectError();
				}
			}
		}
	}
}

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
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dictionary<string, FileSharingPackageInfo> InstalledApplicationsDetail(ApplicationType appType)
		{
			Dictionary<string, FileSharingPackageInfo> dictionary = new Dictionary<string, FileSharingPackageInfo>();
			try
			{
				object syncRoot = UlVeJuCYtu;
				Monitor.Enter(syncRoot);
				try
				{
					if (!chre6wmEx9)
					{
						chre6wmEx9 = true;
						Dictionary<object, object> details = Cs6qdT695(true);
						nIUV80s21(details, cau);
					}
					switch (appType)
					{
					case ApplicationType.User:
					{
						if (cau != null)
						{
							Dictionary<string, FileSharingPackageInfo>.Enumerator enumerator = default(Dictionary<string, FileSharingPackageInfo>.Enumerator);
							try
							{
								enumerator = cau.GetEnumerator();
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
						if (cau != null)
						{
							dictionary = cau;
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dictionary<string, FileSharingPackageInfo> InstalledApplications(ApplicationType appType, bool isRefresh = false)
		{
			Dictionary<string, FileSharingPackageInfo> dictionary = new Dictionary<string, FileSharingPackageInfo>();
			try
			{
				object syncRoot = Cc4e2vrKc1;
				Monitor.Enter(syncRoot);
				try
				{
					if (cau == null || isRefresh)
					{
						if (cau != null)
						{
							cau.Clear();
						}
						Dictionary<object, object> applications = Cs6qdT695(false);
						cau = QDwvJNoCv(applications);
						chre6wmEx9 = false;
					}
				}
				finally
				{
					Monitor.Exit(syncRoot);
				}
				if (cau != null)
				{
					switch (appType)
					{
					case ApplicationType.User:
						using (var enumerator = cau.GetEnumerator())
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
						dictionary = cau;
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateFoldersOnPhone(string folder, IntPtr afcHandle, ref List<string> createdFolders)
		{
			if (f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(3016))
			{
				return;
			}
			if (!createdFolders.Contains(folder))
			{
				if (!wX3CxWxYtpDsCPSiXjH9(this, afcHandle, folder))
				{
					string[] parts = folder.Split('/');
					string path = "";
					foreach (string part in parts)
					{
						if (part.Length != 0)
						{
							path = path + f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239992) + part;
							if (!createdFolders.Contains(path))
							{
								createdFolders.Add(path);
								if (!wX3CxWxYtpDsCPSiXjH9(this, afcHandle, path))
								{
									mDtSWwxkmcQr16LW0Ic4(this, afcHandle, path);
								}
							}
						}
					}
					return;
				}
				createdFolders.Add(folder);
			}
		}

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
					FileStream fileStream = (FileStream)cbw(fileOnPC);
					zipInputStream = new ZipInputStream((Stream)fileStream);
					DateTime now = DateTime.Now;
					byte[] buffer = new byte[checked(cap + 1)];
					byte[] marker = new byte[4];
					fileStream.Seek(-4L, SeekOrigin.End);
					cbx(fileStream, marker, 0, marker.Length);
					if (Operators.CompareString((string)thtVy3xkc3ruvmpIKlRx(Encoding.ASCII, marker), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(239998), false) == 0)
					{
						byte[] lengthBytes = new byte[5];
						fileStream.Seek(-8L, SeekOrigin.End);
						fileStream.Read(lengthBytes, 0, lengthBytes.Length);
						long length = BitConverter.ToInt32(lengthBytes, 0);
						zipInputStream.UpdateParamters(length, Common.RgbKey);
					}
					fileStream.Seek(0L, SeekOrigin.Begin);
					dataTransferEventArgs.FileSize = fileStream.Length;
					folderOnPhone = string.Concat(folderOnPhone.TrimEnd('/'), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240010));
					bool isCancelled = false;
					ZipEntry zipEntry;
					do
					{
						zipEntry = (ZipEntry)GcYECUxknyuyQoFmuujA(zipInputStream, true);
						if (zipEntry != null)
						{
							iPhoneFile phoneFile = null;
							long totalRead = 0L;
							if (!IsEntryInsideFolder(zipEntry.Name))
							{
								continue;
							}
							string pathOnPhone = string.Concat(folderOnPhone, zipEntry.Name);
							if (zipEntry.IsDirectory)
							{
								CreateFoldersOnPhone(pathOnPhone, afcHandle, ref createdFolders);
							}
							else if (ccc(zipEntry))
							{
								try
								{
									int readCount = vjnSBuxkMatF2QIIRvAV(zipInputStream, buffer, 0, buffer.Length);
									tickStart = DateAndTime.Timer;
									bytesSinceTick = 0L;
									transSpeed = 0;
									string parentFolder = (string)j045iHxkgVQy25YQrbcT(this, pathOnPhone);
									CreateFoldersOnPhone(parentFolder, afcHandle, ref createdFolders);
									totalRead = readCount;
									phoneFile = (iPhoneFile)ccd(this, afcHandle, pathOnPhone);
									while (readCount > 0)
									{
										if (progressCallback != null)
										{
											bytesSinceTick = checked(bytesSinceTick + buffer.Length);
											elapsed = DateAndTime.Timer - tickStart;
											if (elapsed >= 1.0)
											{
												transSpeed = checked((int)Math.Round(bytesSinceTick / elapsed));
												tickStart = DateAndTime.Timer;
												bytesSinceTick = 0L;
											}
											vHAmbkxksVvhyJXhXpuh(dataTransferEventArgs, transSpeed);
											dataTransferEventArgs.LastTransSize = readCount;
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
										if (totalRead % 104857600L == 0L && (WQCMXVxkuqtAu9g07cLG(phoneFile) == 0L || phoneFile.Position < totalRead))
										{
											result = -1;
											throw new Exception(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240016));
										}
										readCount = vjnSBuxkMatF2QIIRvAV(zipInputStream, buffer, 0, buffer.Length);
										totalRead = checked(totalRead + readCount);
									}
									if (!isCancelled)
									{
										if (!(dataTransferEventArgs.Cancel || totalRead == WQCMXVxkuqtAu9g07cLG(phoneFile)))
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
									Common.Log((string)sxDIorxY9GuMFrnlI3Jx(ex2.Message, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240052), fileOnPC));
									if (phoneFile != null)
									{
										phoneFile.Close();
										CM4PFnxk8qRlOIHon2iE(this, afcHandle, folderOnPhone);
									}
									if (checked(result - 1) >= 0)
									{
										result = 0;
									}
									ProjectData.ClearProjectError();
									break;
								}
							}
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
					wy6QxBxkZ9k9tBIbGJhy(sxDIorxY9GuMFrnlI3Jx(ct41KExkIJ4ACJUZEa1b(ex3), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240058), fileOnPC));
					result = 0;
					o3Lr0KxWBOYRAfiq6yNO();
				}
			}
			finally
			{
				if (zipInputStream != null)
				{
					zipInputStream.Close();
				}
			}
			if (progressCallback != null)
			{
				dataTransferEventArgs.Success = result != 0;
				AelahuxkDrFphr2lmA2i(dataTransferEventArgs, iC7wJcxk46WlPGMQIGeU(dataTransferEventArgs));
				progressCallback(dataTransferEventArgs);
			}
			createdFolders.Clear();
			createdFolders = null;
			return result;
		}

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

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WritePlistEntryToPhone(IntPtr afcHandle, ZipInputStream zipStream, string pathOnPhone)
		{
			if (f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(3020))
			{
				try
				{
					byte[] buffer = new byte[checked(cap + 1)];
					List<byte> content = new List<byte>();
					int readCount = vjnSBuxkMatF2QIIRvAV(zipStream, buffer, 0, buffer.Length);
					while (readCount > 0)
					{
						int last = checked(readCount - 1);
						for (int index = 0; index <= last; index = checked(index + 1))
						{
							content.Add(buffer[index]);
						}
						readCount = vjnSBuxkMatF2QIIRvAV(zipStream, buffer, 0, buffer.Length);
					}
					byte[] data = null;
					object plist = RuntimeHelpers.GetObjectValue(CoreFoundation.ManagedPropertyListFromXMLData((byte[])cce(content)));
					if (plist is Dictionary<object, object>)
					{
						Dictionary<object, object> dictionary = (Dictionary<object, object>)plist;
						if (dictionary.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240064)))
						{
							dictionary.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240080), RuntimeHelpers.GetObjectValue(dictionary[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240098)]));
							dictionary.Remove(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240114));
							IntPtr cfType = CoreFoundation.CFTypeFromManagedType(dictionary);
							IntPtr cfData = CoreFoundation.KWma5u8sP(CoreFoundation.kCFAllocatorDefault, cfType);
							data = CoreFoundation.ReadCFDataFromIntPtr(cfData);
							CoreFoundation.CFRelease(cfData);
							CoreFoundation.CFRelease(cfType);
						}
					}
					if (data == null)
					{
						data = content.ToArray();
					}
					iPhoneFile phoneFile = iPhoneFile.OpenWrite(this, afcHandle, pathOnPhone);
					if (data.Length > 0)
					{
						YQ38yBxkie4hEj56E1b0(phoneFile, data, 0, data.Length);
					}
					tbVnl0xkPGxG8Pbgm5cf(phoneFile);
					content.Clear();
					content = null;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					o3Lr0KxWBOYRAfiq6yNO();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MovePlistReferencedItems(string targetFolder, string sourceFolder)
		{
			if (f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(3024))
			{
				return;
			}
			string plistPath = (string)H6oMkWxWRGCX1nkRlSbi(sourceFolder, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240130));
			if (!File.Exists(plistPath))
			{
				return;
			}
			object plist = rdT9ZSxWgVVALxNZ0BoE(CoreFoundation.ReadPlist_managed(plistPath));
			if (plist == null)
			{
				string text = "";
				using (StreamReader reader = new StreamReader(plistPath))
				{
					text = reader.ReadToEnd().Replace(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240160), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240390));
				}
				if (Tfg3k9xWUbqkIXMUvLdD(text) > 0)
				{
					using (StreamWriter writer = new StreamWriter(plistPath, false, (Encoding)QZnOklxY2KBLsDte9Bu3()))
					{
						writer.Write(text);
					}
				}
				plist = RuntimeHelpers.GetObjectValue(CoreFoundation.ReadPlist_managed(plistPath));
			}
			if (plist == null || !((Dictionary<object, object>)plist).ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240616)))
			{
				return;
			}
			string folderName = (string)xP9le2xYk4sXXgDmRYnd(ccf(targetFolder));
			object[] items = (object[])((Dictionary<object, object>)plist)[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240654)];
			for (int index = 0; index < items.Length; index = checked(index + 1))
			{
				Dictionary<object, object> item = (Dictionary<object, object>)items[index];
				try
				{
					string targetPath = (string)cbm(item[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240692)]);
					if (targetPath.ToLower().Contains(folderName) && Operators.CompareString(((string)cbm(item[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240718)])).ToLower(), folderName, false) != 0)
					{
						targetPath = string.Concat(targetFolder, Strings.Mid(targetPath, checked(Strings.InStr(targetPath, folderName, CompareMethod.Text) + folderName.Length)).Replace(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240734), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240740)));
						string sourcePath = (string)sxDIorxY9GuMFrnlI3Jx(sourceFolder, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240746), cbm(item[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(240752)]));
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
					kbZDUKxWtZnKYJ7dTBKe(ex);
					o3Lr0KxWBOYRAfiq6yNO();
				}
			}
		}
	}
}

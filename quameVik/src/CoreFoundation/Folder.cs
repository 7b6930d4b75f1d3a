/*
 * Builds the application's fixed folder and file paths from three roots (the executable's base
 * directory, the user's documents folder and the system temp folder) and creates or empties those
 * folders on demand. Two properties find media library and software update folders by probing
 * known locations, a library XML file and the registry, and cache what they find in static fields.
 * Most methods catch every exception, record it through the VB runtime's project-error calls and
 * clear it at once. Failures therefore surface as false, an empty result or a fallback path rather
 * than as thrown exceptions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using System.IO;
using System.Text;
using System.Web;
namespace quameVik.CoreFoundation
{
	public class Folder
	{
		/// <summary>
		/// Cached media folder. It is empty until the media property first resolves one, and it is
		/// looked up again whenever the cached directory no longer exists.
		/// </summary>
		private static string mITunesMediaFolder = "";
		/// <summary>
		/// Shared list that PxlPackageFolder returns by reference. It is filled only while empty,
		/// so a caller that modifies it changes what later callers see.
		/// </summary>
		private static List<string> mPackageFolders = new List<string>();
		/// <summary>
		/// Runs once before the type is first used. It moves an older config file to ConfigIniFile
		/// only when the new file is absent, so an existing config is never overwritten. The catch
		/// keeps type initialization from throwing, which would leave every member of Folder
		/// unusable.
		/// </summary>
		static Folder()
		{
			try
			{
				string oldIniFile = AppFolder + "";
				if (File.Exists(oldIniFile) && !File.Exists(ConfigIniFile))
				{
					File.Move(oldIniFile, ConfigIniFile);
				}
			}
			catch (Exception projectError)
			{
				ProjectData.SetProjectError(projectError);
				ProjectData.ClearProjectError();
			}
		}
		public static string AppFolder
		{
			get
			{
				// TrimEnd avoids a doubled separator: a base directory of C:\App\ yields
				// C:\App\ValroTra.
				return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(new char[]{'\\'}) + "\\ValroTra";
			}
		}
		public static string DocumentFolder
		{
			get
			{
				return Environment.GetFolderPath(Environment.SpecialFolder.Personal).TrimEnd(new char[]{'\\'}) + "\\ValroTra";
			}
		}
		public static string BackupFolder
		{
			get
			{
				return DocumentFolder + "\\Backup";
			}
		}
		public static string Plugins
		{
			get
			{
				return DocumentFolder + "\\Plugins";
			}
		}
		public static string TempFolder
		{
			get
			{
				return Path.GetTempPath().TrimEnd(new char[]{'\\'}) + "\\ValroTra";
			}
		}
		public static string ConfigIniFile
		{
			get
			{
				return DocumentFolder + "\\config.ini";
			}
		}
		public static string LangFolder
		{
			get
			{
				return AppFolder + "\\lang";
			}
		}
		public static string PublicStaging
		{
			get
			{
				return TempFolder + "\\public";
			}
		}
		public static string DownloadFolder
		{
			get
			{
				return DocumentFolder + "\\download\\";
			}
		}
		public static string AppleDownloads
		{
			get
			{
				return DownloadFolder + "\\Apple";
			}
		}
		public static string CacheFolder
		{
			get
			{
				return DocumentFolder + "\\Cache";
			}
		}
		public static string CachePackagesFolder
		{
			get
			{
				return CacheFolder + "\\Packages";
			}
		}
		public static string ErrorImage
		{
			get
			{
				return CacheFolder + "\\error.jpg";
			}
		}
		public static string CrashLogPCInfo
		{
			get
			{
				return AppFolder + "\\runPhoneClient.err";
			}
		}
		public static string CrashLogDeviceInfo
		{
			get
			{
				return AppFolder + "\\runDevice.err";
			}
		}
		public static string CrashLogDeviceInstalledSoft
		{
			get
			{
				return AppFolder + "\\runDevice.err.dlist";
			}
		}
		public static string iTunesMobileApplications
		{
			get
			{
				string a;
				string text = Folder.mITunesMediaFolder;
				string[] array;
				string text2;
				string text3;
				try
				{
					// The lookup runs only when nothing is cached or the cached folder is gone;
					// otherwise the cached path is returned unchanged.
					if (text.Length == 0 || !Directory.Exists(text))
					{
						text = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic).TrimEnd(new char[]{'\\'}) + "\\iTunes";
						text2 = text + "\\iTunes Library.xml";
						if (File.Exists(text2))
						{
							text3 = "";
							// The file's encoding is detected first so the XML text decodes
							// correctly before the key search.
							using (StreamReader streamReader = new StreamReader(text2, Utility.CheckFileEncoding(text2)))
							{
								string text4 = streamReader.ReadToEnd();
								text3 = Utility.SearchXmlByKey(text4, "<key>Music Folder</key>");
								text3 = HttpUtility.UrlDecode(text3, Encoding.Default).Replace("file://localhost/", "").Replace("/", "\\");
								text3 = text3.TrimEnd(new char[]{'\\'}) + "\\iTunes Media";
							}
							if (text3.Length > 0 && Directory.Exists(text3))
							{
								Folder.mITunesMediaFolder = text3;
								a = text3;
								return a;
							}
						}
						// Fallback when the XML gives no usable folder: search the whole tree
						// below the library folder for the first directory with the media name, or
						// else use the default subpath even though it may not exist.
						array = new string[0];
						if (Directory.Exists(text))
						{
							array = Directory.GetDirectories(text, "iTunes Media", SearchOption.AllDirectories);
						}
						if (array.Length > 0)
						{
							text = array[0];
						}
						else
						{
							text = Path.Combine(text, "iTunes Media");
						}
						// The fallback path is cached even when it does not exist; on the next
						// call the Directory.Exists check sends it through the lookup again.
						Folder.mITunesMediaFolder = text;
					}
				}
				catch (Exception projectError)
				{
                    ProjectData.SetProjectError(projectError);
					Exception ex = projectError;
					ProjectData.ClearProjectError();
				}
				// After a caught exception this is whatever the variable held at that point, which
				// can be the unverified default library folder.
				return text;
			}
		}
		/// <summary>
		/// Lists existing software update folders from two locations under the documents folder and
		/// from a folder named by a value read through the program file found via the registry.
		/// </summary>
		public static List<string> PxlPackageFolder
		{
			get
			{
				List<string> packageFolders = Folder.mPackageFolders;
				// Probing runs only while the list is empty, so when nothing is found every call
				// probes again.
				if (packageFolders.Count == 0)
				{
					// Paths are lowercased so the case-sensitive Contains check treats differently
					// cased spellings of one folder as duplicates.
					string text = (Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Apple Computer\\iTunes\\iPhone Software Updates").ToLower();
					if (Directory.Exists(text))
					{
                        if (!packageFolders.Contains(text))
						{
                            packageFolders.Add(text);
						}
					}
					text = (Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\iTunes\\iPhone Software Updates").ToLower();
					if (Directory.Exists(text))
					{
                        if (!packageFolders.Contains(text))
						{
                            packageFolders.Add(text);
						}
					}
					string text2 = "";
					try
					{
						using (RegistryKey localMachine = Registry.LocalMachine)
						{
							using (RegistryKey registryKey = localMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\Apple Mobile Device Service"))
							{
								if (registryKey != null)
								{
									// The service's ImagePath gives its executable, and the
									// program file is expected in the same directory. A missing
									// key leaves text2 empty, which skips the next step.
									text2 = Path.GetDirectoryName(Conversions.ToString(registryKey.GetValue("ImagePath"))) + "\\iTunes.exe";
								}
							}
						}
					}
					catch (Exception projectError)
					{
                        ProjectData.SetProjectError(projectError);
						ProjectData.ClearProjectError();
					}
					string text3 = "";
					if (text2.Length > 0 && File.Exists(text2))
					{
						// Reads the updater folder from the Environment section through IniClass,
						// using the program file path as the source.
						string text4 = IniClass.GetIniSectionKey("Environment", "MobileDeviceUpdater", text2).ToLower();
						text3 = text4.TrimEnd(new char[]{'\\'});
					}
					if (text3.Length > 0 && Directory.Exists(text3))
					{
                        if (!packageFolders.Contains(text3))
						{
                            packageFolders.Add(text3);
						}
					}
				}
				return packageFolders;
			}
		}
		/// <summary>
		/// Ensures that every standard working folder exists. Returns true once all the calls are
		/// made; their individual results are not checked.
		/// </summary>
		public static bool CheckFolder()
		{
			bool result;
			try
			{
				string text = Folder.TempFolder.Trim(new char[]{'\\'});
				// A plain file at the temp folder path would block creating the directory, so it
				// is removed first. Read-only is cleared beforehand so the delete can succeed.
				if (File.Exists(text))
				{
					try
					{
						FileInfo fileInfo = new FileInfo(text);
						if (fileInfo.IsReadOnly)
						{
							fileInfo.IsReadOnly = false;
						}
						File.Delete(text);
					}
					catch (Exception projectError)
					{
                        ProjectData.SetProjectError(projectError);
						Exception ex = projectError;
						ProjectData.ClearProjectError();
					}
				}
				Folder.CheckFolder(Folder.TempFolder);
				Folder.CheckFolder(Folder.DownloadFolder);
				Folder.CheckFolder(Folder.CacheFolder);
				Folder.CheckFolder(Folder.PublicStaging);
				Folder.CheckFolder(Folder.BackupFolder);
				Folder.CheckFolder(Folder.Plugins);
				Folder.CheckFolder(Folder.AppleDownloads);
				result = true;
				return result;
			}
			catch (Exception projectError2)
			{
                ProjectData.SetProjectError(projectError2);
				Exception ex2 = projectError2;
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}
		/// <summary>
		/// Creates a folder and any missing parents one level at a time and reports whether the
		/// folder exists afterwards. A failure at one level is swallowed and shows up only in that
		/// final check.
		/// </summary>
		public static bool CheckFolder(string path)
		{
			bool result;
			try
			{
				if (!Directory.Exists(path))
				{
					// Re-adds the separator after the drive colon so RemoveEmptyEntries keeps the
					// drive as its own segment: C:\A\B becomes C:, A, B, and the loop builds C:,
					// C:\A and C:\A\B.
					string[] array = path.Replace(":", ":\\").Split(new char[]{'\\'}, StringSplitOptions.RemoveEmptyEntries);
					int num = 1;
					int num2 = array.Length;
					int num3;
					for (int i = num; i <= num2; i = checked(num3 + 1))
					{
						string text = string.Join("\\", array, 0, i);
						if (!string.IsNullOrEmpty(text))
						{
							if (!Directory.Exists(text))
							{
								try
								{
									Directory.CreateDirectory(text);
								}
								catch (Exception projectError)
								{
                                    ProjectData.SetProjectError(projectError);
									Exception ex = projectError;
									ProjectData.ClearProjectError();
								}
							}
						}
						num3 = i;
					}
					result = Directory.Exists(path);
				}
                else
				{
					result = true;
				}
			}
			catch (Exception projectError2)
			{
                ProjectData.SetProjectError(projectError2);
				Exception ex2 = projectError2;
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}
		/// <summary>
		/// Empties the temp folder without removing the folder itself.
		/// </summary>
		public static bool ClearFolder()
		{
			return Folder.ClearFolder(Folder.TempFolder);
		}
		/// <summary>
		/// Deletes subfolders recursively, then files, skipping any entry that fails. Returns false
		/// only when the folder itself cannot be listed, for example when it does not exist.
		/// </summary>
		public static bool ClearFolder(string path)
		{
			bool result;
			try
			{
				string[] directories = Directory.GetDirectories(path);
				int num = 0;
				while (true)
				{
					if (num >= directories.Length)
					{
						break;
					}
					string path2 = directories[num];
					try
					{
						Directory.Delete(path2, true);
					}
					catch (Exception projectError)
					{
                        ProjectData.SetProjectError(projectError);
						Exception ex = projectError;
						ProjectData.ClearProjectError();
					}
					num = checked(num + 1);
				}
				string[] files = Directory.GetFiles(path);
				int num2 = 0;
				while (true)
				{
					if (num2 >= files.Length)
					{
						break;
					}
					string path3 = files[num2];
					try
					{
						File.Delete(path3);
					}
					catch (Exception projectError2)
					{
                        ProjectData.SetProjectError(projectError2);
						Exception ex2 = projectError2;
						ProjectData.ClearProjectError();
					}
					num2 = checked(num2 + 1);
				}
				result = true;
			}
			catch (Exception projectError3)
			{
                ProjectData.SetProjectError(projectError3);
				Exception ex3 = projectError3;
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}
		/// <summary>
		/// Normalizes to backslashes with exactly one trailing separator: a/b/ gives a\b\, and an
		/// empty string gives a lone backslash.
		/// </summary>
		public static string PathFormat(string path)
		{
			return path.Replace("/", "\\").TrimEnd(new char[]{'\\'}) + "\\";
		}
		/// <summary>
		/// Appends the first 8 hex digits of a new GUID directly to the temp folder path string, so
		/// the names differ between calls with high probability.
		/// </summary>
		public static string GetTempFilePath()
		{
			return Folder.TempFolder + Strings.Left(Guid.NewGuid().ToString("N"), 8);
		}
	}
}

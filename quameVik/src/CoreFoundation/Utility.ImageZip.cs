/*
 * Image, form, Base64 and zip helpers that report failure through return values rather than
 * throwing. GetThumbnail first passes the source through AdjustImage, which rotates or flips it in
 * place by its orientation property. It then scales, centres or centre-crops the result onto a new
 * bitmap of the requested size. ShowForm loads a class from a library path and shows it,
 * optionally reusing an open form of the same type. The Base64, PackFiles and unzip methods catch
 * every exception and return the input text, false or 0 instead; unzipEX streams matching zip
 * entries to disk, with optional per-entry callbacks.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace quameVik.CoreFoundation
{
	public partial class Utility
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static System.Drawing.Image GetThumbnail(System.Drawing.Image sourceImage, Size desSize, bool iPhoneThumbnail, bool returnDestineSizeImage, bool stretchSrcImage, Color imgBackgroundColor, PixelFormat pixelFormat)
		{
			Bitmap bitmap;
			Rectangle rectangle;
			Graphics graphics;
			int imgWidth;
			int imgHeight;
			Rectangle imgDest;
			IntPtr pNull = IntPtr.Zero;
			checked
			{
				// A zero width or height in desSize gives null rather than an empty bitmap.
				if (sourceImage == null || desSize.Width == 0 || desSize.Height == 0)
				{
					return null;
				}
				// AdjustImage changes the caller's image in place, so the caller's source is
				// rotated too.
				sourceImage = AdjustImage(sourceImage);
				// By default the whole destination is filled, so a stretched or exactly matching
				// case needs no new rectangle.
				rectangle = new Rectangle(0, 0, desSize.Width, desSize.Height);
				imgDest = new Rectangle(0, 0, sourceImage.Width, sourceImage.Height);
				// When the caller does not need exact output size, a source smaller on both sides
				// is returned as a copy, unscaled.
				if (!returnDestineSizeImage && sourceImage.Width < desSize.Width && sourceImage.Height < desSize.Height)
				{
					return (System.Drawing.Image)sourceImage.Clone();
				}
				if (sourceImage.Width == desSize.Width && sourceImage.Height == desSize.Height)
				{
					return (System.Drawing.Image)sourceImage.Clone();
				}
				// Centre-crops the largest square from the source. For 800x600 the side is 600 and
				// imgDest becomes (100,0,600,600), which is then drawn over the full destination.
				if (iPhoneThumbnail)
				{
					if (sourceImage.Width > sourceImage.Height)
					{
						imgWidth = sourceImage.Height;
						imgHeight = sourceImage.Height;
					}
					else
					{
						imgWidth = sourceImage.Width;
						imgHeight = sourceImage.Width;
					}
					imgDest = new Rectangle((int)Math.Round((double)(sourceImage.Width - imgWidth) / 2.0), (int)Math.Round((double)(sourceImage.Height - imgHeight) / 2.0), imgWidth, imgHeight);
				}
				else if (sourceImage.Width > desSize.Width || sourceImage.Height > desSize.Height)
				{
					if (!stretchSrcImage)
					{
						// Fit inside while keeping aspect ratio. For 800x600 into 200x200, 1.33 >
						// 1 gives 200x150, placed at (0,25).
						if ((double)sourceImage.Width / (double)sourceImage.Height > (double)desSize.Width / (double)desSize.Height)
						{
							imgWidth = desSize.Width;
							imgHeight = (int)Math.Round((double)sourceImage.Height / (double)sourceImage.Width * (double)imgWidth);
						}
						else
						{
							imgHeight = desSize.Height;
							imgWidth = (int)Math.Round((double)sourceImage.Width / (double)sourceImage.Height * (double)imgHeight);
						}
						rectangle = new Rectangle((int)Math.Round((double)(desSize.Width - imgWidth) / 2.0), (int)Math.Round((double)(desSize.Height - imgHeight) / 2.0), imgWidth, imgHeight);
					}
				}
				else if (sourceImage.Width < desSize.Width && sourceImage.Height < desSize.Height)
				{
					rectangle = new Rectangle((int)Math.Round((double)(desSize.Width - sourceImage.Width) / 2.0), (int)Math.Round((double)(desSize.Height - sourceImage.Height) / 2.0), sourceImage.Width, sourceImage.Height);
				}
				bitmap = null;
				// Undefined lets Bitmap choose its default pixel format.
				if (pixelFormat == PixelFormat.Undefined)
				{
					bitmap = new Bitmap(desSize.Width, desSize.Height);
				}
				else
				{
					bitmap = new Bitmap(desSize.Width, desSize.Height, pixelFormat);
				}
				graphics = Graphics.FromImage(bitmap);
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				// Clearing first paints the background that shows around letterboxed or centred
				// images.
				graphics.Clear(imgBackgroundColor);
				try
				{
					graphics.DrawImage(sourceImage, rectangle, imgDest, GraphicsUnit.Pixel);
				}
				catch (OutOfMemoryException ex)
				{
					ProjectData.SetProjectError(ex);
					OutOfMemoryException ex2 = ex;
					bitmap = (Bitmap)sourceImage.GetThumbnailImage(rectangle.Width, rectangle.Height, null, pNull);
					ProjectData.ClearProjectError();
				}
				if (iPhoneThumbnail)
				{
					Pen pen = new Pen(Color.FromArgb(45, 0, 0, 0));
					// One less than the size keeps the right and bottom edges of the outline
					// inside the bitmap.
					Rectangle rectangle2 = new Rectangle(0, 0, bitmap.Width - 1, bitmap.Height - 1);
					graphics.DrawRectangle(pen, rectangle2);
					pen.Dispose();
				}
				graphics.Dispose();
				return bitmap;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Image AdjustImage(Image img)
		{
			// Returns the same instance it was given, changed in place; any error leaves the image
			// as it stands and still returns it.
			PropertyItem propertyItem = null;
			try
			{
				if (img != null)
				{
					PropertyItem[] allProperty = img.PropertyItems;
					for (int i = 0; i < allProperty.Length; i = checked(i + 1))
					{
						// Only the first property item with Id 274 is used.
						if (allProperty[i].Id == 274)
						{
							propertyItem = allProperty[i];
							break;
						}
					}
				}
				if (propertyItem != null)
				{
					// The first two bytes are read as a code; only values 2 to 8 change the image.
					int orientation = BitConverter.ToInt16(propertyItem.Value, 0);
					switch (orientation)
					{
					case 2:
						img.RotateFlip(RotateFlipType.RotateNoneFlipX);
						// Rewriting the low byte to 1 keeps the stored code in step with the new
						// pixel layout, so a later call does not turn the image again.
						propertyItem.Value[0] = 1;
						img.SetPropertyItem(propertyItem);
						break;
					case 3:
						img.RotateFlip(RotateFlipType.Rotate180FlipNone);
						propertyItem.Value[0] = 1;
						img.SetPropertyItem(propertyItem);
						break;
					case 4:
						img.RotateFlip(RotateFlipType.Rotate180FlipX);
						propertyItem.Value[0] = 1;
						img.SetPropertyItem(propertyItem);
						break;
					case 5:
						img.RotateFlip(RotateFlipType.Rotate270FlipX);
						propertyItem.Value[0] = 1;
						img.SetPropertyItem(propertyItem);
						break;
					case 6:
						img.RotateFlip(RotateFlipType.Rotate90FlipNone);
						propertyItem.Value[0] = 1;
						img.SetPropertyItem(propertyItem);
						break;
					case 7:
						img.RotateFlip(RotateFlipType.Rotate90FlipX);
						propertyItem.Value[0] = 1;
						img.SetPropertyItem(propertyItem);
						break;
					case 8:
						img.RotateFlip(RotateFlipType.Rotate270FlipNone);
						propertyItem.Value[0] = 1;
						img.SetPropertyItem(propertyItem);
						break;
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				ProjectData.ClearProjectError();
			}
			return img;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object ShowForm(string dllfile, string ClassName, bool ShowSingle, bool model, params object[] args)
		{
			// A path containing "Plugins\" is used as given; any other path is taken relative to
			// Folder.AppFolder.
			string empty = Conversions.ToString(Interaction.IIf(Strings.InStr(dllfile, "Plugins\\", CompareMethod.Binary) > 0, dllfile, Folder.AppFolder + dllfile));
			object obj = null;
			try
			{
				obj = RuntimeHelpers.GetObjectValue(LoadClass(empty, ClassName, args));
				if (obj != null)
				{
					if (obj is Form)
					{
						// Open forms are matched by full type name. On a match the existing form
						// is restored and returned, and the instance just created is never shown.
						if (ShowSingle)
						{
							string fullName = ((Form)obj).GetType().FullName;
							IEnumerator enumerator = Application.OpenForms.GetEnumerator();
							try
							{
								while (enumerator.MoveNext())
								{
									Form form = (Form)enumerator.Current;
									if (Operators.CompareString(form.GetType().FullName, fullName, false) == 0)
									{
										if (form.WindowState == FormWindowState.Minimized)
										{
											form.WindowState = FormWindowState.Normal;
										}
										form.BringToFront();
										return form;
									}
								}
							}
							finally
							{
								if (enumerator is IDisposable)
								{
									(enumerator as IDisposable).Dispose();
								}
							}
						}
						// A modal ShowDialog blocks until the form closes, so obj is returned only
						// after that.
						if (model)
						{
							((Form)obj).ShowDialog();
						}
						else
						{
							((Form)obj).Show();
						}
					}
					else
					{
						// Objects that are not Forms are sent a late-bound parameterless Show
						// call.
						NewLateBinding.LateCall(obj, null, "Show", new object[0], null, null, null, true);
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				// Any failure, including in LoadClass or Show, makes the result null.
				obj = null;
				ProjectData.ClearProjectError();
			}
			return obj;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Base64Encode(string text, Encoding encoding)
		{
			return Base64Encode(text, encoding, Base64FormattingOptions.None);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Base64Encode(string text, Encoding encoding, Base64FormattingOptions options)
		{
			string result = "";
			try
			{
				// On failure, such as a null encoding, the input text comes back unchanged, so the
				// caller cannot tell success from failure by type.
				result = Convert.ToBase64String(encoding.GetBytes(text), options);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				result = text;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Base64Decode(string text, Encoding encoding)
		{
			string result = "";
			try
			{
				// Input that is not valid Base64, such as "abc" (length not a multiple of 4),
				// comes back unchanged.
				result = encoding.GetString(Convert.FromBase64String(text));
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				result = text;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool PackFiles(string zipfile, string sourceDirectory)
		{
			bool result = false;
			try
			{
				FastZip fastZip = new FastZip();
				fastZip.CreateEmptyDirectories = true;
				// Recursion is on and the file filter is empty, so subfolders are included;
				// CreateEmptyDirectories also keeps empty folders.
				fastZip.CreateZip(zipfile, sourceDirectory, true, "");
				fastZip = null;
				result = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int unzip(string zipfile, string unzipTo, string[] arrFilters)
		{
			// Defaults to keeping entry paths and overwriting existing files, with no callback.
			return unzip(zipfile, unzipTo, arrFilters, true, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int unzip(string zipfile, string unzipTo, string[] arrFilters, bool keepExistingPath, bool overWrite)
		{
			return unzip(zipfile, unzipTo, arrFilters, keepExistingPath, overWrite, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int unzip(string zipfile, string unzipTo, string[] arrFilters, bool keepExistingPath, bool overWrite, UnZipEventHandler AddressofUnzipEvent)
		{
			// Forwards with false as the fourth argument, passing the callback through.
			return unzip(zipfile, unzipTo, arrFilters, false, keepExistingPath, overWrite, AddressofUnzipEvent);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int unzipEX(string zipfile, string unzipTo, string[] arrFilters, bool quitByAllFilterHasDecompressed, bool keepExistingPath, bool overWrite, UnZipEventHandler AddressofUnzipEvent)
		{
			try
			{
				// Errors opening the file, such as a missing zip, fall to the outer catch and give
				// 0.
				FileStream fileStream = File.OpenRead(zipfile);
				ZipInputStream stream = new ZipInputStream(fileStream);
				List<string> lst = new List<string>();
				byte[] data = new byte[4096];
				bool cancelUnzip = false;
				int count = 0;
				// A null filter array extracts nothing and returns 0.
				if (arrFilters == null)
				{
					stream.Close();
					return 0;
				}
				try
				{
					// Forces exactly one trailing backslash, so entry names can be appended
					// directly.
					unzipTo = unzipTo.TrimEnd(new char[]
					{
						'\\'
					}) + "\\";
					checked
					{
						int num = arrFilters.Length - 1;
						int i = 0;
						while (i <= num)
						{
							// Filters are lowercased in the caller's array; entry names are
							// lowercased too, so matching ignores case.
							arrFilters[i] = arrFilters[i].ToLower();
							i++;
						}
						while (true)
						{
							ZipEntry zipEntry = stream.GetNextEntry();
							if (zipEntry == null)
							{
								break;
							}
							string name = zipEntry.Name;
							name = name.ToLower();
							bool flag = false;
							string[] array = arrFilters;
							for (int j = 0; j < array.Length; j++)
							{
								string text = array[j];
								bool flag2 = Operators.CompareString(name, text, false) == 0;
								// An entry matches on equality, suffix, a leading slash, or being
								// under the filter as a folder. "config.xml" matches
								// "app/config.xml", and "data" matches "data/a.txt".
								if (flag2 || name.EndsWith(text) || Operators.CompareString(name, "/" + text, false) == 0 || name.StartsWith(text + "/") || Operators.CompareString(name, string.Format("/{0}/", text), false) == 0)
								{
									flag = true;
									// lst records distinct filters that have matched; a filter
									// array holding duplicates therefore never reaches its own
									// length for the early stop.
									if (!lst.Contains(text))
									{
										lst.Add(text);
									}
									break;
								}
							}
							if (!flag)
							{
								continue;
							}
							string text2 = string.Empty;
							if (keepExistingPath)
							{
								text2 = unzipTo + zipEntry.Name.Replace("/", "\\");
								// Entries whose resolved full path falls outside unzipTo, for
								// example through "..", are skipped.
								if (!Path.GetFullPath(text2.Replace('\\', Path.DirectorySeparatorChar)).StartsWith(Path.GetFullPath(unzipTo.Replace('\\', Path.DirectorySeparatorChar)), StringComparison.OrdinalIgnoreCase))
								{
									continue;
								}
							}
							else
							{
								// Without kept paths, entries are flattened to their last name
								// segment, so same-named files from different folders land on one
								// path.
								text2 = unzipTo + Path.GetFileName(zipEntry.Name.TrimEnd(new char[]
								{
									'/'
								}));
							}
							if (zipEntry.IsFile)
							{
								if (File.Exists(text2) && !overWrite)
								{
									continue;
								}
								if (AddressofUnzipEvent != null)
								{
									// The callback runs before writing with the last flag false;
									// clearing MustUnzip skips the entry, and also setting
									// CancelUnzip stops the whole extraction.
									UnzipEventArgs unzipEventArgs = new UnzipEventArgs(zipEntry.Name, text2, flag, false);
									AddressofUnzipEvent(unzipEventArgs);
									flag = unzipEventArgs.MustUnzip;
									cancelUnzip = unzipEventArgs.CancelUnzip;
									if (!flag)
									{
										if (cancelUnzip)
										{
											break;
										}
										continue;
									}
								}
								try
								{
									// Creates the folder up to and including the last backslash of
									// the target path.
									Folder.CheckFolder(Strings.Left(text2, Strings.InStrRev(text2, "\\", -1, CompareMethod.Binary)));
									using (FileStream fileStream2 = File.Create(text2))
									{
										// ZipInputStream.Read returns only the current entry's
										// bytes, copied through the 4096-byte buffer until it
										// returns 0.
										int num2 = stream.Read(data, 0, data.Length);
										while (num2 > 0)
										{
											fileStream2.Write(data, 0, num2);
											num2 = stream.Read(data, 0, data.Length);
										}
										fileStream2.Close();
									}
									// Only files written without an exception are counted; write
									// errors are silently skipped.
									count++;
								}
								catch (Exception ex)
								{
									ProjectData.SetProjectError(ex);
									Exception ex2 = ex;
									ProjectData.ClearProjectError();
								}
								if (AddressofUnzipEvent != null)
								{
									// The second callback, with the last flag true, follows the
									// write attempt whether or not it succeeded, and can still
									// cancel the remaining entries.
									UnzipEventArgs unzipEventArgs = new UnzipEventArgs(zipEntry.Name, text2, flag, true);
									AddressofUnzipEvent(unzipEventArgs);
									flag = unzipEventArgs.MustUnzip;
									cancelUnzip = unzipEventArgs.CancelUnzip;
								}
							}
							else if (zipEntry.IsDirectory)
							{
								Folder.CheckFolder(text2);
							}
							if (cancelUnzip)
							{
								break;
							}
							// Stops once every filter has matched at least once, leaving the rest
							// of the archive unread.
							if (quitByAllFilterHasDecompressed && lst.Count >= arrFilters.Length)
							{
								break;
							}
						}
					}
				}
				catch (Exception ex5)
				{
					ProjectData.SetProjectError(ex5);
					Exception ex6 = ex5;
					ProjectData.ClearProjectError();
				}
				stream.Close();
				int num3 = count;
				return num3;
			}
			catch (Exception ex3)
			{
				ProjectData.SetProjectError(ex3);
				Exception ex4 = ex3;
				ProjectData.ClearProjectError();
			}
			return 0;
		}
	}
}

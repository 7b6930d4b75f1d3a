/*
 * Holds part of the Utility helper class: it reads one parameter value out of a query string,
 * detects a text file's encoding, shortens strings for display, shapes a form's window outline,
 * and makes thumbnails. The encoding check first compares the file's first two bytes with the
 * UTF-8, big-endian UTF-16 and little-endian UTF-16 byte-order marks. If none match, it scans the
 * bytes for valid UTF-8 sequences and otherwise falls back to Encoding.Default. Both encoding
 * checks seek the stream back to its start, so callers should not rely on the stream position
 * afterwards. The thumbnail and string overloads only fill in default arguments before passing the
 * call to the fullest overload.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Resources;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;

namespace quameVik.CoreFoundation {
    /// <summary>
    /// 公共函数类，主要实现了方法是从网页获取指定值，判断文本编码，
    /// 缩放照片
    /// </summary>
    /// <remarks></remarks>
    public partial class Utility {
        /// <summary>
        /// Returns the text after "key=" up to the next separator, or up to the end of url when
        /// isToEnd is set or no separator follows. It returns an empty string if key is empty or
        /// "key=" does not occur in url. Example: key "id", url "a=1&amp;id=42&amp;b=3", separator
        /// "&amp;" gives startIndex 4 and endIndex 9, so Substring(7, 2) yields "42". The key is
        /// found by plain substring search, so the first occurrence of "key=" anywhere in url is
        /// used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetParamValueFromQuery(string key, string url, string strSeparator, bool isDecode, bool isToEnd) {
            string value = "";
            if (key.Length <= 0) return value;
            int startIndex = url.IndexOf(key + "=");
            int endIndex = -1;
            if (startIndex <= -1) return value;
            // The separator search starts at the key itself. With an empty separator, IndexOf
            // returns startIndex, and the check below then returns an empty string unless isToEnd
            // is set.
            endIndex = url.IndexOf(strSeparator, startIndex);
            //获取从startIndex至url末尾的url内容
            if (endIndex == -1 || isToEnd) endIndex = url.Length;
            if (endIndex <= -1 || endIndex <= startIndex) return value;
            value = url.Substring(startIndex + key.Length + 1, endIndex - startIndex - key.Length - 1);
            //字符解码
            if (isDecode) value = System.Web.HttpUtility.UrlDecode(value);
            return value;
        }

        /// <summary>
        /// 判断文本文件是否为UTF8
        /// </summary>
        /// <param name="file">文件路径</param>
        /// <returns></returns>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckIsUTF8(string file) {
            FileStream fileReader;

            // FileShare.ReadWrite lets the check open a file that another process still has open
            // for writing.
            fileReader = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try {
                return CheckIsUTF8(fileReader);
            }
            finally {
                if (fileReader != null) fileReader.Dispose();
            }
        }

        /// <summary>
        /// 判断文本串是否为UTF8
        /// </summary>
        /// <param name="fileReader">文件流</param>
        /// <returns></returns>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckIsUTF8(FileStream fileReader) {
            // Scans at most maxCount blocks of iBufferLength bytes, that is 50,000 bytes. It stops
            // early as soon as one multi-byte sequence checks out or any byte is invalid. Text
            // that is entirely ASCII returns true.
            bool flagUTF8 = true;
            bool hasMultiBytes = false;
            int iBufferLength = 10000, maxCount = 5;
            // remainCount carries over the number of continuation bytes of a sequence that started
            // near the end of the previous block. These bytes must be checked at the start of the
            // next block.
            int readCount = 0, remainCount = 0;
            byte[] datBytes = new byte[iBufferLength];
            byte thisByte = 0;
            int nBytes = 0; // 后面的字节数

            // Always starts from the beginning of the stream, whatever was read before. This lets
            // CheckFileEncoding call it right after reading the first two bytes.
            fileReader.Seek(0L, SeekOrigin.Begin);
            while (readCount < maxCount && !hasMultiBytes && flagUTF8) {
                int currentCount = 0;
                nBytes = 0;
                int currentLength = fileReader.Read(datBytes, 0, iBufferLength);

                // 检查上一段末尾未读完的后续字节
                while (currentCount < remainCount) {
                    if (datBytes[currentCount] >= 128 && datBytes[currentCount] <= 191 && currentCount < currentLength) {
                        currentCount++;
                    } else {
                        flagUTF8 = false;
                        break;
                    }
                }
                remainCount = 0;

                while (currentCount < currentLength && flagUTF8) {
                    thisByte = datBytes[currentCount];
                    // Sets the sequence length from the lead byte's value, using the older UTF-8
                    // lead-byte ranges of up to six bytes. Example: 0xE4 (228) falls in 224..239,
                    // so nBytes is 3 and the next two bytes must be 128..191.
                    if (thisByte >= 252) {
                        nBytes = 6;
                    } else if (thisByte >= 248) {
                        nBytes = 5;
                    } else if (thisByte >= 240) {
                        nBytes = 4;
                    } else if (thisByte >= 224) {
                        nBytes = 3;
                    } else if (thisByte >= 192) {
                        nBytes = 2;
                    } else if (thisByte >= 128) {
                        nBytes = 0;
                        flagUTF8 = false;
                    } else {
                        nBytes = 1;
                    }

                    // When the sequence runs past this block, the bytes that are missing are
                    // counted and checked at the top of the next read instead.
                    if (currentCount + nBytes > currentLength) {
                        remainCount = currentCount + nBytes - currentLength;
                    } else if (nBytes > 1) {
                        // A single complete multi-byte sequence counts as enough proof, and it
                        // ends the outer loop after this block.
                        hasMultiBytes = true;
                        for (int index = currentCount + 1; index <= currentCount + nBytes - 1; index++) {
                            if (datBytes[index] < 128 || datBytes[index] > 191) {
                                flagUTF8 = false;
                                break;
                            }
                        }
                    }
                    // Advances past the whole sequence. A value past currentLength simply ends the
                    // inner loop.
                    currentCount += nBytes;
                }
                readCount++;
            }
            return flagUTF8;
        }

        /// <summary>
        /// 获取文本文件的编码
        /// </summary>
        /// <param name="fileReader"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Encoding CheckFileEncoding(FileStream fileReader) {
            Encoding file = Encoding.Default;
            try {
                file = Encoding.Default;

                byte[] datBytes = new byte[2];
                fileReader.Seek(0, SeekOrigin.Begin);
                fileReader.Read(datBytes, 0, 2);

                // Each byte is written as uppercase hex without padding, so the pair 0xEF 0xBB
                // gives "EFBB". A byte below 0x10 gives a single digit.
                string stateHex = datBytes[0].ToString("X") + datBytes[1].ToString("X");

                // Operators.CompareString with textCompare false does a binary, case-sensitive
                // comparison against each byte-order-mark pattern.
                if (Operators.CompareString(stateHex, "EFBB", false) == 0) {
                    file = Encoding.UTF8;
                } else if (Operators.CompareString(stateHex, "FEFF", false) == 0) {
                    file = Encoding.BigEndianUnicode;
                } else if (Operators.CompareString(stateHex, "FFFE", false) == 0) {
                    file = Encoding.Unicode;
                } else {
                    // With no byte-order mark, the result stays Encoding.Default unless the byte
                    // scan finds valid UTF-8.
                    file = Encoding.Default;
                    if (ReferenceEquals(file, Encoding.Default)) {
                        if (CheckIsUTF8(fileReader)) {
                            file = Encoding.UTF8;
                        }
                    }
                }
            }
            catch (Exception ex) {
                // Any failure, such as a read error, is swallowed, and the system default encoding
                // is returned instead of an exception.
                ProjectData.SetProjectError(ex);
                file = Encoding.Default;
                ProjectData.ClearProjectError();
            }
            return file;
        }

        /// <summary>
        /// 得到文本文件的编码
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Encoding CheckFileEncoding(string file) {
            Encoding enc1 = Encoding.Default;
            try {
                // The using block closes the stream even when the stream overload throws. The
                // catch below also covers a file that cannot be opened.
                using (FileStream enc = new FileStream(file, System.IO.FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                    enc1 = CheckFileEncoding(enc);
                }
            } catch (Exception ex) {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                enc1 = Encoding.Default;
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
            return enc1;
        }

        /// <summary>
        /// 获得安全字符串(用于界面显示,主要在两边字符串)
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetShortString(string value) {
            // Defaults: a maximum of 16 characters, keeping the last 3.
            return GetShortString(value, 16, 3);
        }

        /// <summary>
        /// 获得安全字符串(用于界面显示,主要在两边字符串)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetShortString(string value, int maxLength) {
            return GetShortString(value, maxLength, 3);
        }

        /// <summary>
        /// 获得安全字符串(用于界面显示,主要在两边字符串)
        /// </summary>
        /// <param name="value"></param>
        /// <param name="maxLength"></param>
        /// <param name="rightPaddingLength"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetShortString(string value, int maxLength, int rightPaddingLength) {
            // Trims first, so strings that are short once their outer whitespace is removed come
            // back unchanged. A longer string keeps its first maxLength - rightPaddingLength - 3
            // characters, then "...", then its last rightPaddingLength characters, which adds up
            // to exactly maxLength. Example: a 20-character string with 16 and 3 keeps 10
            // characters, adds "...", and keeps the last 3. Strings.Left and Strings.Right are the
            // Visual Basic runtime helpers.
            string result = value.Trim();
            if (result.Length > maxLength)
                result = Strings.Left(result, maxLength - rightPaddingLength - 3) + "..." + Strings.Right(result, rightPaddingLength);
            return result;
        }

        /// <summary>
        /// 设置窗体的区域为一个矩形
        /// </summary>
        /// <param name="sender">设置边框模式的Form</param>
        /// <param name="valueTopLeft">左上角矩形边长</param>
        /// <param name="valueTopRight">右上角矩形边长</param>
        /// <param name="valueBottomLeft">左下角矩形边长</param>
        /// <param name="valueBottomRight">右下角矩形边长</param>
        /// <param name="roundValue">窗口边框圆角弯曲度(数值越大弯曲度越大)</param>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetRegionRect(Form sender, int valueTopLeft, int valueTopRight, int valueBottomLeft, int valueBottomRight, int roundValue) {
            // Builds eight points clockwise, two per corner, starting at the top-left. A positive
            // corner value cuts that corner off diagonally at that distance along both edges. A
            // zero or negative value puts both points on the corner itself, so the corner stays
            // square. The size comes from ClientRectangle at the time of the call, so a form that
            // is later resized keeps the old outline until this is called again.
            if (sender == null) return;
            List<Point> ptsList = new List<Point>();

            if (valueTopLeft > 0) {
                // The top-left cut goes from the left edge down to the top edge, which keeps the
                // points in clockwise order.
                ptsList.Add(new Point(0, valueTopLeft));
                ptsList.Add(new Point(valueTopLeft, 0));
            } else {
                ptsList.Add(new Point(0, 0));
                ptsList.Add(new Point(0, 0));
            }

            if (valueTopRight > 0) {
                ptsList.Add(new Point(sender.ClientRectangle.Width - valueTopRight, 0));
                ptsList.Add(new Point(sender.ClientRectangle.Width, valueTopRight));
            } else {
                ptsList.Add(new Point(sender.ClientRectangle.Width, 0));
                ptsList.Add(new Point(sender.ClientRectangle.Width, 0));
            }

            if (valueBottomRight > 0) {
                ptsList.Add(new Point(sender.ClientRectangle.Width, sender.ClientRectangle.Height - valueBottomRight));
                ptsList.Add(new Point(sender.ClientRectangle.Width - valueBottomRight, sender.ClientRectangle.Height));
            } else {
                ptsList.Add(new Point(sender.ClientRectangle.Width, sender.ClientRectangle.Height));
                ptsList.Add(new Point(sender.ClientRectangle.Width, sender.ClientRectangle.Height));
            }

            if (valueBottomLeft > 0) {
                ptsList.Add(new Point(valueBottomLeft, sender.ClientRectangle.Height));
                ptsList.Add(new Point(0, sender.ClientRectangle.Height - valueBottomLeft));
            } else {
                ptsList.Add(new Point(0, sender.ClientRectangle.Height));
                ptsList.Add(new Point(0, sender.ClientRectangle.Height));
            }

            GraphicsPath gp = new GraphicsPath();
            // The tension passed to the closed cardinal spline is roundValue / 700. A roundValue
            // of 0 gives tension 0, which draws straight segments between the points, and larger
            // values bend the outline more. For example, 350 gives 0.5.
            gp.AddClosedCurve(ptsList.ToArray(), (float)(roundValue / 700d));
            // The form's visible and clickable area becomes the inside of this path.
            sender.Region = new Region(gp);
        }

        /// <summary>
        /// 创建按指定宽度不改变图片原始比例的缩略图
        /// </summary>
        /// <param name="sourceImageFile">原始图片文件</param>
        /// <param name="outputFile">输出缩略图保存路径</param>
        /// <param name="desSize">缩略图大小</param>
        /// <returns></returns>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreateThumbnail(string sourceImageFile, string outputFile, Size desSize) {
            // Defaults iPhoneThumbnail to false.
            return CreateThumbnail(sourceImageFile, outputFile, desSize, false);
        }

        /// <summary>
        /// 创建按指定宽度不改变图片原始比例的缩略图
        /// </summary>
        /// <param name="sourceImageFile">原始图片文件</param>
        /// <param name="outputFile">输出缩略图保存路径</param>
        /// <param name="desSize">缩略图大小</param>
        /// <param name="iPhoneThumbnail">是否是iPhone图片(带白色边框)</param>
        /// <returns></returns>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreateThumbnail(string sourceImageFile, string outputFile, Size desSize, bool iPhoneThumbnail) {
            // Defaults doNotZoomOut to true.
            return CreateThumbnail(sourceImageFile, outputFile, desSize, iPhoneThumbnail, true);
        }

        /// <summary>
        /// 创建按指定宽度不改变图片原始比例的缩略图
        /// </summary>
        /// <param name="sourceImageFile">原始图片文件</param>
        /// <param name="outputFile">输出缩略图保存路径</param>
        /// <param name="desSize">缩略图大小</param>
        /// <param name="iPhoneThumbnail">是否是iPhone图片(带白色边框)</param>
        /// <param name="doNotZoomOut">不放大图片(图片小于指定大小时直接返回原图)</param>
        /// <returns></returns>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CreateThumbnail(string sourceImageFile, string outputFile, Size desSize, bool iPhoneThumbnail, bool doNotZoomOut) {
            // Loads the source file, asks the four-argument GetThumbnail for the scaled image,
            // passes it through AdjustImage, and saves the result as JPEG to outputFile. Any
            // exception along the way makes the method return false instead of throwing.
            Image sourceImage = null;
            Image scaledImage = null;
            Image originalImage = null;
            try {
                sourceImage = Image.FromFile(sourceImageFile);
                // Here iPhoneThumbnail and doNotZoomOut fill the third and fourth positions of the
                // four-argument GetThumbnail overload.
                originalImage = GetThumbnail(sourceImage, desSize, iPhoneThumbnail, doNotZoomOut);
                // scaledImage keeps a reference to the GetThumbnail result, so the finally block
                // can dispose it even after originalImage is replaced by the AdjustImage result.
                scaledImage = originalImage;
                if (!(originalImage == null)) {
                    originalImage = AdjustImage(originalImage);
                }
                originalImage.Save(outputFile, ImageFormat.Jpeg);
            }
            catch (Exception ex) {
                ProjectData.SetProjectError(ex);
                Exception errMsg = ex;
                ProjectData.ClearProjectError();
                return false;
            }
            finally {
                // The images are disposed in reverse order of creation, on success and on failure
                // alike.
                if (originalImage != null) originalImage.Dispose();
                if (scaledImage != null) scaledImage.Dispose();
                if (sourceImage != null) sourceImage.Dispose();
            }
            return true;
        }

        /// <summary>
        /// 创建按指定宽度不改变图片原始比例的缩略图
        /// </summary>
        /// <param name="sourceImage">原始图片Image对象</param>
        /// <param name="desSize">缩略图大小</param>
        /// <returns></returns>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image GetThumbnail(Image sourceImage, Size desSize) {
            // Defaults iPhoneThumbnail to false.
            return GetThumbnail(sourceImage, desSize, false);
        }

        /// <summary>
        /// 创建按指定宽度不改变图片原始比例的缩略图
        /// </summary>
        /// <param name="sourceImage">原始图片Image对象</param>
        /// <param name="desSize">缩略图大小</param>
        /// <param name="iPhoneThumbnail">是否是iPhone图片(带白色边框)</param>
        /// <returns></returns>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image GetThumbnail(Image sourceImage, Size desSize, bool iPhoneThumbnail) {
            // Defaults returnDestineSizeImage to false.
            return GetThumbnail(sourceImage, desSize, iPhoneThumbnail, false);
        }

        /// <summary>
        /// 创建按指定宽度不改变图片原始比例的缩略图
        /// </summary>
        /// <param name="sourceImage">原始图片Image对象</param>
        /// <param name="desSize">缩略图大小</param>
        /// <param name="iPhoneThumbnail">是否是iPhone图片(带白色边框)</param>
        /// <param name="returnDestineSizeImage">返回数值指定大小的图片(不足部分留空)</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image GetThumbnail(Image sourceImage, Size desSize, bool iPhoneThumbnail, bool returnDestineSizeImage) {
            // Defaults stretchSrcImage to false, which keeps the source aspect ratio.
            return GetThumbnail(sourceImage, desSize, iPhoneThumbnail, returnDestineSizeImage, false);
        }

        /// <summary>
        /// 创建按指定宽度不改变图片原始比例的缩略图
        /// </summary>
        /// <param name="sourceImage">原始图片Image对象</param>
        /// <param name="desSize">缩略图大小</param>
        /// <param name="iPhoneThumbnail">是否是iPhone图片(带白色边框)</param>
        /// <param name="returnDestineSizeImage">返回数值指定大小的图片(不足部分留空)</param>
        /// <param name="stretchSrcImage">拉伸原图片到指定大小(这样可能会导致图像失真)</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image GetThumbnail(Image sourceImage, Size desSize, bool iPhoneThumbnail, bool returnDestineSizeImage, bool stretchSrcImage) {
            // Color.FromArgb(0) has alpha 0, so the default fill background is fully transparent.
            return GetThumbnail(sourceImage, desSize, iPhoneThumbnail, returnDestineSizeImage, stretchSrcImage, Color.FromArgb(0));
        }

        /// <summary>
        /// 创建按指定宽度不改变图片原始比例的缩略图
        /// </summary>
        /// <param name="sourceImage">原始图片Image对象</param>
        /// <param name="desSize">缩略图大小</param>
        /// <param name="iPhoneThumbnail">是否是iPhone图片(带白色边框)</param>
        /// <param name="returnDestineSizeImage">返回数值指定大小的图片(不足部分留空)</param>
        /// <param name="stretchSrcImage">拉伸原图片到指定大小(这样可能会导致图像失真)</param>
        /// <param name="imgBackgroundColor">图片填充背景颜色</param>
        /// <returns></returns>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image GetThumbnail(Image sourceImage, Size desSize, bool iPhoneThumbnail, bool returnDestineSizeImage, bool stretchSrcImage, Color imgBackgroundColor) {
            // PixelFormat.Undefined is passed as the default pixel format to the fullest overload,
            // where all the defaults chosen above end up.
            return GetThumbnail(sourceImage, desSize, iPhoneThumbnail, returnDestineSizeImage, stretchSrcImage, imgBackgroundColor, PixelFormat.Undefined);
        }
    }
}

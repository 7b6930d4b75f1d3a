/*
 * Static helpers that don't depend on each other and share no state: fetching a page's body as
 * HTML-decoded text, collecting regex matches into a DataTable, stamping the watermark_pxl
 * resource onto an image's bottom-right corner, checking a site string against a list by
 * substring, and checking a registry service key. The two methods that touch the network or
 * registry catch every exception through ProjectData and return a fallback value instead of
 * throwing: an empty string, or true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;

namespace quameVik.CoreFoundation
{
    public partial class Utility
    {
        // 从url获取网页内容并返回字符串
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetContentStringFromUrl(string url, Encoding encoding, int iTime, string userAgent)
        {
            // Every path assigns this: the decoded body on success, or an empty string when any
            // exception is caught.
            string GetContentStringFromUrl = null;
            Stream responseStream = null;
            try
            {
                // 建立连接
                HttpWebRequest httpWebRequest = (HttpWebRequest)(HttpWebRequest.Create(url));
                // 定义httpWebRequest的头文件信息
                httpWebRequest.AllowAutoRedirect = true;
                // HttpWebRequest.Timeout is in milliseconds, so iTime = 5000 lets GetResponse wait
                // up to five seconds.
                httpWebRequest.Timeout = iTime;

                httpWebRequest.AllowWriteStreamBuffering = true;
                httpWebRequest.KeepAlive = true;
                // A non-empty userAgent sets only the UserAgent header and leaves Accept at its
                // default. An empty one sets both fixed headers. A null userAgent throws here, and
                // the catch turns that into an empty result.
                if (userAgent.Length > 0)
                {
                    httpWebRequest.UserAgent = userAgent;
                }
                else
                {
                    httpWebRequest.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.1; en-US; rv:1.8.1.3) Gecko/20070309 Firefox/2.0.0.3";
                    httpWebRequest.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-shockwave-flash, */*";
                }
                // GetResponse throws WebException for error status codes, so callers get an empty
                // string for an error and for an empty page alike.
                var response = httpWebRequest.GetResponse();
                responseStream = response.GetResponseStream();
                // The caller's encoding decodes the body whatever charset the response declares.
                var reader = new StreamReader(responseStream, encoding);
                string webHTML = reader.ReadToEnd();
                reader.Close();
                responseStream.Close();
                // Decoding runs after the whole body is read, so entities such as &amp; become &
                // in the returned text.
                GetContentStringFromUrl = HttpUtility.HtmlDecode(webHTML);
            }
            catch (Exception ex)
            {
                // The exception is recorded in and then cleared from the VB error state and is not
                // rethrown.
                ProjectData.SetProjectError(ex);
                GetContentStringFromUrl = string.Empty;
                ProjectData.ClearProjectError();
            }

            return GetContentStringFromUrl;
        }

        // 从文本中按照正则式提取需要的内容
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable GetMatchStringByRegularExpressions(string strInput, string[] patterns, string[] groupNames)
        {
            DataTable GetMatchStringByRegularExpressions = null;

            Match matchs = default;
            {
                int pCounter;
                string strPattern;
                Regex regexPattern = default;
                int gCounter;
                string[] _gNames;

                // 表头格式
                GetMatchStringByRegularExpressions = new DataTable("ExtractText");
                // 第一列为正则式结果的序号，便于根据原文定位到具体子字符串
                GetMatchStringByRegularExpressions.Columns.Add(new DataColumn("Index", Type.GetType("System.Int32")));
                // 第二列为正则式的名称，可用长度表示匹配的精度，进而对找到的内容给予优先级
                GetMatchStringByRegularExpressions.Columns.Add(new DataColumn("PatternName", Type.GetType("System.String")));
                // 第三列固定为匹配到的整体内容，便于区分那些子字符串的匹配是属于整体匹配
                GetMatchStringByRegularExpressions.Columns.Add(new DataColumn("WholeMatch", Type.GetType("System.String")));

                // 可变数量的命名匹配形成的列数
                for (gCounter = 0; gCounter < groupNames.Length; gCounter++)
                {
                    string groupName = groupNames[gCounter];
                    // Whitespace-only names are skipped here and again at row filling, so columns
                    // and cell writes stay in step. A name with surrounding spaces is used
                    // untrimmed in both places. A repeated name makes Columns.Add throw
                    // DuplicateNameException.
                    if (groupName.Trim().Length > 0)
                        GetMatchStringByRegularExpressions.Columns.Add(new DataColumn(groupName, Type.GetType("System.String")));
                }

                for (pCounter = 0; pCounter < patterns.Length; pCounter++)
                {
                    strPattern = patterns[pCounter];
                    // Empty patterns add no rows. A null entry would throw on Length.
                    if (strPattern.Length == 0)
                        continue;
                    regexPattern = new Regex(strPattern, RegexOptions.Compiled);
                    // Match followed by NextMatch walks the non-overlapping matches from left to
                    // right.
                    matchs = regexPattern.Match(strInput);

                    // 每个搜索到的内容创增加一类输出，以便返回找到的内容
                    while (matchs.Success)
                    {
                        GroupCollection groupMatchs = matchs.Groups;
                        DataRow dr;
                        dr = GetMatchStringByRegularExpressions.NewRow();
                        // Index is the zero-based character offset of the match start in strInput.
                        dr["Index"] = matchs.Index;
                        dr["PatternName"] = strPattern;
                        // 所有子字符串匹配的整体
                        dr["WholeMatch"] = matchs.ToString();
                        // 可变数量的分组匹配形成的列的值
                        int _gNamesCounter;
                        _gNames = groupNames;
                        for (_gNamesCounter = 0; _gNamesCounter < _gNames.Length; _gNamesCounter++)
                        {
                            string groupName = _gNames[_gNamesCounter];
                            if (groupName.Trim().Length != 0)
                            {
                                // The string indexer returns an unsuccessful group with empty text
                                // when the pattern lacks that group name, so such cells get "".
                                dr[groupName] = groupMatchs[groupName].ToString();
                            }
                        }
                        GetMatchStringByRegularExpressions.Rows.Add(dr);
                        matchs = matchs.NextMatch();
                    }
                }

                // Rows from all patterns are reordered by start offset, descending, into a new
                // table. For example, pattern A matching at 5 and 20 and pattern B at 12 gives
                // rows 20, 12, 5.
                GetMatchStringByRegularExpressions.DefaultView.Sort = "Index Desc";
                GetMatchStringByRegularExpressions = GetMatchStringByRegularExpressions.DefaultView.ToTable();
            }

            return GetMatchStringByRegularExpressions;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image WatermarkPXL(Image sourceImage)
        {
            // Defaults to drawing onto a new bitmap, which leaves the source unchanged.
            return WatermarkPXL(sourceImage, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image WatermarkPXL(Image sourceImage, bool createNewBmp)
        {
            Image WatermarkPXL = null;
            Bitmap bmp;
            Graphics g;
            // True: a new bitmap of the same size with an alpha channel, cleared to transparent
            // and then given the source. False: the source is cast to Bitmap and drawn on in
            // place, so the returned object is the argument itself. That cast throws for images
            // that are not bitmaps, such as metafiles.
            if (createNewBmp)
            {
                // 原来存在Alpha通道的图像，在这里被清除掉了，导致背景颜色发生了变化，
                // 需要创建一个与原图像大小相同、含有Alpha通道的图像
                bmp = new Bitmap(sourceImage.Width, sourceImage.Height);
            }
            else
            {
                bmp = (Bitmap)sourceImage;
            }

            g = Graphics.FromImage(bmp);
            if (createNewBmp)
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.Clear(Color.FromArgb(0));
                g.DrawImage(sourceImage, 0, 0); // 倒数第一、二个参数固定填0
            }

            // 在背景图片右下角叠加的小图标
            g.DrawImage(My.Resources.Resources.watermark_pxl, sourceImage.Width - My.Resources.Resources.watermark_pxl.Width, sourceImage.Height - My.Resources.Resources.watermark_pxl.Height);

            // Only the Graphics is disposed here. The returned bitmap belongs to the caller.
            g.Dispose();
            WatermarkPXL = bmp;
            return WatermarkPXL;
        }

        // 根据给定的网站列表检查一个网站是否在列表中，从实际需要考虑子网站也属于母网站的广告，目前市场上大部分广告不符合此规则
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckIfAdvertisementSite(string strSite, List<string> list)
        {
            bool CheckIfAdvertisementSite = false;
            // This is a plain ordinal, case-sensitive substring test, so entry "b.c" matches
            // "a.b.c" and also "xb.c". Blank entries are ignored, an empty list gives false, and
            // the loop stops at the first hit.
            foreach (string site in list)
            {
                // 不为空 且 包含在广告列表中
                if (site.Trim().Length > 0 && strSite.Contains(site))
                {
                    CheckIfAdvertisementSite = true;
                    break;
                }
            }

            return CheckIfAdvertisementSite;
        }

        // 检查iTunes是否支持设备，以便稳定运行
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckAppleMobileDeviceSupport()
        {
            // The result stays true when an exception such as denied registry access occurs. It
            // becomes false only when the key is absent or holds no values.
            bool CheckAppleMobileDeviceSupport = true;
            try
            {
                RegistryKey resysKey;
                // The key is opened read-only. Only the count of its value names is checked, not
                // their contents.
                resysKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Apple Mobile Device Service");
                if (resysKey is null)
                {
                    CheckAppleMobileDeviceSupport = false; // 其他OS情况Registry对象是空
                }
                else if (resysKey.GetValueNames().Length == 0)
                {
                    CheckAppleMobileDeviceSupport = false;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var e = ex;
                ProjectData.ClearProjectError();
            }

            return CheckAppleMobileDeviceSupport;
        }


    }
}

/*
 * Holds static helpers on the partial Utility class, each working on its own inputs and sharing no
 * state. One reads an IPA archive's entry names to get the app name. Two escape and unescape XML
 * text, and four wrap DES encryption with a string layer (UTF-8 and Base64) over a byte layer.
 * Another folds a registry check and two file-system checks into one SoftInstallType value. The
 * rest fetch a page by code, pull a captured group out with GetMatchStrings, and forward the URL
 * overloads with fixed default arguments.
 */
using quameVik.CoreFoundation;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace quameVik.CoreFoundation
{
    public partial class Utility
    {
        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ComputeAPPNameFromIPAFile(string ipaFile)
        {
            // Matching against this prefix is case-insensitive, because both sides are lowered
            // before StartsWith.
            string str3 = "Payload/";
            string str = "";
            try
            {
                ZipFile file = new ZipFile(ipaFile);
                // Entries are walked in archive order, and the first one that names a folder under
                // the prefix decides the result.
                if (file.Count > 0)
                {
                    foreach (ZipEntry entry in file)
                    {
                        string name = entry.Name;
                        if (!name.ToLower().StartsWith(str3.ToLower()))
                        {
                            continue;
                        }
                        string appDir = name.Substring(str3.Length).Split(new char[] { '/' })[0];
                        // The bare "Payload/" directory entry leaves an empty segment, so it is
                        // skipped rather than returning an empty name.
                        if (appDir.Length == 0)
                        {
                            continue;
                        }
                        str = Path.GetFileNameWithoutExtension(appDir);
                        break;
                    }
                }
                file.Close();
            }
            catch (Exception exception1)
            {
                // Any failure, such as a missing or unreadable archive, is swallowed, and the
                // method returns the empty string set at the start.
                ProjectData.SetProjectError(exception1);
                ProjectData.ClearProjectError();
            }
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string XmlValueRelace(string value)
        {
            // "&" is escaped first so the entities added next are not escaped twice; for example
            // "a<b&c" becomes "a&lt;b&amp;c". Any "^%" pair is also dropped.
            return value.Replace("&", "&amp;").Replace("^%", "").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string XmlValueRestore(string value)
        {
            // Reverses XmlValueRelace entity by entity, again removing "^%" pairs.
            return value.Replace("&amp;", "&").Replace("^%", "").Replace("&lt;", "<").Replace("&gt;", ">");
        }

        // Properties
        public static string[] KeyArray
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The ten entries fill indexes 0 to 9.
                string[] strArray = new string[10];
                strArray[0] = "*";
                strArray[1] = "(";
                strArray[2] = "^";
                strArray[3] = ")";
                strArray[4] = "]";
                strArray[5] = "%";
                strArray[6] = "&";
                strArray[7] = "!";
                strArray[8] = ":";
                strArray[9] = "<";
                return strArray;
            }
        }

        public static int KeyToken
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Builds a new Random on every read and returns a value from 0 to 9, which is the
                // index range of KeyArray.
                Random random = new Random();
                return random.Next(10);
            }
        }

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EncryptDES(string strEncrypt, string strKey, string strIV)
        {
            string str;
            try
            {
                // The key is space-padded or cut to eight characters. If any of them are
                // non-ASCII, UTF-8 yields more than eight bytes, DES rejects the key, and the call
                // returns null.
                byte[] bytes = Encoding.UTF8.GetBytes(strKey.PadRight(8).Substring(0, 8));
                // The IV is not padded, so it must encode to exactly eight bytes or encryption
                // fails and null is returned.
                byte[] buffer2 = Encoding.UTF8.GetBytes(strIV);
                byte[] buffer = Encoding.UTF8.GetBytes(strEncrypt);
                // If the byte overload returns null, ToBase64String throws, and the catch turns
                // that into a null result.
                str = Convert.ToBase64String(EncryptDES(buffer, bytes, buffer2));
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                str = null;
                ProjectData.ClearProjectError();
            }
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] EncryptDES(byte[] arrEncrpt, byte[] rgbKey, byte[] rgbIV)
        {
            byte[] buffer;
            try
            {
                // Uses the provider's default CBC mode with PKCS7 padding, so 5 input bytes become
                // one 8-byte block and 8 input bytes become 16.
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream stream = new CryptoStream(memoryStream, provider.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                stream.Write(arrEncrpt, 0, arrEncrpt.Length);
                // FlushFinalBlock writes the padded last block; without it the output would lack
                // its final block.
                stream.FlushFinalBlock();
                buffer = memoryStream.ToArray();
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                buffer = null;
                ProjectData.ClearProjectError();
            }
            return buffer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DecryptDES(string strDecrypt, string strKey, string strIV)
        {
            string str;
            try
            {
                // Prepares the key exactly as EncryptDES does, so the same key string decrypts
                // what it produced.
                byte[] bytes = Encoding.UTF8.GetBytes(strKey.PadRight(8).Substring(0, 8));
                byte[] buffer2 = Encoding.UTF8.GetBytes(strIV);
                // Malformed Base64 throws here and is reported as a null result.
                byte[] buffer = Convert.FromBase64String(strDecrypt);
                // GetString throws on a null array, so a failed decryption also ends as null.
                str = Encoding.UTF8.GetString(DecryptDES(buffer, bytes, buffer2));
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                str = null;
                ProjectData.ClearProjectError();
            }
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] DecryptDES(byte[] arrDecrypt, byte[] rgbKey, byte[] rgbIV)
        {
            byte[] buffer;
            try
            {
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream stream = new CryptoStream(memoryStream, provider.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                stream.Write(arrDecrypt, 0, arrDecrypt.Length);
                // With a wrong key or IV, the padding check here usually fails and the method
                // returns null.
                stream.FlushFinalBlock();
                buffer = memoryStream.ToArray();
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                buffer = null;
                ProjectData.ClearProjectError();
            }
            return buffer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SoftInstallType GetSoftInstallStatus()
        {
            // Stays Unknow if the registry step throws, and the later steps still add their
            // offsets to it.
            SoftInstallType unknow = SoftInstallType.Unknow;
            try
            {
                // Opens a fixed uninstall key read-only; if it is missing, the software counts as
                // not installed.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\91DeviceManager", false);
                if (key == null)
                {
                    unknow = SoftInstallType.UnInstall91;
                }
                else
                {
                    // This value is treated as a file path: if it is non-empty and the file
                    // exists, the software counts as installed; if not, as installed before.
                    string str = Conversions.ToString(key.GetValue(@"Inno Setup: Selected Setup Type"));
                    if (str.Length <= 0)
                    {
                        unknow = SoftInstallType.UnInstall91;
                    }
                    else if (File.Exists(str))
                    {
                        unknow = SoftInstallType.Installed91;
                    }
                    else
                    {
                        unknow = SoftInstallType.OnceInstall91;
                    }
                }
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                ProjectData.ClearProjectError();
            }

            try
            {
                if (Directory.Exists(SpecialDirectories.MyDocuments + @"My Documents\My Movies\"))
                {
                    // Adds 10 if this folder exists and 20 if not, so with a base B and a missing
                    // folder the tens part becomes B + 20.
                    unknow += 10;
                }
                else
                {
                    unknow += 20;
                }
            }
            catch (Exception exception2)
            {
                ProjectData.SetProjectError(exception2);
                ProjectData.ClearProjectError();
            }

            try
            {
                bool flag = false;
                string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (Directory.Exists(folderPath))
                {
                    // Only files directly in the application-data folder are checked, and the name
                    // comparison ignores case.
                    string[] strArray = Directory.GetFiles(folderPath);
                    for (int num = 0; num < strArray.Length; num++)
                    {
                        string name = strArray[num];
                        if (string.Compare(Path.GetFileName(name), "91mobiles.xml", true) == 0)
                        {
                            flag = true;
                            break;
                        }
                    }
                }
                if (flag)
                {
                    // Adds 100 if the XML file is there and 200 if not. With base B, an existing
                    // folder and a missing file, the result is B + 10 + 200 = B + 210.
                    unknow += 100;
                }
                else
                {
                    unknow += 200;
                }
            }
            catch (Exception exception3)
            {
                ProjectData.SetProjectError(exception3);
                ProjectData.ClearProjectError();
            }
            return unknow;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string AnalyseSongAddressByCode(string tempCode)
        {
            string html;
            string code;
            string tempStr = "";
            DataTable table;
            if (string.IsNullOrEmpty(tempCode))
            {
                // A null or empty code returns "" without any request.
                return tempStr;
            }
            string str = "?hardware=xyp-9-MF6i9b-971k5_0UX9OyOg17L0djG3muJ9TRdh6ThDqSx8vTx~m0&ui=#Search/songs/";
            html = GetContentStringFromUrl(str + tempCode, Encoding.UTF8);
            // Either the fixed no-result marker together with the script prefix, or any "<tbody>"
            // in the page, short-circuits to the fixed no-match text.
            if ((html.Contains("<script>var songStr = // <![CDATA[") && (Strings.InStr(html, "无结果", CompareMethod.Binary) > 0)) || html.Contains("<tbody>"))
            {
                tempStr = "无匹配";
                return tempStr;
            }
            // GetMatchStrings compiles with IgnorePatternWhitespace, so the line break inside this
            // literal is ignored and does not have to match the page. "&amp;" is matched literally
            // as it appears in the HTML.
            code = @"(.|\n)*<td>(?<songName>.+?)
</td>(.|\n)*<td>(?<singer>.+?)</td>(.|\n)*<td>(.|\n)*Mixfile/(?<songAddress>.+?)&amp;(.|\n)*/ev(.|\n)*</tr>";
            table = GetMatchStrings(html, new string[] { code }, new string[] { "songAddress" });
            if ((table != null) && (table.Rows.Count > 0))
            {
                // Only the first row of the sorted table is used, and its captured address is
                // URL-decoded before it is returned.
                tempStr = HttpUtility.UrlDecode(table.Rows[0]["songAddress"].ToString());
            }
            return tempStr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable GetMatchStrings(string strInput, string[] patterns, string[] groupNames)
        {
            DataTable table = new DataTable("Matches");
            // Number holds the match position, Pattern the regex used, and Count the whole matched
            // text, not a count.
            table.Columns.Add(new DataColumn("Number", typeof(int)));
            table.Columns.Add(new DataColumn("Pattern", typeof(string)));
            table.Columns.Add(new DataColumn("Count", typeof(string)));
            if (groupNames.Length > 0)
            {
                // The Name column is added once, however many group names there are, and later
                // records which group captured text.
                table.Columns.Add(new DataColumn("Name", typeof(string)));
            }
            foreach (string str2 in groupNames)
            {
                if (Operators.CompareString(str2.Trim(), string.Empty, false) == 0)
                {
                    continue;
                }
                // A duplicate non-blank group name would make Columns.Add throw, so names must be
                // distinct.
                table.Columns.Add(new DataColumn(str2, typeof(string)));
            }
            foreach (string pattern in patterns)
            {
                // Empty patterns are skipped, and each of the others adds one row per successive
                // match.
                if (Operators.CompareString(pattern, string.Empty, false) == 0)
                {
                    continue;
                }
                Regex regex = new Regex(pattern, RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);
                for (Match match = regex.Match(strInput); match.Success; match = match.NextMatch())
                {
                    GroupCollection groups = match.Groups;
                    DataRow row = table.NewRow();
                    row["Number"] = match.Index;
                    row["Pattern"] = pattern;
                    row["Count"] = match.Value;
                    foreach (string str in groupNames)
                    {
                        if (Operators.CompareString(str.Trim(), string.Empty, false) == 0)
                        {
                            continue;
                        }
                        // A name that is not a group in this pattern yields an unmatched group
                        // whose Value is empty, so the cell is empty.
                        row[str] = groups[str].Value;
                        if (Operators.CompareString(groups[str].Value, string.Empty, false) != 0)
                        {
                            // When several groups capture text, the last such name in groupNames
                            // wins.
                            row["Name"] = str;
                        }
                    }
                    table.Rows.Add(row);
                }
            }
            // Sorts by the matched text as a string in descending order, so row 0 holds the
            // greatest text, not the earliest match.
            table.DefaultView.Sort = "Count desc";
            table = table.DefaultView.ToTable();
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetContentStringFromUrl(string url, Encoding encoding)
        {
            // 0x4e20 is 20000, passed on as iTime.
            return GetContentStringFromUrl(url, encoding, 0x4e20);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetContentStringFromUrl(string url, Encoding encoding, int iTime)
        {
            // Adds an empty string as the fourth argument and leaves all the work to the
            // four-argument overload.
            return GetContentStringFromUrl(url, encoding, iTime, "");
        }
    }
}

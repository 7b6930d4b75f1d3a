/*
 * Static helpers for a WinForms program. LoadClass finds a type by simple name in an assembly file
 * and creates it, and tbCallByName calls a method or property accessor on any object by name;
 * together they let callers build and drive objects known only at run time. AddForm2Panel embeds a
 * form or control in a container. The rest are stand-alone helpers: a wait that keeps pumping
 * messages, image loading, tag-content extraction, size, duration and version formatting, string
 * comparison, and file name and path cleanup. Most helpers that catch exceptions return null or an
 * empty value instead of throwing.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace quameVik.CoreFoundation
{
    public partial class Utility
    {
        /// <summary>
        /// The Win32 call fills the structure passed by reference with current memory figures, so
        /// that structure's layout must match the native one.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern void GlobalMemoryStatus(ref MEMORY_INFO memoryInfo);

        //-------------------------------------------------------------------------------------------------------------------------
        //动作：加载类实例化的指定类
        //-------------------------------------------------------------------------------------------------------------------------

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object LoadClass(string dllfile, string ClassName, params object[] args)
        {
            object IObj = null;
            checked
            {
                // A missing file returns null before any load is tried.
                if (!File.Exists(dllfile))
                {
                    return null;
                }
                IObj = null;
                try { 
                // Load failures, type-load failures from GetTypes and constructor failures all
                // land in the catch below, so a caller sees only null.
                Assembly assembly = Assembly.LoadFrom(dllfile);
                Type[] types = assembly.GetTypes();
                int j = 0;Type type;
                j=0;
                while (j < types.Length){
                    type = types[j];
                    // Compares Type.Name, the name without its namespace, lower-cased and trimmed,
                    // with the lower-cased ClassName using an ordinal compare. With types A.Foo
                    // and B.Foo, "foo" matches whichever GetTypes lists first.
                    if (Operators.CompareString(type.Name.ToLower().Trim(), ClassName.ToLower(), false) == 0){
                        // args must fit one of the type's constructors; otherwise CreateInstance
                        // throws and the result is null.
                        IObj = RuntimeHelpers.GetObjectValue(Activator.CreateInstance(type, args));
                        return IObj;
                    }
                    j++;
                }
                }
                catch (Exception e){
                      ProjectData.SetProjectError(e);
                      IObj = null;
                      ProjectData.ClearProjectError();
                }
                // Reached with null when no type name matches.
                return IObj;
            }
        }

        /// <summary>
        /// 动态调用对象的方法和属性
        /// </summary>
        /// <param name="ObjectRef">对象</param>
        /// <param name="ProcName">属性方法的名称</param>
        /// <param name="UserCallType">属性or方法</param>
        /// <returns>object</returns>
        /// <remarks>
        /// 在调用的时候args参数避免为NULL
        /// Method方法如果带参数请在args参数中加入
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Object tbCallByName(
                          object ObjectRef,
                          string ProcName,
                          Utility.enmCallType UserCallType,
                          params Object[] args
                          )
        {
            object objValue;
            MethodInfo procMethodInfo = null;

            // A null target returns null without any reflection.
            if (ObjectRef == null)
            {
                objValue = null;
                return objValue;
            }

            try
            {
                //获取对象的类型  
                Type tmpType = ObjectRef.GetType();

                //判断调用属性或是方法  
                switch (UserCallType)
                {
                    case enmCallType.Method:
                        // The search covers public, non-public, static and instance methods. An
                        // overloaded name makes GetMethod throw, and a missing name leaves
                        // procMethodInfo null; both end in the catch and return null.
                        procMethodInfo = tmpType.GetMethod(ProcName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
                        break;
                    // Any call type other than Method is treated as a property: Get picks the
                    // getter and every other value picks the setter, so a set needs the new value
                    // in args. Non-public accessors are accepted because of the true argument.
                    default:
                        PropertyInfo procPropertyInfo = tmpType.GetProperty(ProcName, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance);
                        procMethodInfo = UserCallType == enmCallType.Get ? procPropertyInfo.GetGetMethod(true) : procPropertyInfo.GetSetMethod(true);
                        break;
                }
                // A setter or void method gives null, so null does not by itself mean failure.
                objValue = RuntimeHelpers.GetObjectValue(procMethodInfo.Invoke(RuntimeHelpers.GetObjectValue(ObjectRef), args));
                return objValue;
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                objValue = null;
                ProjectData.ClearProjectError();
            }
            return objValue;
        }

        /// <summary>
        /// 动态加载窗体
        /// </summary>
        /// <param name="subform">object</param>
        /// <param name="panel">object</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddForm2Panel(object subform, object panel)
        {
            // Forwards with showImmediately set to true.
            Utility.AddForm2Panel(RuntimeHelpers.GetObjectValue(subform), RuntimeHelpers.GetObjectValue(panel), true);
        }

        /// <summary>
        /// 动态加载窗体
        /// </summary>
        /// <param name="subform">object</param>
        /// <param name="panel">object</param>
        /// <param name="showImmediately">动态加载之后显示</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddForm2Panel(object subform, object panel, bool showImmediately)
        {
            object frm = null;
            object ctl = null;
            // A null subform does nothing.
            if (subform == null)
            {
                return;
            }
            // Form derives from Control, so this test must come before the Control test, or forms
            // would skip the form-only settings.
            if ((subform is Form))
            {
                frm = subform;
                // TopLevel must be false before Parent is set; WinForms refuses to give a
                // top-level form a parent.
                NewLateBinding.LateSet(frm, null, "TopLevel", new object[] { false }, null, null);
                NewLateBinding.LateSet(frm, null, "Dock", new object[] { DockStyle.Fill }, null, null);
                NewLateBinding.LateSet(frm, null, "FormBorderStyle", new object[] { FormBorderStyle.None }, null, null);
                NewLateBinding.LateSet(frm, null, "Location", new object[] { new Point(0, 0) }, null, null);
                NewLateBinding.LateSet(frm, null, "Parent", new object[] { RuntimeHelpers.GetObjectValue(panel) }, null, null);
                // Nothing here catches exceptions, so a failure in any late-bound call reaches the
                // caller.
                if (showImmediately)
                {
                    NewLateBinding.LateCall(frm, null, "BringToFront", new object[0], null, null, null, true);
                    NewLateBinding.LateCall(frm, null, "Show", new object[0], null, null, null, true);
                }
                else
                {
                    NewLateBinding.LateSet(frm, null, "Show", new object[] { false }, null, null);
                }
                frm = null;
            }
            else if ((subform is Control))
            {
                // Plain controls only need docking and a parent. Visible carries showImmediately,
                // so false adds the control hidden.
                ctl = subform;
                NewLateBinding.LateSet(ctl, null, "Dock", new object[] { DockStyle.Fill }, null, null);
                NewLateBinding.LateSet(ctl, null, "Parent", new object[] { RuntimeHelpers.GetObjectValue(panel) }, null, null);
                NewLateBinding.LateSet(ctl, null, "Visible", new object[] { showImmediately }, null, null);
                ctl = null;
            }
        }

        /// <summary>
        /// 当前进程耗时
        /// </summary>
        /// <param name="timer">当前进程耗时：单位（S）秒</param>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WaitSeconds(double timer)
        {
            // The elapsed time is measured from a UTC timestamp, so a wait may cross midnight.
            DateTime TimerStarted = DateTime.UtcNow;
            // The loop body runs at least once, so even a zero or negative timer pumps messages
            // and sleeps 50 ms. The exit is checked after every 50 ms sleep, so a 0.12 s wait ends
            // after about three passes, near 150 ms. DoEvents lets other event handlers run during
            // the wait.
            do
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            while (!((DateTime.UtcNow - TimerStarted).TotalSeconds > timer));
        }


        /// <summary>
        /// 从本地载入一张图片并返回
        /// </summary>
        /// <param name="path">图片文件的路径</param>
        /// <returns>载入的图片</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image GetImageFormFile(string path)
        {
            // A missing file returns null without opening anything.
            if (!File.Exists(path))
            {
                return null;
            }
            Image image;
            try
            {
                byte[] buf;
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                try
                {
                    checked
                    {
                        // The checked cast makes a file longer than int.MaxValue throw
                        // OverflowException, which the outer catch turns into null. A zero-length
                        // file gives an empty buffer, and Image.FromStream then throws, also
                        // giving null.
                        buf = new byte[(int)(fs.Length - 1L) + 1];
                        fs.Read(buf, 0, (int)fs.Length);
                        fs.Flush();
                    }
                }
                finally
                {
                    if (fs != null)
                    {
                        ((IDisposable) fs).Dispose();
                    }
                }
                // The bytes are copied into memory first so the file can be closed at once. The
                // image reads from the MemoryStream for its whole lifetime, so that stream is not
                // disposed here.
                image = Image.FromStream(new MemoryStream(buf));
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                image = null;
                ProjectData.ClearProjectError();
            }
            return image;
        }

        /// <summary>
        /// The path a file list item holds in its Name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPath(ListViewItem item)
        {
            // A null item throws here; there is no check.
            return item.Name;
        }

        /// <summary>
        /// Returns the text between the first "&gt;" and the first "&lt;/" that follow the first
        /// match of xmlKey. If the key is missing, no "&lt;/" follows it, or no "&gt;" comes before
        /// that "&lt;/", the result is an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SearchXmlByKey(string xmlText, string xmlKey)
        {
            int tagStart = 0;
            int tagEnd = 0;
            string kv = "";
            // InStr positions are 1-based and 0 means not found.
            tagStart = Strings.InStr(xmlText, xmlKey, CompareMethod.Binary);
            if (tagStart > 0)
            {
                // The search for the closing tag starts after the key match, so it finds the
                // first "</" after the key.
                tagEnd = Strings.InStr(checked(tagStart + xmlKey.Length), xmlText, "</", CompareMethod.Binary);
                // InStr returns 0 when there is no "</", and this test fails for that case.
                if (tagEnd > tagStart)
                {
                    // The first ">" after the key ends the opening tag. For "<a>1</a>" with key
                    // "a", the text taken is "1", the element content; for
                    // "<key>k</key><string>v</string>" with key "<key>k</key>", it is "v".
                    tagStart = Strings.InStr(checked(tagStart + xmlKey.Length), xmlText, ">", CompareMethod.Binary);
                    if (tagStart > 0 && tagStart < tagEnd)
                    {
                        // For "<a>1</a>" and key "a": the key is at 2, "</" is found from 3 at 5,
                        // ">" is found from 3 at 3, so Mid(text, 4, 5 - 3 - 1 = 1) gives "1".
                        // "<a></a>" gives length 0 and so "".
                        kv = Strings.Mid(xmlText, checked(tagStart + 1), checked(tagEnd - tagStart - 1));
                    }
                }
            }
            return kv;
        }

        /// <summary>
        /// 格式化文件大小，转换单位
        /// </summary>
        /// <param name="filesize">文件大小</param>
        /// <returns>格式化后的文件大小</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatFileSize(long filesize)
        {
            string result = "";
            // The thresholds are 2^30, 2^20 and 2^10 bytes. GB and MB keep two decimals, KB is
            // rounded to a whole number with group separators, and bytes print as is. Negative
            // sizes fall to the byte branch. Strings.Format follows the current culture's
            // separators.
            if (filesize >= 1073741824L)
            {
                result = Strings.Format(filesize / 1.073741824E+09, "0.00") + " GB";
            }
            else if (filesize >= 1048576L)
            {
                result = Strings.Format(filesize / 1048576.0, "0.00") + " MB";
            }
            else if (filesize >= 1024L)
            {
                // 1,000,000 bytes is 976.5625, shown as "977 KB"; 1,048,575 bytes is just under
                // 1024, so it rounds to "1,024 KB" even though it is below the MB threshold.
                result = Strings.Format((double)filesize / 1024.0, "#,##0") + " KB";
            }
            else
            {
                result = filesize + " B";
            }
            return result;
        }

        /// <summary>
        /// Splits a count of seconds into hours, minutes and seconds. Hours appear only when
        /// non-zero, minutes are not padded and seconds are padded to two digits. For example, 3725
        /// gives "1:2:05", 65 gives "1:05" and 0 gives "0:00".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatDuration(int timeSeconds)
        {
            int hour = 0;
            int minute = 0;
            int second = 0;
            string strRes = string.Empty;
            checked
            {
                hour = timeSeconds / 3600;
                minute = (timeSeconds - hour * 3600) / 60;
                second = timeSeconds - hour * 3600 - minute * 60;
            }
            if (hour > 0)
            {
                strRes = strRes + Conversions.ToString(hour) + ":";
            }
            // The late-bound object concatenation produces the same text as plain string joining;
            // a leading "0" is added only to single-digit seconds.
            strRes = Conversions.ToString(Operators.AddObject(strRes, Operators.ConcatenateObject(Operators.ConcatenateObject(minute.ToString() + ":", Interaction.IIf(second.ToString().Length == 1, (object) "0", (object) "")), second.ToString())));
            return strRes;
        }

        /// <summary>
        /// 解决版本字符串带有空格以及.类型的字符串直接转换后会报异常
        /// </summary>
        /// <param name="strVersion">版本号字符串</param>
        /// <returns>转换后的System.Version格式的版本号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Version CreateVersion(string strVersion)
        {
            string newVersion = "";
            char[] chars = null;
            // Commas become dots, so "1,2,3" is read like "1.2.3".
            chars = Strings.Replace(strVersion, ",", ".").ToCharArray();
            newVersion = "";
            int i = 0;
            checked
            {
                // The index moves on before the filter test, so the continue cannot stall the
                // loop.
                while (i < chars.Length)
                {
                    char ch = chars[i];
                    i++;
                    // Only ASCII digits (48 to 57) and the dot (46) are kept; spaces, letters and
                    // other characters are dropped. For example, " 1, 2 ,3 beta" becomes "1.2.3".
                    if (Strings.Asc(ch) < 48 || Strings.Asc(ch) > 57)
                    {
                        if (Strings.Asc(ch) != 46)
                        {
                            continue;
                        }
                    }
                    newVersion = newVersion + ch.ToString();
                }
                if (newVersion.Length == 0)
                {
                    // Input with no digits or dots becomes version 0.0.0.
                    newVersion = "0.0.0";
                }
                // Nothing catches errors here, so text the Version constructor rejects, such as
                // "5", "1..2" or more than four parts, throws to the caller.
                return new Version(newVersion);
            }
        }

        /// <summary>
        /// 比较字符串是否相等
        /// </summary>
        /// <param name="string1">字符1</param>
        /// <param name="string2">字符2</param>
        /// <param name="ignoreCase">忽略大小写</param>
        /// <returns>字符串是否相等</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SafeCompareStrings(string string1, string string2, bool ignoreCase)
        {
            // A null on either side is unequal, even when both are null.
            if (string1 == null || string2 == null)
            {
                return false;
            }
            // Strings of different length are rejected before the culture-aware compare runs, even
            // where that compare might count them equal.
            if (string1.Length != string2.Length)
            {
                return false;
            }
            return string.Compare(string1, string2, ignoreCase, CultureInfo.InvariantCulture) == 0;
        }

        /// <summary>
        /// 替换为Windows非法的文件名
        /// </summary>
        /// <param name="strName">要替换的名字</param>
        /// <returns>替换过的名字</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReplaceWinIllegalName(string strName)
        {
            if (string.IsNullOrEmpty(strName))
            {
                return string.Empty;
            }
            // The replacements run innermost first: \ / : * " ' < > | ?, and the character from
            // Strings.Chr(160), become "_", then "https" becomes "http" (case-sensitive), then NUL
            // characters are removed. For example, "a:b?.txt" becomes "a_b_.txt".
            strName = Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(strName, @"\", "_"), "/", "_"), ":", "_"), "*", "_"), @"""", "_"), @"'", "_"), "<", "_"), ">", "_"), "|", "_"), "?", "_"), Conversions.ToString(Strings.Chr(160)), "_"), "https", "http"), "\0", "");
            return strName;
        }

        /// <summary>
        /// 替换为windows非法的路径
        /// </summary>
        /// <param name="strPath">带替换的路径</param>
        /// <returns>替换过的新文件</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReplaceWinIllegalPath(string strPath)
        {
            string[] strParts = null;
            int i = 0;
            int j = 0;
            if (string.IsNullOrEmpty(strPath))
            {
                return string.Empty;
            }
            // Only backslashes split the path, and the first part, such as a drive "C:", is kept
            // as is so its colon survives. "C:\dir:x\f?.txt" becomes "C:/dir_x/f_.txt", and
            // "C:\a/b" becomes "C:/a_b" because the forward slash is cleaned inside its part.
            strParts = strPath.Split('\\');
            checked
            {
                i = strParts.Length - 1;
                for (j = 1; j <= i; j++)
                {
                    strParts[j] = ReplaceWinIllegalName(strParts[j]);
                }
                return string.Join("/", strParts);
            }
        }

        /// <summary>
        /// 获取指定key的url片段后面的值，类似Request.QueryString(key:="")
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetParamValueFromQuery(string key, string url)
        {
            // Uses "&" as the separator with both flags false.
            return Utility.GetParamValueFromQuery(key, url, "&", false, false);
        }

        /// <summary>
        /// 获取指定key的url片段后面的值，类似Request.QueryString(key:="")
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetParamValueFromQuery(string key, string url, string strSeparator)
        {
            // Keeps the caller's separator and passes both flags as false.
            return Utility.GetParamValueFromQuery(key, url, strSeparator, false, false);
        }

        /// <summary>
        /// 获取指定key的url片段后面的值，类似Request.QueryString(key:="")
        /// </summary>
        /// <param name="isDecode">是否解码</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetParamValueFromQuery(string key, string url, string strSeparator, bool isDecode)
        {
            // Passes the caller's decode choice and false for the last flag.
            return Utility.GetParamValueFromQuery(key, url, strSeparator, isDecode, false);
        }
    }

}

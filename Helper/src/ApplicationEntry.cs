/*
 * Runs a helper program whose first command-line argument picks one task. The tasks are showing an
 * RTF update log, registering or unregistering URL protocol handlers and browser plug-ins, killing
 * and restarting the main program, opening an update dialog, and an install check that scans
 * folders. Main always calls OperateRunAsAdmin first, which sets or clears a compatibility flag on
 * the main program, and only then dispatches. The main program's name comes from MainProcessName,
 * which checks the disk on every access, so each caller sees whichever candidate file exists at
 * that moment. Unregistering hands any registration this program owned over to another
 * installation folder found by GetTbliteInstallDirectory. Most steps wrap their work in a try
 * block that discards the exception, and Main discards anything that still escapes.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;

namespace Helper
{
    /// <summary>
    /// Marked as a Visual Basic standard module, and every member is static. The only values shared
    /// between methods are the computed AppFolder and MainProcessName properties.
    /// </summary>
    [StandardModule()]
    sealed class ApplicationEntry
    {
        /// <summary>
        /// Application execution path folder name(应用程序执行路径文件夹名称)
        /// </summary>
        private static string AppFolder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Trims any trailing separators and then appends a backslash, so on Windows the
                // result ends in exactly one. "C:\App\" and "C:\App" both give "C:\App\", and
                // callers append relative file names straight onto it.
                return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(new char[] { Path.DirectorySeparatorChar }) + @"\";
            }
        }

        /// <summary>
        /// Main process name(主进程名称)
        /// </summary>
        private static string MainProcessName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Checks three candidate files in a fixed order and returns the name tied to the
                // first one that exists, falling back to "WelmeRo_Setup" when none does. The name
                // has no extension. Nothing is cached, so every access repeats the file checks.
                string strMainPath = string.Empty;

                // Checked first, so when this file exists the name is "tongbutools" even if
                // Welmero.exe also sits beside the helper.
                strMainPath = AppFolder + @"WelmeroTools\tongbutools.exe";
                if (File.Exists(strMainPath) == true)
                {
                    return "tongbutools";
                }

                strMainPath = AppFolder + @"Welmero.exe";
                if (File.Exists(strMainPath) == true)
                {
                    return "Welmero";
                }

                // Third candidate. Its file name comes from the string table, and the name
                // returned for it differs from the second only in letter case.
                strMainPath = AppFolder + StringLookup.Strings2.e3u2EZYMB(370);
                if (File.Exists(strMainPath) == true)
                {
                    return "WelmeRo";
                }

                return "WelmeRo_Setup";
            }
        }

        /// <summary>
        /// Begin execution program(开始执行程序) 
        /// </summary>
        [STAThread]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Main()
        {
            try
            {
                // Runs before the argument check on every launch, including the no-argument case,
                // so the administrator flag is set or cleared whatever task follows.
                OperateRunAsAdmin();

                // My.Application.CommandLineArgs leaves out the executable itself, so a count of
                // zero means the helper was started with no arguments.
                if (Helper.My.MyProject.Application.CommandLineArgs.Count == 0)
                {
                    // Display update log(显示更新日志)
                    ShowHistory("");
                    return;
                }

                // Get command line parameters to enter（获取命令行参数进入）
                string strCommand = Helper.My.MyProject.Application.CommandLineArgs[0];

                // Only the first argument picks the task, and it is compared by case-sensitive
                // equality. An argument that matches no branch falls through, so the helper exits
                // having done only OperateRunAsAdmin.
                if (strCommand == StringLookup.Strings2.e3u2EZYMB(190))
                {
                    CheckIsNeedInstall();
                }
                else if (strCommand == "--RegisterAddin")
                {
                    // Register plug-in(注册插件)
                    RegistertbAddin();
                }
                else if (strCommand == "--UnRegisterAddin")
                {
                    // Reverse registration plug-in(反向注册插件)
                    UnRegistertbAddin();
                }
                else if (strCommand == "--RestartWelmero")
                {
                    // Stops every running copy of the main program and starts it again. See
                    // RestartWelmero for the ten-second limit.
                    RestartWelmero();
                }
                else if (strCommand == "--UpdateHelper")
                {
                    // Upgrade assistant(升级助手)
                    CheckUpdate(Helper.My.MyProject.Application.CommandLineArgs);
                }
            }
            catch (Exception ex)
            {
                // Any exception that escapes the chosen task lands here. It is recorded in the
                // Visual Basic error state, cleared and dropped, so the helper exits with no
                // message.
                ProjectData.SetProjectError(ex);
                Exception Exception_During_Start_Process = ex;

                ProjectData.ClearProjectError();
            }
            return;
        }

        /// <summary>
        /// Display update log(显示更新日志)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ShowHistory(string language = "")
        {
            string strPathFileName = null;        // Path Filename(路径文件名)
            ReadMeForm ReadMe = null;    // Update log dialog box(更新日志对话框)

            // The log is read from the WelmeroTools subfolder under AppFolder. If the file is
            // absent the method returns and nothing is shown.
            strPathFileName = AppFolder + @"WelmeroTools\Help.UpdateHistory.rtf";

            if (File.Exists(strPathFileName) == false)
            {
                return;
            }

            // Show update log dialog box(显示更新日志对话框)
            ReadMe = new ReadMeForm();

            // LoadFile with only a path expects Rich Text Format. A file that is not valid RTF
            // throws, and Main's handler swallows the exception.
            ReadMe.RichTextBox1.LoadFile(strPathFileName);

            // ShowDialog blocks until the user closes the form, so the process exits only after
            // that.
            ReadMe.ShowDialog();
        }

        /// <summary>
        /// Kills each process whose program file equals the main program's full path, then starts
        /// that program again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void RestartWelmero()
        {
            string strParentProcessPath = null;
            Process MyKillProcess = null;

            // MainProcessName has no ".exe" suffix, so it is added here to give the program's file
            // name that module file names are compared against.
            strParentProcessPath = Path.Combine(Helper.My.MyProject.Application.Info.DirectoryPath, MainProcessName + ".exe");

            // Taken once, before the scan. The ten-second limit below is measured from this
            // moment, not from each kill.
            var sngStartTime = DateAndTime.Now;

            // Find and kill the main process(查找并杀死主进程)
            Process[] _MyProcess;
            // A snapshot of all processes. It is replaced after each kill so that processes that
            // have already ended drop out.
            _MyProcess = Process.GetProcesses();
            int _i = 0;

            // _i goes back to zero after each kill, so the loop keeps rescanning until a full pass
            // finds no matching process or the time limit ends it.
            while (_i < _MyProcess.Length)
            {
                MyKillProcess = _MyProcess[_i];

                try
                {
                    // CompareString with false compares in binary mode, so the paths must match
                    // exactly, letter case included. A process started from "c:\app\Welmero.exe"
                    // would not match "C:\App\Welmero.exe".
                    if (Operators.CompareString(GetProcessFileName(MyKillProcess), strParentProcessPath, false) == 0)
                    {
                        // Kill only asks the system to end the process, which can still show up in
                        // a new snapshot for a moment. That is why the loop waits and rescans
                        // instead of trusting a single pass.
                        MyKillProcess.Kill();

                        // Misjudgment wait for 0.1 seconds(误判等待0.1秒)
                        Thread.Sleep(100);

                        // Maximum wait for ten seconds(最长等待十秒)
                        var sngEndTime = DateAndTime.Now;
                        // Elapsed time since the scan began. It is checked only after a kill, so a
                        // scan that finds nothing to kill never times out.
                        var intSpanTime = sngEndTime.Subtract(sngStartTime);

                        // If it timeout, exit(如果超时，那么退出)
                        if (intSpanTime.TotalSeconds > 10d)
                        {
                            // Returning here also skips the restart below. After more than ten
                            // seconds of killing and rescanning, the main program is left stopped.
                            return;
                        }

                        // A fresh list and index zero restart the scan from the first process.
                        // continue skips the increment at the end of the loop body.
                        _MyProcess = Process.GetProcesses();
                        _i = 0;
                        continue;
                    }
                }
                catch (System.Exception ex)
                {
                    // Inspecting another process can throw, for example when access is denied or
                    // the process has already exited. Such a process is skipped and the scan moves
                    // on.
                    ProjectData.SetProjectError(ex);
                    Exception Kill_Process_Find_module_Exception = ex;
                    ProjectData.ClearProjectError();
                }

                _i++;
            }

            // Start the main process(启动主进程)
            try
            {
                // Started from the same full path that was used for matching. A failure to start,
                // such as a missing file, is caught and ignored.
                Process ShellProcess = new Process();
                ShellProcess.StartInfo.FileName = strParentProcessPath;
                ShellProcess.Start();
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Get_Core_ProcessPath_Error = ex;

                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// POSIX readlink from the C library. It fills the buffer with the link target, adds no
        /// terminating zero, and returns the byte count, or -1 on failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int readlink(string path, byte[] buffer, int size);

        /// <summary>
        /// The file a process was started from. Under Mono a program runs inside the mono
        /// executable, which MainModule names; its own .exe is then the first one on its command
        /// line, taken from that process's working folder when it is relative.
        /// </summary>
        private static string GetProcessFileName(Process process)
        {
            // On Linux, /proc/<pid>/cmdline holds the process's arguments separated by zero bytes.
            string strCommandLine = "/proc/" + process.Id + "/cmdline";
            // The Mono.Runtime type exists only under Mono. Otherwise, or when the cmdline file is
            // absent, the method goes straight to MainModule.
            if (Type.GetType("Mono.Runtime") != null && File.Exists(strCommandLine))
            {
                // Scans the arguments in order and takes the first one ending in ".exe", in any
                // case. For the arguments mono and Welmero.exe, mono is skipped and Welmero.exe is
                // used. The empty entry left after the final zero byte simply fails the test.
                foreach (string strArg in File.ReadAllText(strCommandLine).Split('\0'))
                {
                    if (strArg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                    {
                        if (Path.IsPathRooted(strArg))
                        {
                            // A rooted argument is already a full path and is returned unchanged.
                            return strArg;
                        }
                        byte[] buffer = new byte[4096];
                        // /proc/<pid>/cwd is a link to the process's working folder. Its target
                        // lets a relative argument be resolved.
                        int length = readlink("/proc/" + process.Id + "/cwd", buffer, buffer.Length);
                        // With a working folder of /opt/app and the argument Welmero.exe, this
                        // gives /opt/app/Welmero.exe. If readlink fails, the bare relative
                        // argument is returned.
                        return length <= 0 ? strArg : Path.GetFullPath(Path.Combine(System.Text.Encoding.UTF8.GetString(buffer, 0, length), strArg));
                    }
                }
            }
            // Used on the non-Mono path, and on Mono when no .exe argument was found. It can throw
            // for processes that may not be inspected, and RestartWelmero catches that per
            // process.
            return process.MainModule.FileName;
        }

        /// <summary>
        /// Run the program as an administrator(以管理员身份运行程序)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void OperateRunAsAdmin()
        {
            // A failure while reading the OS version or listing the folder ends the method with
            // the registry untouched.
            try
            {
                // Val reads the major and minor version ("10.0.19045" gives 10), so Vista (6.0) and
                // later run the block.
                if (Conversion.Val(Helper.My.MyProject.Computer.Info.OSVersion) >= 6d)
                {
                    // Trailing backslashes are removed before the folder is listed.
                    string strPath = Helper.My.MyProject.Application.Info.DirectoryPath.TrimEnd(new char[] { '\\' });
                    string strFilter = MainProcessName + ".exe";
                    // The main program's file name serves as the file filter; since it has no
                    // wildcard, only that file is matched.
                    ReadOnlyCollection<string> strFile = Helper.My.MyProject.Computer.FileSystem.GetFiles(strPath, Microsoft.VisualBasic.FileIO.SearchOption.SearchTopLevelOnly, strFilter);
                    // The filter has no wildcard, so this collection holds either the main program
                    // alone or nothing. With nothing, neither SetRunAsAdmin nor ClearRunAsAdmin is
                    // called.
                    foreach (var i in strFile)
                    {
                        // --UnRunAsAdmin is looked for anywhere in the arguments, not just in
                        // first place, so it can go with any task. Without it, every launch
                        // applies the flag again.
                        if (Helper.My.MyProject.Application.CommandLineArgs.Contains("--UnRunAsAdmin"))
                        {
                            ClearRunAsAdmin(i);
                        }
                        else
                        {
                            SetRunAsAdmin(i);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Featch_Team_Handler_Selected_File_Error = ex;
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Run as administrator(以管理员身份运行)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void SetRunAsAdmin(object appPath)
        {
            // A flag is written only for a path that exists on disk.
            if (Helper.My.MyProject.Computer.FileSystem.FileExists((string)appPath))
            {
                try
                {
                    RegistryKey Registry_Key_User;
                    // The Layers key under the current user maps full program paths, stored as
                    // value names, to compatibility settings, stored as value data. If the key
                    // does not exist, OpenSubKey returns null, SetValue throws, and the catch
                    // discards the error.
                    Registry_Key_User = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers", true);
                    // The full program path is the value name, so any data already stored for that
                    // program is replaced by this setting.
                    Registry_Key_User.SetValue((string)appPath, "~ RUNASADMIN");
                }
                catch (System.Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Clear admin identity(清除管理员身份)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ClearRunAsAdmin(object appPath)
        {
            try
            {
                RegistryKey Registry_Key_User;
                // Same Layers key as in SetRunAsAdmin. DeleteValue throws when the value is
                // absent, so clearing a program that was never flagged ends in the catch with no
                // other effect.
                Registry_Key_User = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers", true);
                // Removes the whole value for the path, including any other settings stored in it
                // along with the administrator flag.
                Registry_Key_User.DeleteValue((string)appPath);
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Delete_Registry_Exception = ex;
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Register plug-in(注册插件)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void RegistertbAddin()
        {
            // Four independent registrations run in a fixed order. Each one catches its own
            // exceptions, so a failure in one does not stop the rest.
            Regester_WelmeroProtocolForWelmero();

            Regester_TbtuiProtocolForWelmero();

            // Register IE Plugin（注册IE插件）
            Regestertb_IEAddin();

            // Register new Firefox plugin（注册新版火狐插件）
            Regester_npWelmeroAddin();
        }

        /// <summary>
        /// Registers the first URL protocol unless the existing registration already points at this
        /// program, or at another file that exists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Regester_WelmeroProtocolForWelmero()
        {
            try
            {
                bool isSameWay = false;
                RegistryKey Registry_Key_Parent = null;
                // Main program path without an extension. It is used as the icon path and as the
                // start of the expected command line.
                string strPath = Path.Combine(Helper.My.MyProject.Application.Info.DirectoryPath, MainProcessName);
                // The command line this helper would write, which an existing registration is
                // compared against.
                string strCommand = strPath + StringLookup.Strings2.e3u2EZYMB(782);
                string strTbliteProtocolPath = null;

                // Check the contents of the current key value(检查当前键值内容)
                Registry_Key_Parent = Registry.ClassesRoot.OpenSubKey(StringLookup.Strings2.e3u2EZYMB(796), false);
                // A missing key leaves isSameWay false, so the protocol is registered from
                // scratch.
                if (Registry_Key_Parent != null)
                {
                    // Concatenating with an empty string turns a missing default value, which is
                    // null, into "". The comparisons below therefore never see null.
                    strTbliteProtocolPath = Conversions.ToString(Operators.ConcatenateObject(Registry_Key_Parent.GetValue(""), ""));
                    string strLowerPath = strTbliteProtocolPath.ToLower();

                    // An exact, case-sensitive match with the expected command means the key
                    // already points here, so nothing is rewritten.
                    if (Operators.CompareString(strTbliteProtocolPath, strCommand, false) == 0)
                    {
                        isSameWay = true;
                    }
                    else if (strLowerPath.Contains(MainProcessName) || strLowerPath.Contains(StringLookup.Strings2.e3u2EZYMB(850)))
                    {
                        // A command that names a known program is also kept when removing a fixed
                        // part of it leaves the path of an existing file.
                        if (File.Exists(strTbliteProtocolPath.Replace(StringLookup.Strings2.e3u2EZYMB(874), "")))
                        {
                            isSameWay = true;
                        }
                    }
                }

                // Rewrites only when neither test passed, which includes the case where the key
                // did not exist.
                if (isSameWay == false)
                {
                    Regester_WelmeroProtocol(strPath);
                }

                if (Registry_Key_Parent != null)
                {
                    Registry_Key_Parent.Close();
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Regextran_Secene_Error = ex;

                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Writes the tongbutools protocol key: a default value, the URL Protocol marker, an icon,
        /// and an open command based on strPath.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Regester_WelmeroProtocol(object strPath)
        {
            RegistryKey _Registery_Parent1;
            // The value for shell\open\command, made by appending a fixed suffix to the program
            // path.
            string strProxoclPath = (string)strPath + StringLookup.Strings2.e3u2EZYMB(1532);        // Protocol execution path(协议执行路径)

            try
            {
                // CreateSubKey opens the key if it already exists and creates it otherwise, so
                // each SetValue below overwrites earlier data.
                _Registery_Parent1 = Registry.ClassesRoot.CreateSubKey("tongbutools");
                _Registery_Parent1.SetValue("", StringLookup.Strings2.e3u2EZYMB(1562));

                // Web protocol tag(网页协议标记)
                _Registery_Parent1.SetValue("URL Protocol", "");

                // Default icon display(默认图标显示)
                _Registery_Parent1.CreateSubKey("DefaultIcon").SetValue("", strPath);

                // Program open execution(程序打开执行)
                _Registery_Parent1.CreateSubKey("shell").CreateSubKey("open").CreateSubKey("command").SetValue("", strProxoclPath);

                if (_Registery_Parent1 != null)
                {
                    _Registery_Parent1.Close();
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Regextran_Secene_Error = ex;

                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Same check as Regester_WelmeroProtocolForWelmero, applied to the second protocol. Here a
        /// stale key tree is deleted before rewriting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Regester_TbtuiProtocolForWelmero()
        {
            try
            {
                bool isSameWay = false;
                RegistryKey _Registery_Key;
                RegistryKey Registry_Key_Parent = null;
                string strPath = Path.Combine(Helper.My.MyProject.Application.Info.DirectoryPath, MainProcessName);
                string strCommand = strPath + StringLookup.Strings2.e3u2EZYMB(888);
                string strTbliteProtocolPath = null;

                // Check the contents of the current key value(检查当前键值内容)
                _Registery_Key = Registry.ClassesRoot;
                // Opened read-only. Only whether it exists and its default value are used.
                Registry_Key_Parent = _Registery_Key.OpenSubKey(StringLookup.Strings2.e3u2EZYMB(902), false);
                if (Registry_Key_Parent != null)
                {
                    strTbliteProtocolPath = Conversions.ToString(Operators.ConcatenateObject(Registry_Key_Parent.GetValue(""), ""));

                    // Unlike the first protocol, both sides are lowercased here, so a registration
                    // that differs only in letter case counts as correct.
                    if (Operators.CompareString(strTbliteProtocolPath.ToLower(), strCommand.ToLower(), false) == 0)
                    {
                        isSameWay = true;
                    }
                    else if (strTbliteProtocolPath.ToLower().Contains(StringLookup.Strings2.e3u2EZYMB(954)))
                    {
                        // A command containing the fixed marker is also kept when stripping a
                        // fixed part of it leaves a file that exists.
                        if (File.Exists(strTbliteProtocolPath.Replace(StringLookup.Strings2.e3u2EZYMB(978), "")))
                        {
                            isSameWay = true;
                        }
                    }
                }

                if (isSameWay == false)
                {
                    if (Registry_Key_Parent != null)
                    {
                        // A stale registration is removed together with its whole subtree first,
                        // so no old subkeys remain next to the new values.
                        _Registery_Key.DeleteSubKeyTree(StringLookup.Strings2.e3u2EZYMB(992));
                    }
                    // Also runs when no key existed, creating the registration for the first time.
                    Regester_TbtuiProtocol(strPath);
                }

                _Registery_Key.Close();

                if (Registry_Key_Parent != null)
                {
                    Registry_Key_Parent.Close();
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Regextran_Secene_Error = ex;

                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Writes the tbliteapps protocol key, laid out the same way as in
        /// Regester_WelmeroProtocol.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Regester_TbtuiProtocol(object strPath)
        {
            RegistryKey _Registery_Parent1;
            RegistryKey _Registery_Parent2;
            string strProxoclPath = (string)strPath + StringLookup.Strings2.e3u2EZYMB(1710);        // Protocol execution path(协议执行路径)

            try
            {
                _Registery_Parent1 = Registry.ClassesRoot;
                // Windows treats a key under the classes root that carries an empty "URL Protocol"
                // value as a handler for a URL scheme.
                _Registery_Parent2 = _Registery_Parent1.CreateSubKey("tbliteapps");
                _Registery_Parent2.SetValue("", StringLookup.Strings2.e3u2EZYMB(1738));

                // Web protocol tag(网页协议标记)
                _Registery_Parent2.SetValue("URL Protocol", "");

                // Default icon display(默认图标显示)
                _Registery_Parent2.CreateSubKey("DefaultIcon").SetValue("", strPath);

                // Program open execution(程序打开执行)
                _Registery_Parent2.CreateSubKey("shell").CreateSubKey("open").CreateSubKey("command").SetValue("", strProxoclPath);

                if (_Registery_Parent2 != null)
                {
                    _Registery_Parent2.Close();
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Regextran_Secene_Error = ex;

                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Register IE plugin(注册IE插件)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Regestertb_IEAddin()
        {
            try
            {
                // Set to true once the installed DLL is known to exist. Only an up-to-date
                // registration elsewhere turns it back off.
                bool isNeedRegister = false;

                // Plug-in DLL path: the helper's folder with trailing backslashes trimmed, plus a
                // fixed relative name.
                string strInstallDLLPath = Helper.My.MyProject.Application.Info.DirectoryPath.TrimEnd(new char[] { '\\' }) + StringLookup.Strings2.e3u2EZYMB(1006);

                RegistryKey _Registry_Key;
                RegistryKey _Registry_Key_Addons;

                string strIEDLLPath;
                string strIEDLLVersion;
                string strInstallDLLVersion;

                // Without the DLL there is nothing to register, so the method ends.
                if (File.Exists(strInstallDLLPath) == false)
                {
                    return;
                }

                isNeedRegister = true;

                // A missing key or subkey leaves isNeedRegister true, so registration runs.
                _Registry_Key = Registry.ClassesRoot.OpenSubKey(StringLookup.Strings2.e3u2EZYMB(1050), false);
                if (_Registry_Key != null)
                {
                    _Registry_Key_Addons = _Registry_Key.OpenSubKey(StringLookup.Strings2.e3u2EZYMB(1146), false);
                    if (_Registry_Key_Addons != null)
                    {
                        // The subkey's default value is the path of the DLL currently registered.
                        strIEDLLPath = Conversions.ToString(_Registry_Key_Addons.GetValue(""));

                        // A registered path that is empty or no longer exists also leaves
                        // isNeedRegister true.
                        if (string.IsNullOrEmpty(strIEDLLPath) == false && File.Exists(strIEDLLPath))
                        {
                            // Both version strings get the same fixed replacement before they are
                            // parsed as Version. A missing FileVersion, or text that Version
                            // cannot parse, throws, and the catch then ends the method without
                            // registering.
                            strInstallDLLVersion = FileVersionInfo.GetVersionInfo(strInstallDLLPath).FileVersion.Replace(StringLookup.Strings2.e3u2EZYMB(1172), StringLookup.Strings2.e3u2EZYMB(1178));
                            strIEDLLVersion = FileVersionInfo.GetVersionInfo(strIEDLLPath).FileVersion.Replace(StringLookup.Strings2.e3u2EZYMB(1184), StringLookup.Strings2.e3u2EZYMB(1190));

                            // The registered plugin is not older than the installed one(已注册插件不比安装的旧)
                            if (Operators.CompareString(strInstallDLLPath, strIEDLLPath, false) != 0 && new Version(strInstallDLLVersion) <= new Version(strIEDLLVersion))
                            {
                                isNeedRegister = false;
                            }
                        }

                        _Registry_Key_Addons.Close();
                    }

                    _Registry_Key.Close();
                }

                if (isNeedRegister == true)
                {
                    // Starts an external program with a fixed argument prefix followed by the DLL
                    // path. It does not wait, so the method returns before that program finishes.
                    Process.Start(StringLookup.Strings2.e3u2EZYMB(1196), StringLookup.Strings2.e3u2EZYMB(1216) + strInstallDLLPath);
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Tblite_IERegister_Delete_Exception = ex;

                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Register new Firefox plugin(注册新版火狐插件)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Regester_npWelmeroAddin()
        {
            string strInstallDLLFile;
            string strInstallDLLVersion;
            string strTbliteDLLFile;
            string strTbliteDLLVersion;

            try
            {
                // Stays false unless the registered plug-in file exists and the version comparison
                // favours it. False leads to registering again.
                bool isSameDllVersion = false;

                // Opened read-only from the local machine hive. A missing key means no
                // registration exists yet.
                RegistryKey _Registry_Key = Registry.LocalMachine.OpenSubKey(StringLookup.Strings2.e3u2EZYMB(1228), false);

                // Plug-in file expected in the helper's own folder. If it is missing, the method
                // ends before anything is written.
                strInstallDLLFile = Path.Combine(Helper.My.MyProject.Application.Info.DirectoryPath, StringLookup.Strings2.e3u2EZYMB(1340));
                if (File.Exists(strInstallDLLFile) == false)
                {
                    return;
                }

                strInstallDLLVersion = FileVersionInfo.GetVersionInfo(strInstallDLLFile).FileVersion;

                if (_Registry_Key != null)
                {
                    // Registered version and file path. Each becomes an empty string when its
                    // value is absent.
                    strTbliteDLLVersion = Conversions.ToString(Operators.ConcatenateObject(_Registry_Key.GetValue(StringLookup.Strings2.e3u2EZYMB(1390)), ""));
                    strTbliteDLLFile = Conversions.ToString(Operators.ConcatenateObject(_Registry_Key.GetValue(StringLookup.Strings2.e3u2EZYMB(1408)), ""));

                    // A registered file that is empty or gone counts as no registration, so the
                    // installed file replaces it.
                    if (strTbliteDLLFile.Length > 0 && File.Exists(strTbliteDLLFile))
                    {
                        // CompareVersion receives the installed version first and the registered
                        // one second. Its result is taken as the newer of the two.
                        string strNewerVersion = quameVik.CoreFoundation.VersionCompare.CompareVersion(strInstallDLLVersion, strTbliteDLLVersion);
                        // If the result is not the installed version string, the registered
                        // plug-in is kept. Registering again happens only when the installed
                        // version is returned.
                        if (Operators.CompareString(strNewerVersion, strInstallDLLVersion, false) != 0)
                        {
                            isSameDllVersion = true;
                        }
                    }
                }

                if (isSameDllVersion == false)
                {
                    if (_Registry_Key != null)
                    {
                        // The old key is removed before rewriting. DeleteSubKey throws when the
                        // key has subkeys, and the catch would then end the method before
                        // Regester_MozillaPlugins runs.
                        Registry.LocalMachine.DeleteSubKey(StringLookup.Strings2.e3u2EZYMB(1420));
                    }
                    Regester_MozillaPlugins(strInstallDLLFile);
                }

                if (_Registry_Key != null)
                {
                    _Registry_Key.Close();
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Tblite_IERegister_Delete_Exception = ex;

                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Register Firefox plugin(注册火狐插件)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Regester_MozillaPlugins(object strAddinFile)
        {
            RegistryKey _Registry_Key;
            string strAddinVersion;

            try
            {
                // Checked here too because UnRegister_MozillaPlugins calls this method with a path
                // in another folder.
                if (File.Exists((string)strAddinFile) == false)
                {
                    return;
                }

                // The file's own version is stored in the key, and Regester_npWelmeroAddin
                // compares against it later.
                strAddinVersion = FileVersionInfo.GetVersionInfo((string)strAddinFile).FileVersion;

                // Creating a key under the local machine hive needs write access. Without it the
                // call throws, and the catch ends the method with nothing written.
                _Registry_Key = Registry.LocalMachine.CreateSubKey(StringLookup.Strings2.e3u2EZYMB(1884));
                // strAddinFile holds a string at run time, so it is stored as a string value.
                _Registry_Key.SetValue(StringLookup.Strings2.e3u2EZYMB(1996), strAddinFile);
                // Three values hold fixed strings, and one holds the version read above.
                _Registry_Key.SetValue(StringLookup.Strings2.e3u2EZYMB(2008), StringLookup.Strings2.e3u2EZYMB(2034));
                _Registry_Key.SetValue(StringLookup.Strings2.e3u2EZYMB(2064), StringLookup.Strings2.e3u2EZYMB(2080));
                _Registry_Key.SetValue(StringLookup.Strings2.e3u2EZYMB(2128), strAddinVersion);
                _Registry_Key.SetValue(StringLookup.Strings2.e3u2EZYMB(2146), StringLookup.Strings2.e3u2EZYMB(2172));

                if (_Registry_Key != null)
                {
                    _Registry_Key.Close();
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Registery_Working_Key_Error = ex;

                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Unregistered plugin(反注册插件)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void UnRegistertbAddin()
        {
            string strTbliteDirectory = null;

            // Yields the other installation's folder, or an empty string when none is found. Each
            // step below uses it to hand over a registration this program owned.
            strTbliteDirectory = GetTbliteInstallDirectory();

            UnRegester_WelmeroProtocol(strTbliteDirectory);

            UnRegester_TbtuiProtocolForTblite(strTbliteDirectory);

            // Unregistered IE plug-in(反注册IE插件)
            UnRegister_IEAddin(strTbliteDirectory);

            // Unregistered Firefox plug-in(反注册火狐插件)
            UnRegister_MozillaPlugins(strTbliteDirectory);
        }

        /// <summary>
        /// Removes the first protocol's registration if it points at this program, then registers
        /// it again for the other installation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void UnRegester_WelmeroProtocol(object strTbliteDirectory)
        {
            string strTayInstallPath = null;
            string _Version_Replace = null;

            try
            {
                RegistryKey Registry_Key_Path;
                bool isProtocolTrue = false;
                Registry_Key_Path = Registry.ClassesRoot.OpenSubKey(StringLookup.Strings2.e3u2EZYMB(2202), false);

                if (Registry_Key_Path != null)
                {
                    // Reads the default value of a subkey. If that subkey is missing, OpenSubKey
                    // returns null, GetValue throws, and the catch ends the method with nothing
                    // removed.
                    _Version_Replace = Conversions.ToString(Operators.ConcatenateObject(Registry_Key_Path.OpenSubKey(StringLookup.Strings2.e3u2EZYMB(2218)).GetValue(""), ""));
                    // The command line this program would have registered. It is compared without
                    // regard to case.
                    strTayInstallPath = Path.Combine(Helper.My.MyProject.Application.Info.DirectoryPath, MainProcessName) + StringLookup.Strings2.e3u2EZYMB(2258);

                    // Compare strings(比较字符串)
                    if (Operators.CompareString(_Version_Replace.ToLower(), strTayInstallPath.ToLower(), false) == 0)
                    {
                        isProtocolTrue = true;

                        // Only a registration pointing at this program is deleted. DeleteSubKey
                        // with false ignores missing keys but refuses keys that still have
                        // subkeys, so these calls must remove children before their parents.
                        Registry.ClassesRoot.DeleteSubKey(StringLookup.Strings2.e3u2EZYMB(2272), false);
                        Registry.ClassesRoot.DeleteSubKey(StringLookup.Strings2.e3u2EZYMB(2326), false);
                        Registry.ClassesRoot.DeleteSubKey(StringLookup.Strings2.e3u2EZYMB(2364), false);
                        Registry.ClassesRoot.DeleteSubKey(StringLookup.Strings2.e3u2EZYMB(2392), false);
                        Registry.ClassesRoot.DeleteSubKey(StringLookup.Strings2.e3u2EZYMB(2432), false);
                    }

                    Registry_Key_Path.Close();
                }

                // When this program's registration was removed and another installation folder is
                // known, the protocol is registered again for that installation.
                if (isProtocolTrue == true && ((string)strTbliteDirectory).Length > 0)
                {
                    // The other installation's program path is its folder joined with a fixed file
                    // name, passed to the same writer used during registration.
                    Regester_WelmeroProtocol(Path.Combine((string)strTbliteDirectory, StringLookup.Strings2.e3u2EZYMB(2448)));
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Regextran_Secene_Error = ex;

                ProjectData.ClearProjectError();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void UnRegester_TbtuiProtocolForTblite(object strTbliteDirectory)
        {
            string strTayInstallPath = null;
            string _Version_Replace = null;

            try
            {
                RegistryKey Registry_Key_Path;
                bool isProtocolTrue = false;
                // Same pattern as UnRegester_WelmeroProtocol, applied to the second protocol key.
                Registry_Key_Path = Registry.ClassesRoot.OpenSubKey(StringLookup.Strings2.e3u2EZYMB(2472), false);

                if (Registry_Key_Path != null)
                {
                    // A missing command subkey makes GetValue throw, which ends the method in the
                    // catch.
                    _Version_Replace = Conversions.ToString(Operators.ConcatenateObject(Registry_Key_Path.OpenSubKey(StringLookup.Strings2.e3u2EZYMB(2486)).GetValue(""), ""));
                    strTayInstallPath = Path.Combine(Helper.My.MyProject.Application.Info.DirectoryPath, MainProcessName) + StringLookup.Strings2.e3u2EZYMB(2526);

                    // Compare strings(比较字符串)
                    if (Operators.CompareString(_Version_Replace.ToLower(), strTayInstallPath.ToLower(), false) == 0)
                    {
                        isProtocolTrue = true;

                        // These five keys are removed only when the command belonged to this
                        // program. Keys that are already gone are ignored.
                        Registry.ClassesRoot.DeleteSubKey(StringLookup.Strings2.e3u2EZYMB(2540), false);
                        Registry.ClassesRoot.DeleteSubKey(StringLookup.Strings2.e3u2EZYMB(2592), false);
                        Registry.ClassesRoot.DeleteSubKey(StringLookup.Strings2.e3u2EZYMB(2628), false);
                        Registry.ClassesRoot.DeleteSubKey(StringLookup.Strings2.e3u2EZYMB(2654), false);
                        Registry.ClassesRoot.DeleteSubKey(StringLookup.Strings2.e3u2EZYMB(2692), false);
                    }

                    Registry_Key_Path.Close();
                }

                if (isProtocolTrue == true && ((string)strTbliteDirectory).Length > 0)
                {
                    // Hands the second protocol to the other installation through
                    // Regester_TbtuiProtocol, which writes the tbliteapps key.
                    Regester_TbtuiProtocol(Path.Combine((string)strTbliteDirectory, StringLookup.Strings2.e3u2EZYMB(2706)));
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Regextran_Secene_Error = ex;

                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Unregistered IE plug-in(反注册IE插件)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void UnRegister_IEAddin(object strTbliteDirectory)
        {
            string strInstallDLLPath = null;
            string strTbliteDLLPath = null;

            try
            {
                // This program's IE plug-in DLL, located by the same rule as in
                // Regestertb_IEAddin.
                strInstallDLLPath = Helper.My.MyProject.Application.Info.DirectoryPath.TrimEnd(new char[] { '\\' }) + StringLookup.Strings2.e3u2EZYMB(2730);

                if (File.Exists(strInstallDLLPath) == true)
                {
                    // Starts an external program with a fixed argument prefix and this DLL's path.
                    // The method does not wait for it.
                    Process.Start(StringLookup.Strings2.e3u2EZYMB(2774), StringLookup.Strings2.e3u2EZYMB(2794) + strInstallDLLPath);
                }

                // With no other installation folder, only this program's plug-in is handled.
                if (((string)strTbliteDirectory).Length > 0)
                {
                    strTbliteDLLPath = Path.Combine((string)strTbliteDirectory, StringLookup.Strings2.e3u2EZYMB(2812));

                    if (File.Exists(strTbliteDLLPath) == true)
                    {
                        // The other installation's DLL gets a separate external command with its
                        // own fixed arguments, if the file exists. Neither start is awaited, so
                        // both processes may run at once.
                        Process.Start(StringLookup.Strings2.e3u2EZYMB(2854), StringLookup.Strings2.e3u2EZYMB(2874) + strTbliteDLLPath);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Tblite_IERegister_Delete_Exception = ex;

                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Unregistered Firefox plug-in(反注册火狐插件)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void UnRegister_MozillaPlugins(object strTbliteDirectory)
        {
            string strInstallDLLPath = null;
            string strTbliteDLLPath = null;

            try
            {
                RegistryKey Registry_Key_User;
                bool isProtocolTrue = false;

                // Read-only open of the plug-in key.
                Registry_Key_User = Registry.LocalMachine.OpenSubKey(StringLookup.Strings2.e3u2EZYMB(2886), false);

                if (Registry_Key_User != null)
                {
                    // The stored plug-in path. If the value is missing, ToString on null throws
                    // and the catch ends the method.
                    strTbliteDLLPath = Registry_Key_User.GetValue(StringLookup.Strings2.e3u2EZYMB(2998)).ToString();
                    strInstallDLLPath = Path.Combine(Helper.My.MyProject.Application.Info.DirectoryPath, StringLookup.Strings2.e3u2EZYMB(3010));

                    if (Operators.CompareString(strTbliteDLLPath.ToLower(), strInstallDLLPath.ToLower(), false) == 0)
                    {
                        // The key is deleted only when it points at this program's plug-in file,
                        // compared without regard to case. false means there is no error if the
                        // key is already gone.
                        isProtocolTrue = true;
                        Registry.LocalMachine.DeleteSubKey(StringLookup.Strings2.e3u2EZYMB(3060), false);
                    }

                    Registry_Key_User.Close();
                }

                // Registers the other installation's plug-in in its place. Regester_MozillaPlugins
                // returns early if that file does not exist, which leaves the key deleted.
                if (isProtocolTrue == true && ((string)strTbliteDirectory).Length > 0)
                {
                    Regester_MozillaPlugins(Path.Combine((string)strTbliteDirectory, StringLookup.Strings2.e3u2EZYMB(3172)));
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Registery_Working_Key_Error = ex;

                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Check for upgrades(检查更新)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CheckUpdate(ReadOnlyCollection<string> myArg)
        {
            if (myArg.Count >= 6)
            {
                try
                {
                    bool isDirectCheck = false;
                    string strThreadUrl;
                    string strUpdateFilePath;
                    string strVersionInfo;

                    ProcForm frmProc;

                    string strModeParam = myArg[1];    // Up mode（升级模式）
                    // The comparison ignores case, so "modedirect" also selects direct mode. Any
                    // other text leaves direct mode off.
                    if (string.Compare(strModeParam, @"ModeDirect", true) == 0)
                    {
                        isDirectCheck = true;
                    }
                    strUpdateFilePath = (string)myArg[2];

                    // A missing update file ends the method before any form is created.
                    if (File.Exists(strUpdateFilePath) == false)
                    {
                        return;
                    }

                    strThreadUrl = (string)myArg[3];
                    strVersionInfo = (string)myArg[4];
                    string strPopFaceMode = myArg[5];

                    // All five values go to ProcForm unchanged. The address, version and popup
                    // mode are not checked here.
                    frmProc = new ProcForm(isDirectCheck, strUpdateFilePath, strThreadUrl, strVersionInfo, strPopFaceMode);

                    // Modal, so the helper stays alive until the update form closes.
                    frmProc.ShowDialog();
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    Exception Process_A_Window_Error = ex;
                    // Unlike the other handlers, this one logs the full exception text with a
                    // fixed message through the shared logger before clearing the error state.
                    quameVik.CoreFoundation.Common.LogException(Process_A_Window_Error.ToString(), @"升级助手发生异常错误");
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Check if installation is required(检查是否需要执行安装)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CheckIsNeedInstall()
        {
            // InstallHelper runs outside this try block, so any exception it throws goes up to
            // Main's handler.
            if (InstallHelper() == true)
            {
                try
                {
                    string strInstallPath;
                    // Path built from MainProcessName with no extension added. A file is deleted
                    // only if one exists under exactly that name.
                    strInstallPath = Path.Combine(Helper.My.MyProject.Application.Info.DirectoryPath, MainProcessName);
                    if (File.Exists(strInstallPath) == true)
                    {
                        File.Delete(strInstallPath);
                    }
                }
                catch (System.Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    Exception Create_Helper_Error = ex;

                    ProjectData.ClearProjectError();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool InstallHelper()
        {
            // Set only when the registry names a folder whose derived subfolder exists.
            bool isSameDirectory = false;
            bool isTryOK = false;

            string strFromExe;

            string[] strFromExes;
            string strWelmeroDirectory;

            RegistryKey _Registry_Key_Path;

            // Lists the top-level folders in the user's Documents folder that match a fixed
            // pattern, and stops at the first one CheckQQ accepts.
            foreach (string strDocumentDirectory in Helper.My.MyProject.Computer.FileSystem.GetDirectories(Helper.My.MyProject.Computer.FileSystem.SpecialDirectories.MyDocuments, Microsoft.VisualBasic.FileIO.SearchOption.SearchTopLevelOnly, StringLookup.Strings2.e3u2EZYMB(3266)))
            {
                isTryOK = CheckQQ(strDocumentDirectory);
                if (isTryOK == true)
                {
                    break;
                }
            }

            // The registry check and the fixed-folder checks run only when no Documents folder was
            // accepted.
            if (isTryOK == false)
            {
                // Local node(本地节点)
                _Registry_Key_Path = Registry.LocalMachine.OpenSubKey(StringLookup.Strings2.e3u2EZYMB(3288), true);

                // The key is opened for writing. A missing key returns null and is skipped, but
                // lacking write permission throws, and the exception leaves this method.
                if (_Registry_Key_Path != null)
                {
                    // Folder path read from a named value. Trailing backslashes are trimmed and a
                    // fixed relative part is appended.
                    strWelmeroDirectory = Conversions.ToString(_Registry_Key_Path.GetValue(StringLookup.Strings2.e3u2EZYMB(3420)));
                    strFromExe = strWelmeroDirectory.TrimEnd(new char[] { '\\' }) + StringLookup.Strings2.e3u2EZYMB(3454);
                    // Whether that derived folder exists decides the result on its own; CheckQQ is
                    // not run on it.
                    isSameDirectory = Directory.Exists(strFromExe);
                }

                if (isSameDirectory == false)
                {
                    // Six fixed folder paths, tried in order when the registry gave no existing
                    // folder.
                    strFromExes = new string[] { StringLookup.Strings2.e3u2EZYMB(3470), StringLookup.Strings2.e3u2EZYMB(3522), StringLookup.Strings2.e3u2EZYMB(3586), StringLookup.Strings2.e3u2EZYMB(3638), StringLookup.Strings2.e3u2EZYMB(3702), StringLookup.Strings2.e3u2EZYMB(3754) };

                    foreach (string strPath in strFromExes)
                    {
                        strFromExe = strPath;
                        // Folders that do not exist are skipped. The first one CheckQQ accepts
                        // ends the loop.
                        if (Directory.Exists(strFromExe) == true)
                        {
                            isTryOK = CheckQQ(strFromExe);
                            if (isTryOK == true)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            // True when the registry-derived folder exists or any checked folder passed CheckQQ.
            // CheckIsNeedInstall acts only on true.
            return isSameDirectory || isTryOK;
        }

        /// <summary>
        /// Check if it is a QQ directory(检查是否为QQ目录)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool CheckQQ(object path)
        {
            // Searches the whole tree below path for directories named exactly one of 19 names.
            // With no wildcards, each pattern matches only a folder of that exact name, so a
            // single folder called Bin or Users anywhere below is enough.
            ReadOnlyCollection<string> strList = Helper.My.MyProject.Computer.FileSystem.GetDirectories((string)path, Microsoft.VisualBasic.FileIO.SearchOption.SearchAllSubDirectories, "Lib", "LibCN", "LibEN", "PerftPkg", "PortablePkg", "SensisPkg", "ShareLib", "TTLib", "User Data", "WdHttpPkg", "WebLib", "AccompanyPkg", "ApolloPkg", "Bluetooth", "AppMarket", "Bin", "CardPkg", "IDCardPkg", "Users");
            // True as soon as at least one matching folder exists anywhere in the tree.
            return (strList.Count) > 0;
        }

        /// <summary>
        /// Upgrade(升级)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Upgrade()
        {
            // Deletes five fixed files from the helper's folder. Each delete has its own try
            // block, so a locked or protected file does not stop the others.
            string strResultString = "";

            try
            {
                // The helper's folder with trailing backslashes trimmed, plus a fixed relative
                // name. All five files are located this way.
                strResultString = Helper.My.MyProject.Application.Info.DirectoryPath.TrimEnd(new char[] { '\\' }) + StringLookup.Strings2.e3u2EZYMB(4206);
                if (File.Exists(strResultString) == true)
                {
                    File.Delete(strResultString);
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Delete_QQSecureFile = ex;
                ProjectData.ClearProjectError();
            }

            try
            {
                strResultString = Helper.My.MyProject.Application.Info.DirectoryPath.TrimEnd(new char[] { '\\' }) + StringLookup.Strings2.e3u2EZYMB(4232);
                if (File.Exists(strResultString) == true)
                {
                    File.Delete(strResultString);
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Delete_QQSecureFile = ex;
                ProjectData.ClearProjectError();
            }

            try
            {
                strResultString = Helper.My.MyProject.Application.Info.DirectoryPath.TrimEnd(new char[] { '\\' }) + StringLookup.Strings2.e3u2EZYMB(4262);
                if (File.Exists(strResultString) == true)
                {
                    File.Delete(strResultString);
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Delete_QQSecureFile = ex;
                ProjectData.ClearProjectError();
            }

            try
            {
                strResultString = Helper.My.MyProject.Application.Info.DirectoryPath.TrimEnd(new char[] { '\\' }) + StringLookup.Strings2.e3u2EZYMB(4300);
                if (File.Exists(strResultString) == true)
                {
                    File.Delete(strResultString);
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Delete_QQSecureFile = ex;
                ProjectData.ClearProjectError();
            }

            try
            {
                strResultString = Helper.My.MyProject.Application.Info.DirectoryPath.TrimEnd(new char[] { '\\' }) + StringLookup.Strings2.e3u2EZYMB(4330);
                if (File.Exists(strResultString) == true)
                {
                    File.Delete(strResultString);
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Delete_QQSecureFile = ex;
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Get the installation path of Tblite(获取Tblite的安装路径)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetTbliteInstallDirectory()
        {
            // Starts as an empty string, and every failure path returns it, so callers get an
            // empty string rather than null.
            string strTbliteDirectory = string.Empty;
            object objValue;
            string strValue;
            string strExePath;
            string strRegPath;
            strRegPath = StringLookup.Strings2.e3u2EZYMB(4360);
            try
            {
                RegistryKey _Registry_Key;
                // Read-only open of a fixed key in the local machine hive. A missing key returns
                // the empty string at once.
                _Registry_Key = Registry.LocalMachine.OpenSubKey(strRegPath, false);

                if (_Registry_Key == null)
                {
                    return strTbliteDirectory;
                }

                // A missing value also ends the method with the empty string.
                objValue = _Registry_Key.GetValue(StringLookup.Strings2.e3u2EZYMB(4498));
                if (objValue == null)
                {
                    return strTbliteDirectory;
                }

                strValue = objValue.ToString();
                if (string.IsNullOrEmpty(strValue) == false)
                {
                    // The stored value is treated as a file path, and its folder is joined with a
                    // fixed file name. For a value of C:\Tb\app.exe the folder is C:\Tb, and it
                    // counts only if the fixed file exists there.
                    strExePath = Path.Combine(Path.GetDirectoryName(strValue), StringLookup.Strings2.e3u2EZYMB(4532));
                    if (File.Exists(strExePath) == true)
                    {
                        // The folder of the file just confirmed. The unregister steps join their
                        // own fixed file names to this folder.
                        strTbliteDirectory = Path.GetDirectoryName(strExePath);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            return strTbliteDirectory;
        }
    }
}

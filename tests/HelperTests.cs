using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The update helper's jobs, each run from Helper.exe as a child process under Mono, on an X
    /// display of its own, in a folder of its own with the files it needs.
    /// </summary>
    public class HelperTests : IDisposable
    {
        public void Dispose()
        {
            HelperRun.CleanUp();
        }

        [Fact]
        public void NoArgumentShowsTheUpdateHistoryAndItsLinkOpens()
        {
            string dir = HelperRun.NewFolder();
            Directory.CreateDirectory(Path.Combine(dir, "WelmeroTools"));
            File.WriteAllText(Path.Combine(dir, "WelmeroTools", "Help.UpdateHistory.rtf"),
                @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 http://127.0.0.1/help/update-history\par v1.0 first release\par}");
            string opened = HelperRun.FakeOpener(dir);

            using (var display = new HelperDisplay())
            {
                HelperRun.Start(dir, "", opened, display.Name);
                IntPtr window = HelperX11.FindWindow(display.Name, "Help - PKG_INSTALLER", 30000);
                Assert.NotEqual(IntPtr.Zero, window);
                HelperX11.Click(display.Name, window, 60, 25);   // on the link that starts the history's first line
                Assert.Contains("http://127.0.0.1/help/update-history", HelperRun.WaitForText(opened + ".log"));
            }
        }

        [Fact]
        public void UpdateHelperShowsTheUpdateAndDownloadsThePackage()
        {
            string dir = HelperRun.NewFolder();
            string mainExe = Path.Combine(dir, "Welmero.exe");
            File.WriteAllText(mainExe, "");
            byte[] package = HelperRun.Zip(("configCurrent.ini", Encoding.ASCII.GetBytes("[upgrade]\r\n")));

            using (var server = new LocalServer())
            {
                server.Add("/info", Encoding.ASCII.GetBytes("1=1.2.3.4|" + server.Url + "pkg.zip"));
                server.Add("/log", Encoding.UTF8.GetBytes("http://127.0.0.1/help/v1234 the upgrade's history"));
                server.Add("/pkg.zip", package);
                string opened = HelperRun.FakeOpener(dir);
                using (var display = new HelperDisplay())
                {
                    Process helper = HelperRun.Start(dir, "--UpdateHelper ModeSilent \"" + mainExe + "\" TestApp " + server.Url + "info " + server.Url + "log", opened, display.Name);
                    IntPtr window = HelperX11.FindWindow(display.Name, "TestApp", 30000);
                    Assert.NotEqual(IntPtr.Zero, window);
                    Assert.Equal(new[] { "/info", "/log" }, server.Asked);
                    HelperX11.Click(display.Name, window, 40, 137);   // on the link that starts the history
                    Assert.Contains("http://127.0.0.1/help/v1234", HelperRun.WaitForText(opened + ".log"));
                    HelperX11.Click(display.Name, window, 262 + 45, 294 + 13);   // btnDownload

                    // The package is unzipped by Utility.unzip(zip, folder), whose path separators
                    // are hidden strings: it fails, the helper drops its copy and exits.
                    Assert.True(helper.WaitForExit(30000), "the helper exits after the download");
                    Assert.Equal(package, File.ReadAllBytes(Path.Combine(dir, "temp", "Welmero.exe.tmp")));
                }
            }
        }

        [Fact]
        public void UpdateHelperExitsWithoutAnUpdateWhenTheAnswerHoldsNone()
        {
            string dir = HelperRun.NewFolder();
            string mainExe = Path.Combine(dir, "Welmero.exe");
            File.WriteAllText(mainExe, "");
            using (var server = new LocalServer())
            {
                server.Add("/info", Encoding.ASCII.GetBytes("0"));
                using (var display = new HelperDisplay())
                {
                    Process helper = HelperRun.Start(dir, "--UpdateHelper ModeSilent \"" + mainExe + "\" TestApp " + server.Url + "info " + server.Url + "log", null, display.Name);
                    Assert.True(helper.WaitForExit(30000));
                    Assert.Equal(new[] { "/info" }, server.Asked);
                    Assert.False(Directory.Exists(Path.Combine(dir, "temp")));
                }
            }
        }

        [Fact]
        public void RestartWelmeroEndsTheMainProgramAndStartsItAgain()
        {
            string dir = HelperRun.NewFolder();
            string mainExe = Path.Combine(dir, "Welmero.exe");
            File.Copy(HelperRun.Recorder, mainExe);
            Process running = HelperRun.StartQuiet(new ProcessStartInfo("mono", "Welmero.exe") { WorkingDirectory = dir });
            HelperRun.WaitForText(mainExe + ".log");

            Assert.True(HelperRun.Start(dir, "--RestartWelmero", null, null).WaitForExit(30000));
            Assert.True(running.WaitForExit(10000), "the running main program was ended");
            string[] lines = HelperRun.WaitForText(mainExe + ".log", 2).Trim().Split('\n');
            HelperRun.Kill(lines[1].Split('|')[0]);
            Assert.NotEqual(running.Id.ToString(), lines[1].Split('|')[0]);
        }

        [Fact]
        public void EveryLaunchSetsOrClearsTheRunAsAdminMark()
        {
            string dir = HelperRun.NewFolder();
            File.WriteAllText(Path.Combine(dir, "Welmero.exe"), "");
            // The Layers key exists on Windows; Mono's user registry (under HOME) gets it here.
            string layers = Path.Combine(dir, ".mono", "registry", "CurrentUser", "software", "microsoft", "windows nt", "currentversion", "appcompatflags", "layers");
            Directory.CreateDirectory(layers);

            HelperRun.Start(dir, "", null, null).WaitForExit(30000);
            string values = File.ReadAllText(Path.Combine(layers, "values.xml"));
            Assert.Contains(Path.Combine(dir, "Welmero.exe"), values);
            Assert.Contains("~ RUNASADMIN", values);

            HelperRun.Start(dir, "--UnRunAsAdmin", null, null).WaitForExit(30000);
            Assert.DoesNotContain("Welmero.exe", File.ReadAllText(Path.Combine(layers, "values.xml")));
        }

        [Fact]
        public void AddinRegistrationWithItsHiddenKeyNamesLeavesTheRegistryAsItWas()
        {
            string dir = HelperRun.NewFolder();
            File.WriteAllText(Path.Combine(dir, "Welmero.exe"), "");
            // Another install's protocol registration, which neither step may touch: every name
            // these steps look up is hidden (empty), so each reads the root key itself.
            string command = Path.Combine(dir, "registry", "ClassesRoot", "tongbutools", "shell", "open", "command");
            Directory.CreateDirectory(command);
            string other = "<values><value name=\"\" type=\"string\">C:\\Other\\tongbutools.exe %1</value></values>";
            File.WriteAllText(Path.Combine(command, "values.xml"), other);

            HelperRun.Start(dir, "--RegisterAddin", null, null).WaitForExit(30000);
            HelperRun.Start(dir, "--UnRegisterAddin", null, null).WaitForExit(30000);

            Assert.Equal(other, File.ReadAllText(Path.Combine(command, "values.xml")));
            Assert.Equal(new[] { "tongbutools" }, Directory.GetDirectories(Path.Combine(dir, "registry", "ClassesRoot")).Select(Path.GetFileName));
        }
    }

    /// <summary>Starting Helper.exe, with the files and programs the tests give it.</summary>
    internal static class HelperRun
    {
        private static readonly string BinDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(HelperRun).Assembly.Location), ".."));

        private static readonly System.Collections.Generic.List<string> Folders = new System.Collections.Generic.List<string>();

        public static readonly System.Collections.Generic.List<Process> Started = new System.Collections.Generic.List<Process>();

        /// <summary>Ends the processes still running and removes the test folders and programs.</summary>
        public static void CleanUp()
        {
            foreach (Process process in Started)
            {
                try
                {
                    process.Kill();
                }
                catch (InvalidOperationException)
                {
                }
            }
            Started.Clear();
            foreach (string path in Folders)
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                else
                {
                    Directory.Delete(path, true);
                }
            }
            Folders.Clear();
            _recorder = null;
        }

        /// <summary>A copy of the build output without the tests: Helper.exe, the program and what they load.</summary>
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "helpertest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Folders.Add(dir);
            foreach (string path in Directory.GetFileSystemEntries(BinDir, "*", SearchOption.AllDirectories).Where(p => !p.Substring(BinDir.Length + 1).StartsWith("tests")))
            {
                string target = Path.Combine(dir, path.Substring(BinDir.Length + 1));
                Directory.CreateDirectory(Directory.Exists(path) ? target : Path.GetDirectoryName(target));
                if (File.Exists(path))
                {
                    File.Copy(path, target);
                }
            }
            return dir;
        }

        /// <summary>
        /// Runs Helper.exe in dir, on the display given (or none), with its registry (machine and
        /// user) there and the opener (if any) first on PATH.
        /// </summary>
        public static Process Start(string dir, string arguments, string opener, string display)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "Helper.exe") + "\" " + arguments) { WorkingDirectory = dir };
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(dir, "registry");
            info.EnvironmentVariables["HOME"] = dir;
            info.EnvironmentVariables["DISPLAY"] = display ?? "";
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (opener != null)
            {
                info.EnvironmentVariables["PATH"] = Path.GetDirectoryName(opener) + ":" + Environment.GetEnvironmentVariable("PATH");
            }
            return StartQuiet(info);
        }

        /// <summary>
        /// Starts a process that the test cleanup ends, with its output kept from the test run's
        /// own (a process left behind must not hold the runner's output open).
        /// </summary>
        public static Process StartQuiet(ProcessStartInfo info)
        {
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            Process process = Process.Start(info);
            process.OutputDataReceived += (sender, e) => { };
            process.ErrorDataReceived += (sender, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            Started.Add(process);
            return process;
        }

        /// <summary>An xdg-open in its own folder that writes what it was asked to open to its .log.</summary>
        public static string FakeOpener(string dir)
        {
            string opener = Path.Combine(dir, "opener", "xdg-open");
            Directory.CreateDirectory(Path.GetDirectoryName(opener));
            File.WriteAllText(opener, "#!/bin/sh\necho \"$@\" >> \"" + opener + ".log\"\n");
            Process.Start("chmod", "+x \"" + opener + "\"").WaitForExit();
            return opener;
        }

        private static string _recorder;

        /// <summary>
        /// A small program that writes its process id and arguments to "(its path).log" and then
        /// stays running for a while, like a main program would.
        /// </summary>
        public static string Recorder
        {
            get
            {
                if (_recorder == null)
                {
                    string exe = Path.Combine(Path.GetTempPath(), "helpertest-recorder-" + Guid.NewGuid().ToString("N") + ".exe");
                    CompilerResults result = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                        new CompilerParameters(new[] { "System.dll" }) { GenerateExecutable = true, OutputAssembly = exe },
                        "class R { static void Main(string[] a) { System.IO.File.AppendAllText(System.Reflection.Assembly.GetEntryAssembly().Location + \".log\", " +
                        "System.Diagnostics.Process.GetCurrentProcess().Id + \"|\" + string.Join(\"|\", a) + \"\\n\"); System.Threading.Thread.Sleep(60000); } }");
                    Assert.Empty(result.Errors);
                    Folders.Add(exe);
                    _recorder = exe;
                }
                return _recorder;
            }
        }

        /// <summary>Waits until the file holds at least the given number of lines, and returns it.</summary>
        public static string WaitForText(string file, int lines = 1)
        {
            for (int waited = 0; waited < 30000; waited += 200)
            {
                if (File.Exists(file))
                {
                    string text = File.ReadAllText(file);
                    if (text.Count(c => c == '\n') >= lines)
                    {
                        return text;
                    }
                }
                Thread.Sleep(200);
            }
            throw new TimeoutException(file);
        }

        public static void Kill(string pid)
        {
            try
            {
                Process.GetProcessById(int.Parse(pid)).Kill();
            }
            catch (ArgumentException)
            {
            }
        }

        public static byte[] Zip(params (string Name, byte[] Data)[] files)
        {
            var stream = new MemoryStream();
            using (var zip = new ZipOutputStream(stream))
            {
                foreach (var file in files)
                {
                    zip.PutNextEntry(new ZipEntry(file.Name));
                    zip.Write(file.Data, 0, file.Data.Length);
                }
            }
            return stream.ToArray();
        }
    }

    /// <summary>
    /// An X display of its own for a test's windows (Xvfb, 1280x1024), so that the helper's dialogs
    /// fit and sit where the clicks expect them. The test holds a connection to it while it runs;
    /// it ends when disposed, or by itself once its last client has gone.
    /// </summary>
    internal sealed class HelperDisplay : IDisposable
    {
        private readonly Process _xvfb;

        private readonly IntPtr _connection;

        public string Name { get; }

        public HelperDisplay()
        {
            _xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -terminate -screen 0 1280x1024x24 -nolisten tcp")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            _xvfb.ErrorDataReceived += (sender, e) => { };
            _xvfb.BeginErrorReadLine();
            Name = ":" + _xvfb.StandardOutput.ReadLine().Trim();
            _connection = HelperX11.Open(Name);
        }

        public void Dispose()
        {
            HelperX11.Close(_connection);
            if (!_xvfb.HasExited)
            {
                _xvfb.Kill();
            }
        }
    }

    /// <summary>
    /// Finding a top-level window of the test display by its title, and clicking in it, through
    /// the X library that Mono's Windows Forms already loads.
    /// </summary>
    internal static class HelperX11
    {
        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6", EntryPoint = "XOpenDisplay")] public static extern IntPtr Open(string name);
        [DllImport("libX11.so.6", EntryPoint = "XCloseDisplay")] public static extern int Close(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11.so.6")] private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XFree(IntPtr data);
        [DllImport("libX11.so.6")] private static extern bool XTranslateCoordinates(IntPtr display, IntPtr from, IntPtr to, int x, int y, out int toX, out int toY, out IntPtr child);
        [DllImport("libX11.so.6")] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref PointerEvent e);
        [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr display);

        // The pointer fields shared by XMotionEvent and XButtonEvent, in an XEvent-sized block.
        [StructLayout(LayoutKind.Sequential, Size = 192)]
        private struct PointerEvent
        {
            public int type;
            public IntPtr serial;
            public int send_event;
            public IntPtr display, window, root, subwindow, time;
            public int x, y, x_root, y_root;
            public uint state, button;
            public int same_screen;
        }

        public static IntPtr FindWindow(string displayName, string titleStart, int timeout)
        {
            IntPtr display = XOpenDisplay(displayName);
            try
            {
                for (int waited = 0; waited < timeout; waited += 200)
                {
                    XQueryTree(display, XDefaultRootWindow(display), out _, out _, out IntPtr children, out int count);
                    for (int i = 0; i < count; i++)
                    {
                        IntPtr window = Marshal.ReadIntPtr(children, i * IntPtr.Size);
                        if (XFetchName(display, window, out IntPtr name) != 0 && name != IntPtr.Zero)
                        {
                            string title = Marshal.PtrToStringAnsi(name);
                            XFree(name);
                            if (title.StartsWith(titleStart))
                            {
                                XFree(children);
                                Thread.Sleep(1500);   // let the window finish its first paint
                                return window;
                            }
                        }
                    }
                    if (children != IntPtr.Zero)
                    {
                        XFree(children);
                    }
                    Thread.Sleep(200);
                }
                return IntPtr.Zero;
            }
            finally
            {
                XCloseDisplay(display);
            }
        }

        /// <summary>Moves onto (x, y) of the window and clicks the left button there.</summary>
        public static void Click(string displayName, IntPtr window, int x, int y)
        {
            IntPtr display = XOpenDisplay(displayName);
            while (XTranslateCoordinates(display, window, window, x, y, out _, out _, out IntPtr child) && child != IntPtr.Zero)
            {
                XTranslateCoordinates(display, window, child, x, y, out x, out y, out _);
                window = child;
            }
            var e = new PointerEvent { type = 6, send_event = 1, display = display, window = window, root = XDefaultRootWindow(display), x = x, y = y, same_screen = 1 };
            Send(display, window, 1 << 6, e);
            e.type = 4;
            e.button = 1;
            Send(display, window, 1 << 2, e);
            e.type = 5;
            e.state = 1 << 8;
            Send(display, window, 1 << 3, e);
            XCloseDisplay(display);
        }

        private static void Send(IntPtr display, IntPtr window, int mask, PointerEvent e)
        {
            XSendEvent(display, window, true, (IntPtr)mask, ref e);
            XFlush(display);
            Thread.Sleep(300);
        }
    }
}

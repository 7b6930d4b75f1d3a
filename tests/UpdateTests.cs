using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Helper;
using quameVik;
using quameVik.CoreFoundation;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's update check and usage statistics, against small servers on 127.0.0.1
    /// that the setting ([Url] Server in config.ini) points at.
    /// </summary>
    [Collection("WinForms")]
    public class UpdateTests
    {
        /// <summary>
        /// Under Mono a NotifyIcon made with a container does not join it, so the window's
        /// Dispose leaves its tray icon; a tray balloon still up when the test domain unloads then
        /// breaks the icon's finalizer. The icon goes with the window here.
        /// </summary>
        private static void Dispose(MainForm form)
        {
            Screen.Get<NotifyIcon>(form, "_mNotifyIcon").Dispose();
            form.Dispose();
        }

        private static void CheckUpdateFromTheTray(MainForm form)
        {
            Screen.Get<ContextMenuStrip>(form, "_mMenu").Items["tsmiCheckUpdate"].PerformClick();
            Assert.True(Screen.WaitFor(() => Screen.Get<bool>(form, "isCheckedUpdate")));
        }

        [Fact]
        public void TheTrayCheckFindsANewerVersionAndShowsTheUpdateWindowWithIt()
        {
            using (LocalServer server = new LocalServer())
            using (Screen.Server(server.Url))
            {
                server.Add("/update.ini", Encoding.ASCII.GetBytes("1=9.9.9.9|" + server.Url + "pkg.zip"));
                MainForm form = MainFormTests.NewMainForm();
                LiveUpdateForm update = null;
                try
                {
                    CheckUpdateFromTheTray(form);
                    update = Assert.IsType<LiveUpdateForm>(Common.CheckFormExist(typeof(LiveUpdateForm)));
                    Assert.True(update.Visible);
                    Assert.Equal("9.9.9.9", Screen.Get<string>(update, "_strUpdateVersion"));
                    Assert.Equal(server.Url + "pkg.zip", Screen.Get<string>(update, "_strUrl"));
                }
                finally
                {
                    if (update != null) update.Dispose();
                    Dispose(form);
                }
            }
        }

        [Fact]
        public void AnAnswerWithTheProgramsOwnVersionOpensNoUpdateWindow()
        {
            using (LocalServer server = new LocalServer())
            using (Screen.Server(server.Url))
            {
                server.Add("/update.ini", Encoding.ASCII.GetBytes("1=" + Common.GetSoftVersion() + "|" + server.Url + "pkg.zip"));
                MainForm form = MainFormTests.NewMainForm();
                try
                {
                    CheckUpdateFromTheTray(form);
                    Assert.Null(Common.CheckFormExist(typeof(LiveUpdateForm)));
                }
                finally
                {
                    Dispose(form);
                }
            }
        }

        [Fact]
        public void TheStatisticsUploadPostsTheCachedRecordsAndPurgesTheCaches()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            tbVersionInfoCache versions = tbVersionInfoCache.GetInstanse();
            versions.AddCacheData(new tbVersionInfo { Key = "ran" + tag, mac = "ran" + tag, runTimes = 5, startTime = DateTime.Now });
            versions.AddCacheData(new tbVersionInfo { Key = "today" + tag, mac = "today" + tag, startTime = DateTime.Now });
            versions.AddCacheData(new tbVersionInfo { Key = "old" + tag, mac = "old" + tag, startTime = DateTime.Now.AddDays(-2) });
            versions.AddUploadTime(DateTime.Now.AddDays(-1));
            tbDeviceInfoCache devices = tbDeviceInfoCache.GetInstanse();
            devices.AddCacheData(new tbDeviceInfo { Key = "dev" + tag, SerialNumber = "dev" + tag, startTime = DateTime.Now });

            using (LocalServer server = new LocalServer())
            using (Screen.Server(server.Url))
            {
                server.Add("/pcverinfo", new byte[0]);
                server.Add("/deviceinfo", new byte[0]);
                MainForm form = MainFormTests.NewMainForm();
                try
                {
                    // The purge (CheckALLDownLoaed) sends every usage record, then drops the ones
                    // with a run time and the ones from an earlier day.
                    Assert.True(Screen.WaitFor(() => !versions.Datas.Any(v => v.Key == "old" + tag) && !devices.Datas.Any(d => d.Key == "dev" + tag)));
                    string[] keys = versions.Datas.Select(v => v.Key).ToArray();
                    Assert.Contains("today" + tag, keys);
                    Assert.DoesNotContain("ran" + tag, keys);
                    Assert.Equal(DateTime.Today, versions.GetUploadTime().Date);

                    string[] posts = server.Asked;
                    foreach (string name in new[] { "ran", "today", "old" })
                    {
                        Assert.Contains(posts, p => p.StartsWith("/pcverinfo ") && p.Contains("&key=" + name + tag + "&"));
                    }
                    Assert.Contains(posts, p => p.StartsWith("/deviceinfo ") && p.Contains("&serialNumber=dev" + tag + "&"));
                }
                finally
                {
                    Dispose(form);
                }
            }
        }

        /// <summary>
        /// The program keeps its records in its own folder (ValroTra beside it, made by the build),
        /// so the device record that Welcome makes in one run is posted at the next start.
        /// </summary>
        [Fact]
        public void TheDeviceRecordOfOneRunIsSentAtTheNextStart()
        {
            string dir = HelperRun.NewFolder();
            string home = Path.Combine(dir, "home");
            try
            {
                using (LocalServer server = new LocalServer())
                using (HelperDisplay display = new HelperDisplay())
                {
                    Directory.CreateDirectory(Path.Combine(home, "ValroTra"));
                    File.WriteAllText(Path.Combine(home, "ValroTra", "config.ini"), "[Url]\r\nServer=" + server.Url.TrimEnd('/') + "\r\n");
                    Func<Process> start = () =>
                    {
                        ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "quameVik.exe") + "\"");
                        info.EnvironmentVariables["HOME"] = home;
                        info.EnvironmentVariables["DISPLAY"] = display.Name;
                        info.EnvironmentVariables["QUAMEVIK_DEVICE_DIR"] = NativeDeviceFolder.Path;
                        return HelperRun.StartQuiet(info);
                    };
                    Process first = start();
                    IntPtr window = HelperX11.FindWindow(display.Name, "quameVik", 30000);
                    Assert.NotEqual(IntPtr.Zero, window);
                    HelperX11.Click(display.Name, window, 36, 59);   // Welcome
                    Assert.True(Screen.WaitFor(() => File.Exists(Path.Combine(dir, "ValroTra", "runDevice.err"))));
                    first.Kill();
                    first.WaitForExit();
                    Assert.DoesNotContain(server.Asked, p => p.StartsWith("/deviceinfo "));

                    start();
                    Assert.True(Screen.WaitFor(() => server.Asked.Any(p => p.StartsWith("/deviceinfo "))));
                }
            }
            finally
            {
                HelperRun.CleanUp();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using quameVik;
using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;
using Xunit;

namespace Tests
{
    /// <summary>
    /// What the screen tests do as the user would: click controls, answer the dialogs that open,
    /// and wait while the screen's threads work.
    /// </summary>
    internal static class Screen
    {
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>
        /// Pumps the form's messages until the condition holds (at most 30 seconds).
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        /// <summary>
        /// Answers the next modal dialog with the result after letting the check see it.
        /// </summary>
        public static System.Windows.Forms.Timer Answer(DialogResult result, Action<Form> check = null)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        timer.Stop();
                        if (check != null)
                        {
                            check(form);
                        }
                        form.DialogResult = result;
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Points the program's outside server at the local server while the test runs.
        /// </summary>
        public static IDisposable Server(string url)
        {
            string old = IniClass.GetIniSectionKey("Url", "Server", Folder.ConfigIniFile);
            Folder.CheckFolder(Path.GetDirectoryName(Folder.ConfigIniFile));
            IniClass.SetIniSectionKey("Url", "Server", url, Folder.ConfigIniFile);
            return new Restore(() => IniClass.SetIniSectionKey("Url", "Server", old, Folder.ConfigIniFile));
        }

        private sealed class Restore : IDisposable
        {
            private readonly Action action;
            public Restore(Action action) { this.action = action; }
            public void Dispose() { action(); }
        }
    }

    /// <summary>
    /// The app manager screen on the stand-in device, opened with the main window as its
    /// application.
    /// </summary>
    [Collection("Device")]
    public class DeviceAppTests
    {
        private const string AppId = "com.example.dice";

        private static frmDeviceApp Open(MainForm main)
        {
            frmDeviceApp screen = new frmDeviceApp(main, ManagedDevice.Device);
            screen.Show();
            Assert.True(Screen.WaitFor(() => !Screen.Get<Thread>(screen, "mThreadLoad").IsAlive));
            return screen;
        }

        private static tbDataGridViewEx Grid(frmDeviceApp screen)
        {
            return Screen.Get<tbDataGridViewEx>(screen, "mDgvApp");
        }

        private static FileSharingPackageInfo Dice()
        {
            FileSharingPackageInfo info = new FileSharingPackageInfo();
            info.Identifier = AppId;
            info.Name = "Dice";
            info.Version = "1.0";
            return info;
        }

        /// <summary>
        /// The rows of the installed apps are added by LoadAppRows, which returns at once behind
        /// the hidden switch RjJeEhjwm(328).
        /// </summary>
        [Fact]
        public void AppListStaysEmptyBehindTheHiddenSwitch()
        {
            using (MainForm main = new MainForm())
            using (frmDeviceApp screen = Open(main))
            {
                Dictionary<string, FileSharingPackageInfo> apps = new Dictionary<string, FileSharingPackageInfo>();
                apps.Add(AppId, Dice());
                Screen.Call(screen, "LoadAppRows", apps, true);
                Assert.Equal(0, Grid(screen).Rows.Count);
            }
        }

        /// <summary>
        /// A dropped .ipa (Payload/Dice.app/Info.plist) goes to the install queue, but its
        /// identifier cannot be read and the device refuses it: the package kinds and Info.plist
        /// keys are hidden strings.
        /// </summary>
        [Fact]
        public void DroppedIpaIsQueuedButNotInstalled()
        {
            string ipa = Path.Combine(Path.GetTempPath(), "Dice-" + Guid.NewGuid().ToString("N") + ".ipa");
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(ipa)))
            {
                zip.PutNextEntry(new ZipEntry("Payload/Dice.app/Info.plist"));
                byte[] plist = System.Text.Encoding.UTF8.GetBytes(NativeDeviceFolder.Plist(
                    "<dict><key>CFBundleIdentifier</key><string>" + AppId + "</string><key>CFBundleVersion</key><string>1.0</string></dict>"));
                zip.Write(plist, 0, plist.Length);
            }
            using (MainForm main = new MainForm())
            using (frmDeviceApp screen = Open(main))
            {
                List<InstallState> states = new List<InstallState>();
                iPhoneInstallHelper.GetInstance(ManagedDevice.Device).InstallEventHandler += (sender, e) => states.Add(e.InstallState);
                DataObject data = new DataObject(DataFormats.FileDrop, new string[] { ipa });
                Screen.Call(screen, "frmDeviceApp_DragDrop", Grid(screen), new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                Assert.True(Screen.WaitFor(() => states.Contains(InstallState.AllInstallCompleted)));
                Assert.Equal(new[] { InstallState.Waiting, InstallState.UnSucceed, InstallState.AllInstallCompleted }, states.ToArray());
                Assert.DoesNotContain(AppId, File.ReadAllText(Path.Combine(ManagedDevice.Folder, "apps.plist")));
                Assert.True(Screen.WaitFor(() => screen.btnInstall.Enabled));
            }
            File.Delete(ipa);
        }

        [Fact]
        public void UninstallAndBackupAskForASelection()
        {
            using (MainForm main = new MainForm())
            using (frmDeviceApp screen = Open(main))
            {
                int asked = 0;
                Screen.Answer(DialogResult.OK, form => asked++);
                Screen.Click(screen.btnUninstall);
                Screen.Answer(DialogResult.OK, form => asked++);
                Screen.Click(screen.btnBackup);
                Assert.Equal(2, asked);
            }
        }

        /// <summary>
        /// FilterRows returns at once behind the hidden switch RjJeEhjwm(340): a row of an app
        /// being installed stays shown whatever is searched.
        /// </summary>
        [Fact]
        public void FilterLeavesRowsBehindTheHiddenSwitch()
        {
            using (MainForm main = new MainForm())
            using (frmDeviceApp screen = Open(main))
            {
                Screen.Call(screen, "AddPackageRow", Dice());
                Assert.Equal(AppId, Grid(screen).Rows[0].Cells["BundleID"].Value);
                Screen.Call(screen, "FilterRows", "chess");
                Assert.True(Grid(screen).Rows[0].Visible);
            }
        }

        [Fact]
        public void FailedButtonCopiesTheMessage()
        {
            using (MainForm main = new MainForm())
            using (frmDeviceApp screen = Open(main))
            {
                Screen.Call(screen, "AddPackageRow", Dice());
                tbDataGridViewCell cell = (tbDataGridViewCell)Grid(screen).Rows[0].Cells["ButtonColumn"];
                Grid(screen).RaiseCellButtonClick(new CellButtonEventArgs(CellButtonStyle.Failed, cell));
                Assert.Equal("该应用不支持此设备", Clipboard.GetText());
            }
        }
    }
}

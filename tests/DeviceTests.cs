using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using quameVik.Device;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The stand-in device seen through MobileDeviceManager, which listens once per process: the
    /// events it raises are queued here for the tests to wait on.
    /// </summary>
    internal static class ManagedDevice
    {
        private static readonly List<ConnectionChangedEventArgs> connections = new List<ConnectionChangedEventArgs>();
        private static readonly List<RecoveryConnectionChangedEventArgs> recoveries = new List<RecoveryConnectionChangedEventArgs>();
        private static string lockdown;
        private static iPhoneDevice device;

        public static string Folder
        {
            get { return NativeDeviceFolder.Path; }
        }

        /// <summary>
        /// The connected device; the first call starts the manager listening.
        /// </summary>
        public static iPhoneDevice Device
        {
            get
            {
                lock (connections)
                {
                    if (lockdown == null)
                    {
                        lockdown = File.ReadAllText(Path.Combine(Folder, "lockdown.plist"));
                        MobileDeviceManager manager = MobileDeviceManager.Instance();
                        manager.ConnectionChanged += (sender, e) => Add(connections, e);
                        manager.RecoveryConnectionChanged += (sender, e) => Add(recoveries, e);
                        manager.StartListen();
                        WaitConnection(DeviceAction.kConnected);
                    }
                    return device;
                }
            }
        }

        public static iPhoneDevice PlugIn()
        {
            File.WriteAllText(Path.Combine(Folder, "lockdown.plist"), lockdown);
            return WaitConnection(DeviceAction.kConnected).Device;
        }

        /// <summary>
        /// A connection that comes also becomes the device the tests use.
        /// </summary>
        public static ConnectionChangedEventArgs WaitConnection(DeviceAction action)
        {
            ConnectionChangedEventArgs e = Wait(connections, c => c.Action == action);
            if (action == DeviceAction.kConnected)
            {
                device = e.Device;
            }
            return e;
        }

        public static RecoveryConnectionChangedEventArgs WaitRecovery()
        {
            return Wait(recoveries, e => true);
        }

        private static void Add<T>(List<T> list, T item)
        {
            lock (list)
            {
                list.Add(item);
                Monitor.PulseAll(list);
            }
        }

        private static T Wait<T>(List<T> list, Predicate<T> match)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            lock (list)
            {
                while (true)
                {
                    int index = list.FindIndex(match);
                    if (index >= 0)
                    {
                        T found = list[index];
                        list.RemoveRange(0, index + 1);
                        return found;
                    }
                    TimeSpan left = end - DateTime.Now;
                    Assert.True(left > TimeSpan.Zero, "the device event did not come");
                    Monitor.Wait(list, left);
                }
            }
        }
    }

    /// <summary>
    /// The device jobs through MobileDeviceManager and iPhoneDevice over the stand-in device.
    /// </summary>
    [Collection("Device")]
    public class DeviceTests
    {
        private const string AppId = "com.example.notes";

        [Fact]
        public void ConnectsAndReportsRemoval()
        {
            iPhoneDevice device = ManagedDevice.Device;
            Assert.True(device.IsConnected);
            Assert.Contains(device, MobileDeviceManager.Instance().ConnectedDevices);

            File.Delete(Path.Combine(ManagedDevice.Folder, "lockdown.plist"));
            ConnectionChangedEventArgs removed = ManagedDevice.WaitConnection(DeviceAction.kDisConnected);
            Assert.Same(device, removed.Device);
            Assert.Empty(MobileDeviceManager.Instance().ConnectedDevices);

            Assert.True(ManagedDevice.PlugIn().IsConnected);
        }

        [Fact]
        public void ReadsAndWritesDeviceValues()
        {
            iPhoneDevice device = ManagedDevice.Device;
            Assert.Equal("00008030-001A2B3C4D5E6F70", device.Identifier);
            Assert.Equal("C39STANDIN01", device.GetDeviceValue(DeviceInfoKey.SerialNumber));
            Assert.Equal(64000000000L, device.GetDeviceUsageCapacity(CapacityInfoKey.TotalDiskCapacity));
            Assert.Equal(80, device.BatteryCurrentCapacity());

            string name = device.DeviceName;
            int changed = 0;
            device.DeviceNameChanged += (sender, e) => changed++;
            device.DeviceName = "Renamed";
            Assert.Equal(1, changed);
            Assert.Equal("Renamed", device.GetDeviceValue(DeviceInfoKey.DeviceName));
            device.DeviceName = name;
            Assert.Equal(name, device.GetDeviceValue(DeviceInfoKey.DeviceName));
        }

        /// <summary>
        /// The device's own AFC connections start services whose names are hidden, so the files
        /// are reached through an app's container (house arrest).
        /// </summary>
        [Fact]
        public void CopiesListsRenamesAndDeletesFiles()
        {
            iPhoneDevice device = ManagedDevice.Device;
            IntPtr afc = OpenContainer(device);
            string container = Path.Combine(ManagedDevice.Folder, "Containers", AppId);
            string local = Path.GetTempFileName(), back = Path.GetTempFileName();
            File.WriteAllText(local, "a note for the phone");
            try
            {
                Assert.True(device.CreateDirectory(afc, "/Docs"));
                Assert.True(device.CopyToPhone(afc, local, "/Docs/a.txt"));
                Assert.Equal(new[] { "a.txt" }, device.GetFiles(afc, "/Docs"));
                Assert.Equal(20L, device.GetFileInfo(afc, "/Docs/a.txt").st_size);

                Assert.True(device.DownFromPhone(afc, "/Docs/a.txt", back));
                Assert.Equal("a note for the phone", File.ReadAllText(back));
                // Into a folder, the copy replaces a longer file of the same name whole.
                string folder = TempDir.Make();
                File.WriteAllText(Path.Combine(folder, "a.txt"), "an older and much longer note on the computer");
                Assert.True(device.DownFromPhone(afc, "/Docs/a.txt", folder + "/"));
                Assert.Equal("a note for the phone", File.ReadAllText(Path.Combine(folder, "a.txt")));

                Assert.True(device.Rename(afc, "/Docs/a.txt", "/Docs/b.txt"));
                Assert.True(File.Exists(Path.Combine(container, "Docs", "b.txt")));
                device.DeleteFile(afc, "/Docs/b.txt");
                Assert.False(device.Exists(afc, "/Docs/b.txt"));
                device.DeleteDirectory(afc, "/Docs");
                Assert.False(Directory.Exists(Path.Combine(container, "Docs")));
            }
            finally
            {
                File.Delete(local);
                File.Delete(back);
            }
        }

        /// <summary>
        /// A symbolic link counts as a folder when it opens as one; the file information keeps
        /// its size and link target.
        /// </summary>
        [Fact]
        public void FileInfoFollowsTheDevicesFileTypes()
        {
            iPhoneDevice device = ManagedDevice.Device;
            IntPtr afc = OpenContainer(device);
            string container = Path.Combine(ManagedDevice.Folder, "Containers", AppId);
            Directory.CreateDirectory(Path.Combine(container, "Library"));
            File.WriteAllText(Path.Combine(container, "Library", "prefs.txt"), "12345");
            SymbolicLink("Library", Path.Combine(container, "LibraryLink"));
            SymbolicLink("Library/prefs.txt", Path.Combine(container, "PrefsLink"));

            Assert.True(device.IsDirectory(afc, "/Library"));
            Assert.True(device.IsDirectory(afc, "/LibraryLink"));
            Assert.False(device.IsDirectory(afc, "/PrefsLink"));
            Assert.False(device.IsDirectory(afc, "/Library/prefs.txt"));
            Assert.Equal(5L, device.GetFileInfo(afc, "/Library/prefs.txt").st_size);
            Assert.Equal("Library/prefs.txt", device.GetFileInfo(afc, "/PrefsLink").LinkTarget);
            Assert.Equal(5L, device.FileSize(afc, "/Library/prefs.txt"));
            Assert.InRange(device.GetFileInfo(afc, "/Library/prefs.txt").st_mtime, DateTime.UtcNow.AddMinutes(-5), DateTime.UtcNow.AddMinutes(5));
        }

        [Fact]
        public void ReportsRecoveryModeArrivalAndExit()
        {
            ManagedDevice.Device.ToString();
            string recovery = Path.Combine(ManagedDevice.Folder, "recovery");
            File.WriteAllText(recovery, "");
            ManagedDevice.WaitConnection(DeviceAction.kDisConnected);
            iPhoneRecoveryDevice device = ManagedDevice.WaitRecovery().Device;
            Assert.Equal("C39STANDIN01", device.SerialNumber);

            Assert.True(device.ExitRecoveryMode());
            Assert.False(File.Exists(recovery));
            ManagedDevice.WaitRecovery();
            Assert.True(ManagedDevice.WaitConnection(DeviceAction.kConnected).Device.IsConnected);
        }

        private static void SymbolicLink(string target, string link)
        {
            File.Delete(link);
            System.Diagnostics.Process.Start("ln", "-s " + target + " " + link).WaitForExit();
        }

        private static IntPtr OpenContainer(iPhoneDevice device)
        {
            File.WriteAllText(Path.Combine(ManagedDevice.Folder, "apps.plist"), NativeDeviceFolder.Plist(
                "<dict><key>" + AppId + "</key><dict><key>CFBundleIdentifier</key><string>" + AppId + "</string>" +
                "<key>ApplicationType</key><string>User</string></dict></dict>"));
            IntPtr afc = device.GetAfcByFileSharing(AppId, HouseArrestType.Document);
            Assert.NotEqual(IntPtr.Zero, afc);
            return afc;
        }
    }
}

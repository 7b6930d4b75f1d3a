using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using quameVik.Device.Native;
using quameVik.Device;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The native layer (MobileDeviceNative and the CoreFoundation wrapper) over the stand-in device.
    /// </summary>
    [Collection("Device")]
    public class NativeDeviceTests
    {
        [Fact]
        public void FindsConnectsAndReadsTheDevice()
        {
            string folder = NativeDeviceFolder.Path;
            Directory.CreateDirectory(Path.Combine(folder, "Media", "Notes"));
            File.WriteAllText(Path.Combine(folder, "Media", "Notes", "note.plist"),
                NativeDeviceFolder.Plist("<dict><key>Title</key><string>Shopping</string><key>Count</key><integer>3</integer></dict>"));

            IntPtr device = IntPtr.Zero;
            var arrived = new ManualResetEvent(false);
            DeviceNotificationCallback callback = (ref AMDeviceNotificationCallbackInfo info) =>
            {
                if (info.msg == ConnectNotificationMessage.Connected)
                {
                    device = info.deviceRef;
                    arrived.Set();
                }
            };
            IntPtr subscription = IntPtr.Zero;
            Assert.Equal(0, MobileDeviceNative.AMDeviceNotificationSubscribe(callback, 0, 1, 0, ref subscription));
            try
            {
                Assert.True(arrived.WaitOne(5000), "the stand-in device did not arrive");
                Assert.Equal(0, MobileDeviceNative.AMDeviceConnect(device));
                Assert.Equal(0, MobileDeviceNative.AMDeviceValidatePairing(device));
                Assert.Equal(0, MobileDeviceNative.AMDeviceStartSession(device));
                Assert.Equal("Stand-in iPhone", MobileDeviceNative.CopyDeviceValue(device, null, "DeviceName"));
                Assert.Equal(80, MobileDeviceNative.CopyDeviceValue(device, "com.apple.mobile.battery", "BatteryCurrentCapacity"));

                int socket = 0;
                IntPtr serviceName = CoreFoundation.StringToCFString("com.apple.afc");
                Assert.Equal(0, MobileDeviceNative.AMDeviceStartService(device, serviceName, ref socket, IntPtr.Zero));
                CoreFoundation.CFRelease(serviceName);
                IntPtr afc = IntPtr.Zero;
                Assert.Equal(0, MobileDeviceNative.AFCConnectionOpen(socket, 0, ref afc));

                IntPtr path = CoreFoundation.StringToHeap("/Notes", Encoding.UTF8);
                IntPtr directory = IntPtr.Zero;
                Assert.Equal(0, MobileDeviceNative.AFCDirectoryOpen(afc, path, ref directory));
                CoreFoundation.FreeCoTaskMem(path);
                var names = new List<string>();
                string name = null;
                while (MobileDeviceNative.ReadDirectoryEntry(afc, directory, ref name) == 0 && name != null)
                {
                    names.Add(name);
                }
                MobileDeviceNative.AFCDirectoryClose(afc, directory);
                Assert.Contains("note.plist", names);

                path = CoreFoundation.StringToHeap("/Notes/note.plist", Encoding.UTF8);
                long file = 0;
                Assert.Equal(0, MobileDeviceNative.AFCFileRefOpen(afc, path, 1, 0, ref file));
                CoreFoundation.FreeCoTaskMem(path);
                byte[] buffer = new byte[4096];
                uint length = (uint)buffer.Length;
                Assert.Equal(0, MobileDeviceNative.AFCFileRefRead(afc, file, buffer, ref length));
                MobileDeviceNative.AFCFileRefClose(afc, file);
                Array.Resize(ref buffer, (int)length);
                string copy = Path.GetTempFileName();
                File.WriteAllBytes(copy, buffer);
                var note = (Dictionary<object, object>)CoreFoundation.ReadPlist_managed(copy);
                File.Delete(copy);
                Assert.Equal("Shopping", note["Title"]);
                Assert.Equal(3, note["Count"]);

                MobileDeviceNative.AFCConnectionClose(afc);
                MobileDeviceNative.closesocket(socket);
                MobileDeviceNative.AMDeviceStopSession(device);
                MobileDeviceNative.AMDeviceDisconnect(device);
            }
            finally
            {
                MobileDeviceNative.AMDeviceNotificationUnsubscribe(subscription);
                GC.KeepAlive(callback);
            }
        }
    }
}

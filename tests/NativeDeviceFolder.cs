using System;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests that talk to the stand-in device (stubs/device) share this collection, so they run one
    /// after another: the stand-in finds its folder through the process environment.
    /// </summary>
    [CollectionDefinition("Device")]
    public class DeviceCollection
    {
    }

    /// <summary>
    /// The stand-in device's folder for this test run, made once and named in QUAMEVIK_DEVICE_DIR.
    /// Its values leave out ProductVersion, from which the program strips a hidden separator when
    /// it connects (that fails on the empty stand-in of the hidden string).
    /// </summary>
    public static class NativeDeviceFolder
    {
        private static readonly object syncRoot = new object();
        private static string path;

        public static string Path
        {
            get
            {
                lock (syncRoot)
                {
                    if (path == null)
                    {
                        path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "quameVik-device-" + Guid.NewGuid().ToString("N"));
                        Directory.CreateDirectory(System.IO.Path.Combine(path, "Media"));
                        File.WriteAllText(System.IO.Path.Combine(path, "apps.plist"), Plist("<dict/>"));
                        File.WriteAllText(System.IO.Path.Combine(path, "lockdown.plist"), Plist(
                            "<dict>" +
                            "<key>DeviceName</key><string>Stand-in iPhone</string>" +
                            "<key>DeviceClass</key><string>iPhone</string>" +
                            "<key>ProductType</key><string>iPhone10,3</string>" +
                            "<key>BuildVersion</key><string>18D52</string>" +
                            "<key>SerialNumber</key><string>C39STANDIN01</string>" +
                            "<key>UniqueDeviceID</key><string>00008030-001A2B3C4D5E6F70</string>" +
                            "<key>com.apple.disk_usage</key><dict>" +
                            "<key>TotalDiskCapacity</key><integer>64000000000</integer>" +
                            "<key>TotalSystemCapacity</key><integer>6000000000</integer>" +
                            "<key>TotalSystemAvailable</key><integer>1000000000</integer>" +
                            "<key>TotalDataCapacity</key><integer>58000000000</integer>" +
                            "<key>TotalDataAvailable</key><integer>20000000000</integer>" +
                            "</dict>" +
                            "<key>com.apple.mobile.battery</key><dict>" +
                            "<key>BatteryCurrentCapacity</key><integer>80</integer>" +
                            "<key>BatteryIsCharging</key><true/>" +
                            "</dict>" +
                            "</dict>"));
                        Environment.SetEnvironmentVariable("QUAMEVIK_DEVICE_DIR", path);
                    }
                    return path;
                }
            }
        }

        public static string Plist(string body)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<plist version=\"1.0\">" + body + "</plist>\n";
        }
    }
}

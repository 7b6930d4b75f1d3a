using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using quameVik.CoreFoundation;
using quameVik.Device;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Packages on this computer read by ApplePackageReader.
    /// </summary>
    public class DevicePackageTests
    {
        /// <summary>
        /// An .ipa gives its Info.plist values and icon; a file that is no zip is passed over.
        /// </summary>
        [Fact]
        public void ReadsTheInfoAndIconOfEachPackageInAFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "quameVik-packages-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The reader's cache folder is named after the file, so the name is unique too.
            string ipa = Path.Combine(folder, "Notes-" + Guid.NewGuid().ToString("N") + ".ipa");
            File.WriteAllText(Path.Combine(folder, "broken.ipa"), "not a zip");
            using (var zip = new ZipOutputStream(File.Create(ipa)))
            {
                Add(zip, "Payload/Notes.app/Info.plist", Encoding.UTF8.GetBytes(NativeDeviceFolder.Plist(
                    "<dict><key>CFBundleIdentifier</key><string>com.example.notes</string>" +
                    "<key>CFBundleDisplayName</key><string>Notes</string>" +
                    "<key>CFBundleShortVersionString</key><string>2.1</string>" +
                    "<key>CFBundleIcons</key><dict><key>CFBundlePrimaryIcon</key><dict>" +
                    "<key>CFBundleIconFiles</key><array><string>AppIcon60x60</string></array></dict></dict></dict>")));
                using (var icon = new Bitmap(120, 120))
                using (var png = new MemoryStream())
                {
                    icon.Save(png, ImageFormat.Png);
                    Add(zip, "Payload/Notes.app/AppIcon60x60@2x.png", png.ToArray());
                }
            }
            var reader = new ApplePackageReader();
            List<PackageInfo> completed = null;
            reader.PackageReloadCompleted += (packages, source) => completed = packages;
            try
            {
                reader.Load(folder, false);

                PackageInfo package = Assert.Single(reader.DictPackages["com.example.notes"]);
                Assert.Equal(new[] { package }, completed);
                Assert.Single(reader.DictPackages);
                Assert.Equal("Notes", package.Name);
                Assert.Equal("2.1", package.Version);
                Assert.Equal(ipa, package.PackagePath);
                Assert.Equal(new Size(48, 48), package.AppIcon.Size);
                Assert.True(reader.IsLoadCompleted);
            }
            finally
            {
                Directory.Delete(folder, true);
                Directory.Delete(PackageInfoReader.GetPackageInfoCacheFolder(ipa, string.Empty), true);
            }
        }

        private static void Add(ZipOutputStream zip, string name, byte[] bytes)
        {
            zip.PutNextEntry(new ZipEntry(name));
            zip.Write(bytes, 0, bytes.Length);
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using quameVik;
using quameVik.Components;
using quameVik.CoreFoundation;
using quameVik.Device;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The application the file screen is opened by.
    /// </summary>
    internal class FileApplication : Form, IApplication
    {
        private readonly ServiceContainer services = new ServiceContainer();
        public GotoItemAction Action { get; set; }
        public LanguageInterface Language { get { return LanguageInterface.Instance(); } }
        public event FormClosingEventHandler MainFormClosing;
        public void SetLabelText(FunctionKey func, string strText) { }
        public void GotoWelcome(object frmTag) { }
        public void GotoItem(string strName) { }
        public void AddService(Type type, object instance) { services.AddService(type, instance); }
        public void AddService(Type type, object instance, bool promote) { services.AddService(type, instance, promote); }
        public void AddService(Type type, ServiceCreatorCallback callback) { services.AddService(type, callback); }
        public void AddService(Type type, ServiceCreatorCallback callback, bool promote) { services.AddService(type, callback, promote); }
        public void RemoveService(Type type) { services.RemoveService(type); }
        public void RemoveService(Type type, bool promote) { services.RemoveService(type, promote); }
        object IServiceProvider.GetService(Type type) { return services.GetService(type); }
    }

    /// <summary>
    /// The file screen on the stand-in device, showing an app's documents. The device's app list
    /// and AFC service names are hidden strings, so the screen is given the app's entry the way its
    /// app list fills it, and reaches the files through the app's container.
    /// </summary>
    internal class FileScreen : IDisposable
    {
        public const string AppId = "com.example.files";
        public readonly frmFile Form;
        public readonly string Documents;

        public FileScreen()
        {
            iPhoneDevice device = ManagedDevice.Device;
            File.WriteAllText(Path.Combine(ManagedDevice.Folder, "apps.plist"), NativeDeviceFolder.Plist(
                "<dict><key>" + AppId + "</key><dict><key>CFBundleIdentifier</key><string>" + AppId + "</string>" +
                "<key>ApplicationType</key><string>User</string></dict></dict>"));
            Documents = Path.Combine(ManagedDevice.Folder, "Containers", AppId, "Documents");
            if (Directory.Exists(Documents))
            {
                Directory.Delete(Documents, true);
            }
            Directory.CreateDirectory(Path.Combine(Documents, "Sub"));
            File.WriteAllText(Path.Combine(Documents, "readme.txt"), "hello");
            Form = new frmFile(new FileApplication(), device, FileFormType.FileSharing);
            Form.SetBounds(200, 100, 900, 600);
            Form.Show();
            Pump(() => !Form.pnlTopLoading.Visible);
            var info = new FileSharingPackageInfo();
            info.Identifier = AppId;
            info.Name = "Files";
            Get<Dictionary<string, FileSharingPackageInfo>>("mFileSharingPackages")[AppId] = info;
            Call("AddFileSharingNode", info);
            Form.tvwLeft.SelectedNode = Form.tvwLeft.Nodes[AppId];
            Pump(() => Form.tvwLeft.Nodes.Find("/Documents", true).Length > 0);
            Form.tvwLeft.SelectedNode = Form.tvwLeft.Nodes.Find("/Documents", true)[0];
            Pump(() => List.Items.Count == 2);
        }

        public ListView List
        {
            get { return Form.GetCurrentListView(); }
        }

        public T Get<T>(string field)
        {
            return (T)typeof(frmFile).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(frmFile).GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(Form, args);
        }

        /// <summary>
        /// Selects the items of the current list with these names (device paths).
        /// </summary>
        public void Select(params string[] names)
        {
            foreach (ListViewItem item in List.Items)
            {
                item.Selected = names.Contains(item.Name);
            }
        }

        /// <summary>
        /// Lists the folder again and waits until it holds the item.
        /// </summary>
        public void Reload(string name)
        {
            Call("RefreshSelectedNode");
            Pump(() => List.Items.ContainsKey(name));
        }

        public static void Wait(double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            Pump(() => DateTime.Now >= end);
        }

        public static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "the file screen did not get there");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Answers the next dialog: a file dialog with fileName, a message box with its first
        /// button.
        /// </summary>
        public static void Answer(string fileName)
        {
            var timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null)
                {
                    return;
                }
                timer.Stop();
                ComboBox name = dialog.Controls.OfType<ComboBox>().OrderBy(c => c.TabIndex).FirstOrDefault();
                if (name != null)
                {
                    name.Text = fileName;
                }
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open" || b.Text == "OK").PerformClick();
            };
            timer.Start();
        }

        public void Dispose()
        {
            Form.Close();
        }
    }

    [Collection("Device")]
    public class FileTests
    {
        [Fact]
        public void BrowsesTheTreeAndTheList()
        {
            using (var screen = new FileScreen())
            {
                Assert.Equal(new[] { "Sub", "readme.txt" }, screen.List.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal("/Documents", screen.Form.txtFilePath.Text);
                screen.Form.btnViewLargeIcon.Checked = true;
                screen.Call("btnViewLargeIcon_Click", screen.Form.btnViewLargeIcon, EventArgs.Empty);
                Assert.Equal(View.LargeIcon, screen.List.View);
                screen.Form.btnViewList.Checked = true;
                screen.Call("btnViewList_Click", screen.Form.btnViewList, EventArgs.Empty);
                Assert.Equal(View.Details, screen.List.View);
            }
        }

        [Fact]
        public void OpensImagesInTheViewerAndOtherFilesAsACopy()
        {
            using (var screen = new FileScreen())
            {
                using (var bitmap = new Bitmap(8, 8))
                {
                    bitmap.Save(Path.Combine(screen.Documents, "photo.png"), System.Drawing.Imaging.ImageFormat.Png);
                }
                screen.Reload("/Documents/photo.png");
                screen.Select("/Documents/photo.png");
                screen.Call("OpenSelectedItem", screen.List);
                tbImageViewForm viewer = Application.OpenForms.OfType<tbImageViewForm>().Single();
                Assert.Equal("/Documents/photo.png", viewer.SelectItemName);
                viewer.Close();

                string copy = screen.Get<string>("mTempFolder") + "readme.txt";
                File.Delete(copy);
                screen.Select("/Documents/readme.txt");
                screen.Call("OpenSelectedItem", screen.List);
                Assert.Equal("hello", File.ReadAllText(copy));
            }
        }

        [Fact]
        public void ExportsTheSelection()
        {
            using (var screen = new FileScreen())
            {
                string exported = Path.Combine(Path.GetTempPath(), "file-export.txt");
                File.Delete(exported);
                screen.Select("/Documents/readme.txt");
                FileScreen.Answer(exported);
                screen.Call("ExportSelectedToComputer");
                Assert.Equal("hello", File.ReadAllText(exported));
            }
        }

        [Fact]
        public void DeletesTheSelection()
        {
            using (var screen = new FileScreen())
            {
                screen.Select("/Documents/readme.txt");
                FileScreen.Answer(null);
                screen.Call("DoDelete");
                Assert.False(File.Exists(Path.Combine(screen.Documents, "readme.txt")));
                Assert.Equal(new[] { "/Documents/Sub" }, screen.List.Items.Cast<ListViewItem>().Select(i => i.Name));
            }
        }

        [Fact]
        public void AddsAFavouriteWithoutError()
        {
            using (var screen = new FileScreen())
            {
                screen.Select("/Documents/Sub");
                screen.Call("LoadFavoritePath", false);
            }
        }

        [Fact]
        public void UploadsDroppedAndPastedFiles()
        {
            using (var screen = new FileScreen())
            {
                string dropped = Path.Combine(Path.GetTempPath(), "dropped.txt");
                string pasted = Path.Combine(Path.GetTempPath(), "pasted.txt");
                File.WriteAllText(dropped, "drop");
                File.WriteAllText(pasted, "paste");
                var data = new DataObject(DataFormats.FileDrop, new[] { dropped });
                screen.Call("tvwLeft_DragDrop", screen.List, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                FileScreen.Pump(() => screen.List.Items.ContainsKey("/Documents/dropped.txt") && !screen.Get<bool>("mIsUpload"));

                var files = new System.Collections.Specialized.StringCollection();
                files.Add(pasted);
                Clipboard.SetFileDropList(files);
                screen.Call("frmFile_KeyDown", screen.Form, new KeyEventArgs(Keys.Control | Keys.V));
                FileScreen.Pump(() => screen.List.Items.ContainsKey("/Documents/pasted.txt") && !screen.Get<bool>("mIsUpload"));
                Assert.Equal("paste", File.ReadAllText(Path.Combine(screen.Documents, "pasted.txt")));
            }
        }

        [Fact]
        public void DragsFilesOutToTheComputer()
        {
            using (var screen = new FileScreen())
            {
                screen.Select("/Documents/readme.txt");
                Cursor.Position = new Point(0, 0);
                // The drag the list starts for its selection (lvwType_0_ItemDrag) carries this data.
                var data = new DataObject("FileGroupDescriptorW", new List<string> { "/Documents/readme.txt" });
                typeof(frmFile).GetField("mDataObject", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(screen.Form, data);
                var drop = new QueryContinueDragEventArgs(0, false, DragAction.Drop);
                screen.Call("mListView_QueryContinueDrag", screen.Form, drop);
                string[] local = (string[])screen.Get<DataObject>("mDataObject").GetData(DataFormats.FileDrop);
                Assert.Equal("hello", File.ReadAllText(local.Single()));
            }
        }

        [Fact]
        public void CopiesThePathAndSelects()
        {
            using (var screen = new FileScreen())
            {
                screen.Select("/Documents/readme.txt");
                screen.Call("DoCopyPath");
                Assert.Equal("/Documents/readme.txt", Clipboard.GetText());
                screen.Call("InvertSelection");
                Assert.Equal(new[] { "/Documents/Sub" }, screen.List.SelectedItems.Cast<ListViewItem>().Select(i => i.Name));
                screen.Call("SelectAll");
                Assert.Equal(2, screen.List.SelectedItems.Count);
                screen.Call("SelectNone");
                Assert.Empty(screen.List.SelectedItems);
            }
        }

        /// <summary>
        /// With the device gone, each tree loads empty, shows no error and draws again.
        /// </summary>
        [Theory]
        [InlineData(FileFormType.FileSystem)]
        [InlineData(FileFormType.UDisk)]
        [InlineData(FileFormType.FileSharing)]
        public void WithoutADeviceTheTreeLoadsEmpty(FileFormType type)
        {
            string error = null;
            using (System.Windows.Forms.Timer timer = Screen.Answer(DialogResult.OK, dialog => error = dialog.Text + " " + string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text))))
            using (var form = new frmFile(new FileApplication(), null, type))
            {
                form.Show();
                FileScreen.Pump(() => !form.pnlTopLoading.Visible);
                Assert.Null(error);
                Assert.Empty(form.tvwLeft.Nodes);
                Assert.Equal(0, typeof(TreeView).GetField("update_stack", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form.tvwLeft));
            }
        }
    }
}

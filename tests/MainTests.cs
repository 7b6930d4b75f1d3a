using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using quameVik;
using quameVik.Components;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window as the program's start makes it. The process listens for the stand-in
    /// device first (as the device tests expect), so the window's own start of listening finds it
    /// going.
    /// </summary>
    [Collection("WinForms")]
    public class MainFormTests
    {
        internal static MainForm NewMainForm()
        {
            GC.KeepAlive(ManagedDevice.Device);
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static ToolStripItem TrayItem(MainForm form, string name)
        {
            ContextMenuStrip menu = (ContextMenuStrip)typeof(MainForm).GetProperty("mMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            return menu.Items[name];
        }

        /// <summary>
        /// Answers the close question (frmAppExist) with the given choice once it is open.
        /// </summary>
        private static Timer Answer(string choice)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is frmAppExist)
                    {
                        timer.Stop();
                        ((RadioButton)frm.Controls[choice]).Checked = true;
                        ((Button)frm.Controls["btnOK"]).PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void StartShowsTheWindowWithItsContainerStatusBarAndFunctionButtons()
        {
            MainForm form = NewMainForm();
            try
            {
                Assert.True(form.Visible);
                Assert.Equal("quameVik", form.Text);
                Assert.True(form.Controls["pnlFormContainer"].Visible);
                Assert.True(form.Controls["pnlState"].Visible);
                foreach (string name in new[] { "Welcome", "DeviceApp", "FileSystem", "UDisk", "Document", "FileSharing" })
                {
                    Assert.IsType<tbRadioButton>(form.Controls[name]);
                }
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void ClosingGoesToTheTrayWhenChosenAndTheTrayOpensAndExits()
        {
            MainForm form = NewMainForm();
            try
            {
                using (Answer("rdoMinize"))
                {
                    form.Close();
                }
                Assert.False(form.IsDisposed);
                Assert.False(form.Visible);

                TrayItem(form, "tsmiOpen").PerformClick();
                Assert.True(form.Visible);

                // The tray's exit closes without asking.
                TrayItem(form, "tsmiExist").PerformClick();
                Assert.True(form.IsDisposed);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void AFunctionOpensItsScreenInTheContainerAndShowsItAgainLater()
        {
            MainForm form = NewMainForm();
            try
            {
                Control container = form.Controls["pnlFormContainer"];
                form.GotoItem("DeviceApp");
                frmDeviceApp app = Assert.IsType<frmDeviceApp>(Assert.Single(container.Controls.Cast<Control>()));
                form.GotoItem("Welcome");
                Assert.IsType<frmSummary>(container.Controls[0]);

                form.GotoItem("DeviceApp");
                Assert.Equal(2, container.Controls.Count);
                Assert.Same(app, container.Controls[0]);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}

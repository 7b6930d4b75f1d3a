/*
 * Wraps a web browser control so that a slow page load shows a "Loading..." panel over it and a
 * failed navigation shows a local error page. Navigated records a start time and starts a 500 ms
 * timer, and the timer's Tick shows the panel once more than two seconds have passed.
 * DocumentCompleted hides the panel, stops the timer and clears the start time, which arms the
 * next Navigated. NavigateError stores the failing URL and status code, and okToShowPage fills an
 * HTML template with them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.Components.My.Resources;
using quameVik.CoreFoundation;

namespace quameVik.Components
{
    [ComVisible(true)]
    public class tbWebBrowserEx : tbWebBrowser
    {
        private Timer loadingTimer;
        private Form parentForm;
        private Panel loadingPanel;
        /// <summary>
        /// Set by NavigateError and read by okToShowPage, including when DocumentCompleted
        /// re-renders the error page.
        /// </summary>
        private string lastUrl;
        private string statusCode;
        /// <summary>
        /// Seconds since midnight from the VB Timer when the current load began; 0.0 means no load
        /// is being timed.
        /// </summary>
        private double lastLoadingTime;
        private bool showLoadingWait;
        private bool navigateErrorShowPage;

        public tbWebBrowserEx()
        {
            showLoadingWait = true;
            navigateErrorShowPage = true;
            loadingTimer = new Timer();
            // The timer polls twice a second, so the panel appears between 2.0 and about 2.5
            // seconds after a load starts.
            loadingTimer.Interval = 500;
            loadingTimer.Tick += new EventHandler(loadingTimer_Tick);
            Navigated += new WebBrowserNavigatedEventHandler(tbWebBrowserEx_Navigated);
            DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(tbWebBrowserEx_DocumentCompleted);
            VisibleChanged += new EventHandler(tbWebBrowserEx_VisibleChanged);
            NavigateError += new WebBrowserNavigateErrorEventHandler(tbWebBrowserEx_NavigateError);
        }

        public bool ShowLoadingWait
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return showLoadingWait;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                showLoadingWait = value;
                // Turning the option off also hides a panel that is already showing, instead of
                // waiting for the next DocumentCompleted.
                if (!value && loadingPanel != null && loadingPanel.Visible)
                {
                    loadingPanel.Visible = false;
                }
            }
        }

        public bool ShowNavigateErrorPage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return navigateErrorShowPage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                navigateErrorShowPage = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tbWebBrowserEx_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            if (!ShowLoadingWait)
            {
                if (loadingTimer.Enabled)
                {
                    loadingTimer.Enabled = false;
                }
                return;
            }

            // The form is looked up once and cached, because FindForm returns null until the
            // control is placed on a form.
            if (parentForm == null)
            {
                parentForm = FindForm();
            }
            // The panel is never created and timing never starts while the form is hidden.
            if (parentForm == null || !parentForm.Visible)
            {
                return;
            }

            if (loadingPanel == null)
            {
                // A panel with this name already on the form is reused, so each form holds one
                // panel per browser name.
                if (parentForm.Controls.ContainsKey(Name + "WebBrowserBlockPannel"))
                {
                    loadingPanel = parentForm.Controls[Name + "WebBrowserBlockPannel"] as Panel;
                }
                else
                {
                    Panel panel = new Panel();
                    loadingPanel = panel;
                    panel.Name = Name + "WebBrowserBlockPannel";
                    panel.Size = Size;
                    panel.BackColor = Color.White;
                    // The browser's top-left corner is mapped from screen to form client
                    // coordinates, so a panel of the same Size covers the browser exactly.
                    panel.Location = parentForm.PointToClient(PointToScreen(Point.Empty));

                    PictureBox pictureBox = new PictureBox();
                    pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
                    pictureBox.BackColor = Color.Transparent;
                    pictureBox.Image = Resources.web_loading;
                    // The spinner is centered horizontally and placed 30 pixels above the vertical
                    // center. For a 400x300 panel and a 32x32 image, that puts it at (184, 104).
                    pictureBox.Location = new Point((loadingPanel.Width - pictureBox.Width) / 2, (loadingPanel.Height - pictureBox.Height) / 2 - 30);

                    Label label = new Label();
                    label.BackColor = Color.Transparent;
                    label.ForeColor = Color.Blue;
                    label.Text = "Loading...";
                    label.AutoSize = true;

                    loadingPanel.Controls.Add(pictureBox);
                    loadingPanel.Controls.Add(label);
                    parentForm.Controls.Add(loadingPanel);

                    // The label is centered horizontally, 10 pixels below the bottom of the
                    // spinner.
                    label.Location = new Point((loadingPanel.Width - label.Width) / 2, pictureBox.Height + pictureBox.Top + 10);
                }
            }

            // A later Navigated during the same load, such as one for a frame or a redirect, keeps
            // the first start time.
            if (lastLoadingTime != 0.0)
            {
                return;
            }
            lastLoadingTime = global::Microsoft.VisualBasic.DateAndTime.Timer;
            loadingTimer.Enabled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tbWebBrowserEx_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            HtmlWindow window = ((tbWebBrowserEx)sender).Document.Window;
            // Removing the handler before adding it keeps exactly one subscription on the window,
            // even when the same window completes more than once.
            window.Error -= Window_Error;
            window.Error += Window_Error;

            // When the loaded text begins with this marker, the error page for lastUrl is built
            // again through okToShowPage.
            if (DocumentText.StartsWith("<quameVikError>"))
            {
                okToShowPage(lastUrl);
            }

            // If the panel was never created, the timer was never started, so there is nothing to
            // reset.
            if (parentForm == null || !parentForm.Visible || loadingPanel == null)
            {
                return;
            }
            loadingPanel.Visible = false;
            loadingTimer.Enabled = false;
            lastLoadingTime = 0.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            // Marking the script error handled stops the browser from reporting page script
            // errors.
            e.Handled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tbWebBrowserEx_VisibleChanged(object sender, EventArgs e)
        {
            if (loadingPanel == null)
            {
                return;
            }
            // Only hiding is handled here. The panel is shown again only by the timer, which
            // checks Visible itself.
            if (!Visible)
            {
                loadingPanel.Visible = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tbWebBrowserEx_NavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            lastUrl = e.Url;
            statusCode = e.StatusCode.ToString();
            if (ShowNavigateErrorPage)
            {
                okToShowPage(e.Url);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnNavigating(WebBrowserNavigatingEventArgs e)
        {
            base.OnNavigating(e);
            try
            {
                // The check ignores case, so "CCA:" and "cca:" are both cancelled.
                string lower = e.Url.ToString().ToLower();
                if (lower.StartsWith("cca:"))
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading the URL is recorded and then cleared, so navigation
                // continues without being cancelled.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void okToShowPage(string url)
        {
            string path = quameVik.CoreFoundation.Folder.ErrorImage;
            if (!File.Exists(path))
            {
                // The error image is written before the URL check, so it exists on disk even when
                // no page is rendered.
                Resources.web_error.Save(path);
            }
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            base.Url = new Uri(url);
            DocumentText = Resources.error_html.Replace("{0}", WebUtility.HtmlEncode(url)).Replace("{1}", WebUtility.HtmlEncode(statusCode)).Replace("{2}", quameVik.CoreFoundation.Folder.ErrorImage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void loadingTimer_Tick(object sender, EventArgs e)
        {
            // The difference is in seconds. A load started at 100.0 is shown on a tick at 102.5,
            // because 2.5 is greater than 2.0, but not on a tick at 101.5.
            if (global::Microsoft.VisualBasic.DateAndTime.Timer - lastLoadingTime > 2.0)
            {
                if (!Visible)
                {
                    return;
                }
                // Once the panel is visible, later ticks leave it alone until DocumentCompleted
                // hides it and stops the timer.
                if (loadingPanel.Visible)
                {
                    return;
                }
                loadingPanel.Visible = true;
                loadingPanel.BringToFront();
            }
        }
    }
}

/*
 * Event handlers for the file-manager form. They cover dragging out of the form and closing it
 * while a background tree-load thread runs. They also handle the view-mode and action menus, and a
 * search box that is shown inside the llblPopMenuHost strip. Picking a view mode only stores it
 * through IniSetting. The search-scope toggles write into the shared SearchPara, and the two
 * scopes exclude each other.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using quameVik.Device;
using quameVik.CoreFoundation;
using quameVik.Components;

namespace quameVik
{
	public partial class frmFile : quameVik.frmFileBase
	{
		/// <summary>
		/// Escape cancels the drag. If the cursor has left the form's screen rectangle and the drag
		/// began in this form (m_blnDragFromOthers false), the drop happens at once rather than
		/// when the button is released. Otherwise e.Action keeps its current value.
		/// </summary>
		private void frmFile_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
            if (e.EscapePressed == true)
            {
                e.Action = DragAction.Cancel;
            }
            else if (this.RectangleToScreen(this.ClientRectangle).Contains(System.Windows.Forms.Control.MousePosition) == false && this.m_blnDragFromOthers == false)
            {
                e.Action = DragAction.Drop;
            }
            return;
        }

        /// <summary>
        /// If the tree-node loading thread is still alive, the user chooses. OK aborts the thread
        /// and lets the form close, and Cancel keeps the form open. The list view is cleared in
        /// both cases, even when the close is cancelled.
        /// </summary>
        private void frmFile_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.ThreadTreeNodeLoad != null && this.ThreadTreeNodeLoad.IsAlive == true)
            {
                if (MessageBox.Show(tbStrings.ThreadIsWorkingOnBackground, tbStrings.Warn, MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.OK)
                {
                    this.ThreadTreeNodeLoad.Abort();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            this.tbListViewDetail.Items.Clear();
        }

        /// <summary>
        /// These view handlers only save the chosen mode through IniSetting; none of them sets the
        /// list view's View here.
        /// </summary>
        private void tsmiViewDetail_Click(object sender, EventArgs e)
        {
            IniSetting.SetFileManagerViewMode(System.Windows.Forms.View.Details);
        }

        private void tsmiViewSmallIcon_Click(object sender, EventArgs e)
        {
            IniSetting.SetFileManagerViewMode(System.Windows.Forms.View.SmallIcon);
        }

        private void tsmiViewLargeIcon_Click(object sender, EventArgs e)
        {
            IniSetting.SetFileManagerViewMode(System.Windows.Forms.View.LargeIcon);
        }

        private void tsmiViewTileIcon_Click(object sender, EventArgs e)
        {
            IniSetting.SetFileManagerViewMode(System.Windows.Forms.View.Tile);
        }

        private void tsmiViewList_Click(object sender, EventArgs e)
        {
            IniSetting.SetFileManagerViewMode(System.Windows.Forms.View.List);
        }

        private void tsmiActionDelete_Click(object sender, EventArgs e)
        {
            this.doDelete();
        }

        /// <summary>
        /// Init runs first so that tbb exists in its final state before it takes focus.
        /// </summary>
        private void frmFile_Load(object sender, EventArgs e)
        {
            this.Init();
            this.tbb.Focus();
        }

        private void tsmiActionShowSearchText_Click(object sender, EventArgs e)
        {
            // Any existing "showsearch" item is removed first, so the insert below always adds a
            // fresh host.
            if (this.llblPopMenuHost.Items.ContainsKey("showsearch") == true)
            {
                this.llblPopMenuHost.Items.RemoveByKey("showsearch");
            }
            // The list view's bottom is recorded before the strip changes, so the panel can be
            // resized by however far the list view moved. Example: bottom 400 before and 420 after
            // gives Height -= -20, so the panel grows by 20.
            var value = this.tbListViewDetail.Bounds.Bottom;
            if (this.tsmiActionShowSearchText.Checked == false)
            {
                if (this.llblPopMenuHost.Items.ContainsKey("showsearch") == false)
                {
                    // A placeholder is inserted under the key at index 0, then replaced by the
                    // real control host.
                    this.llblPopMenuHost.Items.Insert(0, "showsearch", "", "search_tag_green");
                    var item = new ToolStripControlHost(this.tbSearch);
                    // The negative margin and padding pull the hosted text box up so it fits the
                    // strip's height.
                    item.Margin = new Padding(0, -1, 0, 0);
                    item.Padding = new Padding(0, 0, 0, -2);
                    this.llblPopMenuHost.Items["showsearch"] = item;
                    this.llblPopMenuHost.PerformLayout();
                    this.tsmiActionShowSearchText.Checked = true;
                }
                else
                {
                    this.llblPopMenuHost.Items.RemoveByKey("showsearch");
                    this.tsmiActionShowSearchText.Checked = false;
                }
                this.llblPopMenuHost.BackColor = SystemColors.Control;
            }
            else
            {
                // Unchecking only clears the check, because the search item was already removed at
                // the top.
                this.tsmiActionShowSearchText.Checked = false;
            }
            this.tbMainPanel.Height -= value - this.tbListViewDetail.Bounds.Bottom;
            this.llblPopMenuHost.Visible = true;
            // Focus goes to tbSearch only when it is shown.
            if (this.tsmiActionShowSearchText.Checked == true)
            {
                this.tbSearch.Focus();
            }
        }

        private void llblPopMenuHost_VisibleChanged(object sender, EventArgs e)
        {
            if (this.llblPopMenuHost.Visible == true)
            {
                this.llblPopMenuHost.Invalidate();
            }
        }

        private void llblPopMenuHost_Paint(object sender, PaintEventArgs e)
        {
            // The SearchTag image is centered in a slot one menu-button wide that begins one
            // small-icon width from the left. Example: with a 16-pixel small icon, the slot starts
            // at x = 16.
            var theRect = this.llblPopMenuHost.ClientRectangle;
            theRect.X += SystemInformation.SmallIconSize.Width;
            theRect.Width = tbButton.DEFAULT_MENU_BUTTON_WIDTH;
            e.Graphics.DrawImage(TreeStyleImages.SearchTag, theRect.Left + (theRect.Width - TreeStyleImages.SearchTag.Width) / 2, theRect.Top + (theRect.Height - TreeStyleImages.SearchTag.Height) / 2, TreeStyleImages.SearchTag.Width, TreeStyleImages.SearchTag.Height);
        }

        private void llblPopMenuHost_Click(object sender, EventArgs e)
        {
            // The EventArgs is cast to MouseEventArgs, so this handler expects a mouse click. A
            // left click shows a menu holding tsmiActionShowSearchText at the center of the
            // search-tag slot.
            if (((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                var cms = new ContextMenuStrip();
                // A ToolStripItem can belong to only one strip, so adding it here moves it out of
                // its previous owner.
                cms.Items.Add(this.tsmiActionShowSearchText);
                cms.AutoClose = true;
                var center = this.PointToClient(this.PointToScreen(new Point(this.llblPopMenuHost.Left + SystemInformation.SmallIconSize.Width + tbButton.DEFAULT_MENU_BUTTON_WIDTH / 2, this.llblPopMenuHost.Top + tbButton.DEFAULT_MENU_BUTTON_WIDTH / 2)));
                cms.Show(this, center);
            }
        }

        private void tsmiOpenFile_Click(object sender, EventArgs e)
        {
            var toplevel = new OpenFileDialog();
            toplevel.Multiselect = true;
            // The "All Supported Files" entry combines every extension in the separate filters
            // that follow it.
            toplevel.Filter = "All Supported Files|*.jpg; *.jpeg; *.xml; *.cfg; *.conf; *.ini; *.nfo; *.txt|jpeg files|*.jpg; *.jpeg|xml files|*.xml|configure files|*.cfg; *.conf; *.ini|info files|*.nfo|text files|*.txt";
            if (toplevel.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Each selected file goes to the path shown in tbTextBoxPath with its leading
                // slashes trimmed. The name is passed through ReplaceWinIllegalName, and
                // GetFileName then keeps only the last segment.
                foreach (var file in toplevel.FileNames)
                {
                    this.UploadFile(this.tbTextBoxPath.Text.TrimStart(new char[] { '/' }), System.IO.Path.GetFileName(quameVik.CoreFoundation.Common.ReplaceWinIllegalName(file)), false);
                }
            }
        }

        private void tsmiSearchFolderTop_Click(object sender, EventArgs e)
        {
            // Checking Top clears App in both the menu and SearchPara, so at most one scope is
            // set. Unchecking Top leaves App as it is.
            this.tsmiSearchFolderTop.Checked = !this.tsmiSearchFolderTop.Checked;
            if (this.tsmiSearchFolderTop.Checked == true)
            {
                this.tsmiSearchFolderApp.Checked = false;
                this.SearchPara.SearchApp = false;
            }
            this.SearchPara.SearchFolderTop = this.tsmiSearchFolderTop.Checked;
        }

        private void tsmiSearchFolderApp_Click(object sender, EventArgs e)
        {
            // This mirrors the Top handler: checking App clears Top.
            this.tsmiSearchFolderApp.Checked = !this.tsmiSearchFolderApp.Checked;
            if (this.tsmiSearchFolderApp.Checked == true)
            {
                this.tsmiSearchFolderTop.Checked = false;
                this.SearchPara.SearchFolderTop = false;
            }
            this.SearchPara.SearchApp = this.tsmiSearchFolderApp.Checked;
        }

        private void cmsListView_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void llblPopMenuHost_MouseHover(object sender, EventArgs e)
        {
            Debug.Print("1");
        }

        private void llblPopMenuHost_Leave(object sender, EventArgs e)
        {
            // When focus leaves the strip, its popup items are emptied and it is repainted so the
            // display matches.
            this.llblPopMenuHost.PopupMenuItems.Clear();
            this.llblPopMenuHost.Invalidate();
        }
    }
}

/*
 * Status and progress reporting for the file browser form, covering search status, file-sharing
 * tips, delete and transfer progress, and visibility of the share menu item. Each entry point
 * checks whether it is running off the UI thread and, if so, re-invokes itself through the form so
 * that controls are only touched on the UI thread. The methods share form state such as
 * mTreeNodeType, mIsSearching, mFileSharingType, mIsUpload and mCancel. UpdateSharingTip calls
 * LoadSharingAppInfo to get the sharing app's name and, as a side effect, refresh the preview
 * picture.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.Device;
using quameVik.Components;
using quameVik.CoreFoundation;

namespace quameVik
{
    public partial class frmFile : frmFileBase
    {
        /// <summary>
        /// Records the search flag and, in the file-search view, shows a status line built from the
        /// start path plus the current result count. Any exception is recorded and cleared through
        /// the VB ProjectData helpers and is not rethrown.
        /// </summary>
        private void SetSearchState(bool a)
        {
            string b;
            // The flag is assigned before the thread check, so it is set on the calling thread and
            // again when the call is marshalled to the UI thread.
            mIsSearching = a;
            try
            {
                if (base.InvokeRequired)
                {
                    Invoke(new Action<bool>(SetSearchState), new object[1] { a });
                    return;
                }
                // Only the file-search view shows this status, but the flag above is still updated
                // in every view.
                if (mTreeNodeType != TreeNodeType.FileSearch)
                {
                    return;
                }
                if (a)
                {
                    b = string.Format(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67540)), mSearchStartPath);
                }
                else
                {
                    b = string.Format(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67596)), mSearchStartPath);
                }
                // The result count comes from mSearchListView at call time, so it reflects items
                // already added when this runs.
                b = b + string.Format(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67664), FormatString(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67676)), mSearchListView.Items.Count));
                UpdateMainLableText(b);
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Builds the sharing tip and writes it to the notify label. If neither the string match
        /// nor the Document branch applies, the label is set to whatever mSharingTipText already
        /// held.
        /// </summary>
        private void UpdateSharingTip(string a)
        {
            string text = a;
            if (CompareStrings(text, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67724), false) == 0)
            {
                mSharingTipText = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67748));
            }
            // In the Document view, a tip based on the sharing type overrides the tip set just
            // above.
            if (mTreeNodeType == TreeNodeType.Document)
            {
                FileSharingType fileSharingType = mFileSharingType;
                if (fileSharingType == FileSharingType.MyWord)
                {
                    mSharingTipText = string.Format(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67812)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67874), LoadSharingAppInfo());
                }
                else if (fileSharingType == FileSharingType.MyPDF)
                {
                    mSharingTipText = string.Format(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67886)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67948), CallFormGetter(this));
                }
                else if (fileSharingType == FileSharingType.MyTXT)
                {
                    mSharingTipText = string.Format(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(67958)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68020), GetObjectValue(LoadSharingAppInfo()));
                }
                else if (fileSharingType == FileSharingType.MyPPT)
                {
                    mSharingTipText = string.Format((string)GetLanguageString(Language, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68030)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68092), LoadSharingAppInfo());
                }
                else if (fileSharingType == FileSharingType.MyExcel)
                {
                    mSharingTipText = string.Format(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68102)), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68164), LoadSharingAppInfo());
                }
                else if (fileSharingType == FileSharingType.MyVideo)
                {
                    mSharingTipText = string.Format(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68178)), GetLanguageString(Language, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68240)), LoadSharingAppInfo());
                }
                else if (fileSharingType == FileSharingType.tbTui)
                {
                    // The returned name is discarded here; the call is made only for its side
                    // effect of updating the preview picture.
                    LoadSharingAppInfo();
                    mSharingTipText = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68278));
                }
            }
            ((Label)GetLblFileSharingNotify(this)).Text = mSharingTipText;
        }

        /// <summary>
        /// Finds the package for the current sharing type and returns its display name. The name is
        /// an empty string when the package is absent, so it falls back to the enum name, for
        /// example "MyPDF".
        /// </summary>
        private object LoadSharingAppInfo()
        {
            string text = "";
            FileSharingPackageInfo fileSharingPackageInfo;
            if (mSharingAppByType != null && mFileSharingPackages != null)
            {
                string key = mSharingAppByType[mFileSharingType];
                if (mFileSharingPackages.ContainsKey(key))
                {
                    fileSharingPackageInfo = mFileSharingPackages[key];
                    // A sharing type with underlying value 0 skips the icon and name lookup, so
                    // the enum-name fallback is used.
                    if (fileSharingPackageInfo != null && mFileSharingType != 0)
                    {
                        // The icon is fetched from the device only once and then cached on the
                        // package info. It is also added to the large image list under the app
                        // identifier, which is checked first to avoid a duplicate key.
                        if (fileSharingPackageInfo.AppIconOriginal == null)
                        {
                            Image image = iPhoneDeviceHelper.GetDevicePNGData(mDevice, fileSharingPackageInfo.Identifier, fileSharingPackageInfo.Version);
                            if (image != null)
                            {
                                fileSharingPackageInfo.AppIconOriginal = image;
                                if (!imlFileLarge.Images.ContainsKey(fileSharingPackageInfo.Identifier))
                                {
                                    imlFileLarge.Images.Add(fileSharingPackageInfo.Identifier, image);
                                }
                            }
                        }
                        SetPictureBoxImage(pic_Review, quameVik.CoreFoundation.Utility.GetThumbnail(fileSharingPackageInfo.AppIconOriginal, pic_Review.Size));
                        text = fileSharingPackageInfo.Name;
                    }
                }
            }
            if (text.Length == 0)
            {
                text = mFileSharingType.ToString();
            }
            return text;
        }

        /// <summary>
        /// Shows which file is being deleted and passes the form's cancel flag back through the
        /// event args so the deleter can stop.
        /// </summary>
        private void OnFileDeleting(FileDeleteEventArgs a)
        {
            if (base.InvokeRequired)
            {
                InvokeOnControl(this, new FileDeleteHandler(OnFileDeleting), new object[1] { a });
                return;
            }
            ((Label)GetLblMessage(this)).Text = string.Format(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68336)), a.FilePath);
            a.Cancel = mCancel;
            // Pumping messages lets the label repaint, and lets a cancel click update mCancel
            // before the next file.
            Application.DoEvents();
        }

        /// <summary>
        /// Updates the progress bar and labels for one progress event. The percentage is rounded.
        /// For example, 512 of 2048 gives 51200 / 2048 = 25. Messages go to lblMessage for uploads
        /// and to lblCurrentFile otherwise.
        /// </summary>
        public override void ShowProgress(string strFile, long longFinish, long longTotal, ProgressAction action)
        {
            if (IsInvokeRequired(this))
            {
                base.Invoke(new Action<string, long, long, ProgressAction>(ShowProgress), strFile, longFinish, longTotal, action);
                return;
            }
            // A zero or negative total would divide by zero, so the bar shows 0 instead.
            if (longTotal > 0)
            {
                pbarShowProgress.tbPlayValue = (int)Math.Round((double)(longFinish * 100L) / longTotal);
            }
            else
            {
                pbarShowProgress.tbPlayValue = 0;
            }
            switch (action)
            {
                case ProgressAction.START:
                    pbarShowProgress.tbIsWaiting = false;
                    pbarShowProgress.Visible = true;
                    if (mIsUpload)
                    {
                        SetLabelText(GetLblMessage(this), Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68440)));
                    }
                    else
                    {
                        ((Label)lblCurrentFile).Text = Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68492));
                    }
                    break;
                case ProgressAction.TRANSFERRING:
                    pbarShowProgress.tbIsWaiting = false;
                    pbarShowProgress.Visible = true;
                    if (mIsUpload)
                    {
                        SetLabelText(GetLblMessage(this), ConcatStrings(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68548)), Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68592)), strFile));
                    }
                    else
                    {
                        ((Label)lblCurrentFile).Text = (string)GetLanguageString(Language, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68634)) + Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68678)) + strFile;
                    }
                    break;
                case ProgressAction.MESSAGE:
                    pbarShowProgress.tbIsWaiting = false;
                    ((Label)GetLblMessage(this)).Text = strFile;
                    break;
                case ProgressAction.PACKING:
                    pbarShowProgress.tbIsWaiting = false;
                    // While packing, the bar is hidden and only the packing label is shown. PACKED
                    // makes the bar visible again.
                    SetVisible(pbarShowProgress, false);
                    SetLabelText(lblCurrentFile, FormatString(Language.GetString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(68388)), strFile));
                    break;
                case ProgressAction.PACKED:
                    pbarShowProgress.Visible = true;
                    ((Label)lblCurrentFile).Text = strFile;
                    break;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Decides whether the share menu item should be hidden for the given path. While a file
        /// search runs, or for image files, the method returns without touching the item. In every
        /// other case the item ends up hidden.
        /// </summary>
        public void UpdateShowButtonStatus(string strPath)
        {
            if (IsInvokeRequired(this))
            {
                base.Invoke(new Action<string>(UpdateShowButtonStatus), strPath);
                return;
            }
            if (mTreeNodeType == TreeNodeType.FileSearch && mIsSearching)
            {
                return;
            }
            if (IsImageFile(strPath))
            {
                return;
            }
            // The path is lower-cased before the plist check, so the check does not depend on the
            // path's case.
            if (IsPlistFile(strPath.ToLower()))
            {
                tsmiShareToWeiBo.Visible = false;
                return;
            }
            if (mTreeNodeType == TreeNodeType.PxlInstall && ((System.Windows.Forms.ListView.SelectedListViewItemCollection)GetSelectedItems(mListView)).Count == 0)
            {
                tsmiShareToWeiBo.Visible = false;
                return;
            }
            if (IsSpecialItemSelected())
            {
                tsmiShareToWeiBo.Visible = false;
                return;
            }
            tsmiShareToWeiBo.Visible = false;
        }
    }
}

/*
 * Loads a plist or text file into a rich text box and drives a find bar over it. LoadPlist fills
 * rtbShowFile, then resets its undo history and the mIsModified flag. ShowOrHidePanel and the
 * close button show or collapse the search panel by setting its table row height to 39 or 0.
 * btnNext and btnPrevious search from the caret using mFindOptions, which the match-case checkbox
 * sets, and select each hit themselves.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using quameVik.Components;

namespace quameVik
{
    public partial class frmPlistEdit : quameVik.Components.tbBaseGuiForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)] private void LoadPlist(string path)
        {
            // The empty string stays when the type check fails, so the raw-read fallback below
            // runs.
            string strPath = "";
            // The type test looks at mDevicePath, not at the path argument; the parsed read runs
            // if that ends in .plist or .xml, or if InvokeStringPredicate accepts path.
            if (this.mDevicePath.ToLower().EndsWith(".plist") || Operators.CompareString(Path.GetExtension(this.mDevicePath).ToLower(), ".xml", false) == 0 || InvokeStringPredicate(this, path))
            {
                strPath = quameVik.Device.CoreFoundation.ReadPlist(path);
            }
            try
            {
                // A null or empty parsed result, or a skipped parse, falls back to reading the raw
                // file text in its detected encoding.
                if (((strPath == null) || (strPath.Length == 0)))
                {
                    using (StreamReader r = new StreamReader(path, quameVik.CoreFoundation.Utility.CheckFileEncoding(path)))
                    {
                        strPath = r.ReadToEnd();
                    }
                }
            }
            catch (Exception exception1)
            {
                // A read error is discarded, so the box shows whatever strPath held, possibly an
                // empty string.
                ProjectData.SetProjectError(exception1);
                ProjectData.ClearProjectError();
            }
            UtilityFunction.SetRichTextBoxContent(rtbShowFile, strPath);
            this.rtbShowFile.SelectionStart = 0;
            // Clearing undo here keeps undo from stepping back past the loaded text.
            rtbShowFile.ClearUndo();
            this.mIsModified = false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] private void ShowOrHidePanel(bool boolVisible = false)
        {
            if (boolVisible)
            {
                // Opening the panel seeds the search box with the current selection.
                this.txtLookUp.Text = this.rtbShowFile.SelectedText;
                ((Control)this.pnlLookUp).Visible = true;
                this.tlpMain.RowStyles[1].Height = 39f;
                this.txtLookUp.Focus();
                return;
            }
            // When the argument is false, the call toggles the panel rather than hiding it.
            this.pnlLookUp.Visible = Conversions.ToBoolean(Operators.ConditionalCompareObjectEqual(this.pnlLookUp.Visible, false, false)) ? true : false;
            if (!this.pnlLookUp.Visible)
            {
                this.rtbShowFile.Focus();
                this.tlpMain.RowStyles[1].Height = 0f;
                return;
            }
            this.txtLookUp.Text = this.rtbShowFile.SelectedText;
            this.txtLookUp.Focus();
            this.tlpMain.RowStyles[1].Height = 39f;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] private string RemoveStr(string str)
        {
            // Removes every occurrence of both characters; the VB Replace starts at position 1,
            // and a count of -1 means all.
            return Strings.Replace(str.Replace("ş", ""), "ğ", "", 1, -1, CompareMethod.Binary);
        }
        [MethodImpl(MethodImplOptions.NoInlining)] private void LookUp_Click(object sender, EventArgs e)
        {
            ShowOrHidePanel(false);
        }
        [MethodImpl(MethodImplOptions.NoInlining)] private void btnCloseLookUp_Click(object sender, EventArgs e)
        {
            this.pnlLookUp.Visible = false;
            ((RowStyle)this.tlpMain.RowStyles[1]).Height = 0f;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] private void btnNext_Click(object sender, EventArgs e)
        {
            // Stops when the caret plus the search length runs past the end, since no further
            // match can fit.
            if (checked(this.rtbShowFile.SelectionStart + this.txtLookUp.Text.Length) > this.rtbShowFile.Text.Length)
            {
                return;
            }
            // From caret 0 the search starts at 0, so a match at the very start is found.
            // Otherwise it starts past the current selection: with caret 10 and a 4-character term
            // it searches from 14, skipping the match already selected.
            int found = this.rtbShowFile.Find(this.txtLookUp.Text, this.rtbShowFile.SelectionStart == 0 ? 0 : checked(this.rtbShowFile.SelectionStart + this.txtLookUp.Text.Length), this.mFindOptions);
            // Mono's Find returns the match without selecting it.
            if (found >= 0)
            {
                this.rtbShowFile.Select(found, this.txtLookUp.Text.Length);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)] private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (this.txtLookUp.Text.Length > 0)
            {
                if (this.rtbShowFile.Text.Length <= 0)
                {
                    return;
                }
                // Only text before the caret is searched, so LastIndexOf yields the nearest
                // earlier match.
                string strStr = this.rtbShowFile.Text.Substring(0, this.rtbShowFile.SelectionStart);
                int selectionStart = this.rtbShowFile.SelectionStart;
                int num2;
                // Any option other than exactly MatchCase is treated as case-insensitive by
                // lowering both strings.
                if (this.mFindOptions == System.Windows.Forms.RichTextBoxFinds.MatchCase)
                {
                    num2 = strStr.LastIndexOf(this.txtLookUp.Text);
                }
                else
                {
                    num2 = strStr.ToLower().LastIndexOf(this.txtLookUp.Text.ToLower());
                }
                if (num2 >= 0)
                {
                    // Find is limited to the span from the hit to the caret. With hit 12 and caret
                    // 20 it searches 12 to 20, which finds that same match again inside the box.
                    int found = this.rtbShowFile.Find(this.txtLookUp.Text, num2, selectionStart, this.mFindOptions);
                    // Mono's Find returns the match without selecting it.
                    if (found >= 0)
                    {
                        this.rtbShowFile.Select(found, this.txtLookUp.Text.Length);
                    }
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)] private void cbxMatchCase_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbxMatchCase.Checked)
            {
                // Both search buttons read this field, so the change applies from the next search.
                this.mFindOptions = System.Windows.Forms.RichTextBoxFinds.MatchCase;
            }
            else
            {
                this.mFindOptions = System.Windows.Forms.RichTextBoxFinds.None;
            }
        }
    }
}

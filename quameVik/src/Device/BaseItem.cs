/*
 * Holds the common data for a device item: ID, key, label, change type and the bound WinForms
 * control, plus a static key comparison. The Key setter keeps the control's Name in step with the
 * key while the two match. Compare orders keys by the number that follows the last separator in
 * each key.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Device
{
    public class BaseItem
    {
        private string mID;
        /// <summary>
        /// While the two agree, this is also used as the control's Name (see Key).
        /// </summary>
        private string mKey;
        private string mLabel;
        private ChangeType mChangeType;
        private Control mControl;
        //
        // 属性
        //
        public string ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Null is ignored, so ID can't be cleared once set; the comparison is
                // case-sensitive.
                if (value != null && Operators.CompareString(value, mID, false) != 0)
                {
                    mID = value;
                }
            }
        }
        public string Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mKey;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // VB string comparison treats null as an empty string, so changing between null
                // and "" does nothing here.
                if (Operators.CompareString(mKey, value, false) != 0)
                {
                    // The control is renamed only if its name still equals the old key. For
                    // example, a key and name that are both "k1", with the key set to "k2", both
                    // become "k2". A name that was changed separately is left alone.
                    if (this.mControl != null && Operators.CompareString(this.mControl.Name, mKey, false) == 0)
                    {
                        this.mControl.Name = value;
                    }
                    mKey = value;
                }
            }
        }
        public string Label
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mLabel;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mLabel = value;
            }
        }
        public ChangeType ChangeType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mChangeType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mChangeType = value;
            }
        }
        public Control Control
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mControl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mControl = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Compare(string xKey, string yKey)
        {
            int result = 0;
            // When this check is true, the method returns 0 without comparing the keys.
            if (!f.JtMidv0XUB6QW9I6gvS.RjJeEhjwm(3148))
            {
                // InStrRev gives the 1-based start of the last separator, or 0 if the separator is
                // absent.
                int num = Strings.InStrRev(xKey, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256090), -1, CompareMethod.Binary);
                int num2 = Strings.InStrRev(yKey, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(256096), -1, CompareMethod.Binary);
                if (num != 0 && num2 != 0)
                {
                    int num3;
                    // The characters after that position are parsed: position 4 in a 6-character
                    // key parses the last 2 characters. Text that isn't a number parses as 0.
                    int.TryParse(Strings.Right(xKey, checked(xKey.Length - num)), out num3);
                    int num4;
                    int.TryParse(Strings.Right(yKey, checked(yKey.Length - num2)), out num4);
                    // Suffixes 12 and 3 give 9, so x sorts after y. Checked arithmetic throws
                    // OverflowException for extreme values.
                    result = checked(num3 - num4);
                }
                else
                {
                    // Keys without a separator sort last: an x without one (0) and a y with one at
                    // position 5 give 5. If neither key has a separator, the result is 0.
                    result = checked(num2 - num);
                }
            }
            return result;
        }
    }
}

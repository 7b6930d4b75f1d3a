using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Device
{
    /// <summary>
    /// Orders contacts by one of three modes: numeric identifier, last name then first name, or
    /// first name then last name. Name keys go through PinYinClass.MakePinYin before the string
    /// comparison.
    /// </summary>
    public class ContactComparer : IComparer<Contact>
    {
        private SortMode _sortMode;

        public SortMode SortMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _sortMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _sortMode = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContactComparer(SortMode mode)
        {
            _sortMode = SortMode.LastName;
            _sortMode = mode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(Contact objX, Contact objY)
        {
            if (this.SortMode == SortMode.Identifier)
            {
                // Conversions.ToInteger parses the identifier, so a non-numeric identifier throws
                // instead of sorting. For example, "12" and "3" give 12 - 3 = 9, which places x
                // after y.
                int num = Conversions.ToInteger(objX.Identifier);
                int num2 = Conversions.ToInteger(objY.Identifier);
                // Checked subtraction throws OverflowException when the difference leaves the int
                // range, for example int.MinValue minus 1.
                return checked(num - num2);
            }

            // Both keys start empty, so any mode other than the three handled here makes every
            // pair compare equal.
            string text = "";
            string text2 = "";
            if (this.SortMode == SortMode.LastName)
            {
                // The separator is an empty string, so last name "B" and first name "A" join into
                // "BA" with nothing between them.
                text = string.Concat(objX.LastName, "", objX.FirstName);
                text2 = string.Concat(objY.LastName, "", objY.FirstName);
            }
            else if (this.SortMode == SortMode.FirstName)
            {
                text = string.Concat(objX.FirstName, "", objX.LastName);
                text2 = string.Concat(objY.FirstName, "", objY.LastName);
            }

            // An empty char array makes TrimStart remove leading white space, so leading blanks in
            // a name do not decide its position.
            text = text.TrimStart(new char[0]);
            text2 = text2.TrimStart(new char[0]);
            // Both keys pass through the same conversion with default options, so the ordering
            // applies to its output rather than to the raw names.
            text = quameVik.CoreFoundation.PinYinClass.MakePinYin(text, quameVik.CoreFoundation.PinYinOptions.Default);
            text2 = quameVik.CoreFoundation.PinYinClass.MakePinYin(text2, quameVik.CoreFoundation.PinYinOptions.Default);
            // string.Compare with no culture argument uses the current culture's rules.
            return string.Compare(text, text2);
        }
    }

    /// <summary>
    /// This comparer and the three that follow each order their items only by Key, through
    /// BaseItem.Compare.
    /// </summary>
    public class AddressItemComparer : IComparer<AddressItem>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerNonUserCode()]
        public AddressItemComparer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(AddressItem x, AddressItem y) => BaseItem.Compare(x.Key, y.Key);
    }

    public class IMItemComparer : IComparer<IMItem>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerNonUserCode()]
        public IMItemComparer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(IMItem x, IMItem y) => BaseItem.Compare(x.Key, y.Key);
    }

    public class ContactItemComparer : IComparer<ContactItem>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerNonUserCode()]
        public ContactItemComparer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(ContactItem x, ContactItem y) => BaseItem.Compare(x.Key, y.Key);
    }

    public class ContactGroupComparer : IComparer<ContactGroup>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerNonUserCode()]
        public ContactGroupComparer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(ContactGroup x, ContactGroup y) => BaseItem.Compare(x.Key, y.Key);
    }

    /// <summary>
    /// Holds the source and destination values of a sync conflict together with two settable
    /// choices: a SelectType and a flag named UnPrompt.
    /// </summary>
    public class SyncConflictEventArgs : EventArgs
    {
        private object _srcData;
        private object _desData;
        private SelectType _selectType;
        private bool _unPrompt;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyncConflictEventArgs()
        {
            // A new instance starts with no selection and UnPrompt off.
            _selectType = SelectType.None;
            _unPrompt = false;
        }

        public object SrcData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _srcData;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _srcData = RuntimeHelpers.GetObjectValue(value);
        }

        public object DesData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _desData;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _desData = RuntimeHelpers.GetObjectValue(value);
        }

        public SelectType SelectType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _selectType;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _selectType = value;
        }

        public bool UnPrompt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _unPrompt;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _unPrompt = value;
        }
    }
}

/*
 * Walks the first count elements of an object array one at a time through the non-generic
 * IEnumerator contract. The constructor stores the array and count and puts the cursor before the
 * first element. MoveNext advances it, Current reads the element under it, and Reset puts it back
 * before the start.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using Wmbpf70q24UtaICYn9W;

namespace ValroTra
{
    internal partial class ArrayEnumerator : IEnumerator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArrayEnumerator(object[] a, int b)
        {
            InitializeRuntime();
            qBhG2FeZge0AGknYYTeI(this);
            items = a;
            count = b;
            position = -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool MoveNext()
        {
            bool result;
            // With count 3, position moves through 0, 1 and 2, then 2 < 2 fails. With count 0, -1
            // < -1 fails at once, so nothing is yielded.
            if (position < checked(count - 1))
            {
                position++;
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            position = -1;
        }

        public object Current
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object result;
                // Before the first MoveNext, or after Reset, this returns null instead of
                // throwing.
                if (position == -1)
                {
                    result = null;
                }
                else
                {
                    // Once MoveNext returns false, position stays at count - 1, so this still
                    // yields the last element. A count larger than the array length throws
                    // IndexOutOfRangeException here.
                    result = items[position];
                }
                return result;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            WovcgG0mrxmmxYG9TW6.f0b4AnbzNeuph();
        }

        // The obfuscator's form of the base (object) constructor call: nothing more to do.
        private static void qBhG2FeZge0AGknYYTeI(object a)
        {
        }

        private object[] items;

        /// <summary>
        /// A value of -1 means the cursor is before the first element.
        /// </summary>
        private int position;

        private int count;
    }
}

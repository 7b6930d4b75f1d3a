namespace quameVik.Components
{
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Wraps an object of unknown type and forwards each property and method to it by name through
    /// NewLateBinding, so every member is looked up at run time: a member the object lacks fails
    /// when it is called, not when the code is built.
    /// </summary>
    public class WMPControls
    {
        /// <summary>
        /// Set only by the constructor and never null after it returns; every member below reads
        /// it, and none of them reassign it.
        /// </summary>
        private object _controls;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal WMPControls(object objControls)
        {
            this._controls = null;
            // Rejecting null here means later late-bound calls never run against a missing object;
            // the caller gets a plain Exception rather than a failure on first use.
            if (objControls == null)
            {
                throw new Exception("Object initiation error");
            }
            else
            {
                // GetObjectValue returns a boxed copy when the argument is a boxed value type and
                // the same reference otherwise.
                this._controls = RuntimeHelpers.GetObjectValue(objControls);
                return;
            }
        }

        public WMPMedia currentItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The late-bound result goes to WMPMedia.FromObject, so callers get a WMPMedia
                // rather than the raw object.
                return WMPMedia.FromObject(RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(this._controls, null, "currentItem", new object[0], null, null, null)));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                object obj2 = this._controls;
                string name = "currentItem";
                // The underlying object receives the raw object held in ObjectMedia, not the
                // WMPMedia wrapper; a null value throws NullReferenceException when ObjectMedia is
                // read, before any late-bound call.
                object[] args = new object[] { RuntimeHelpers.GetObjectValue(((WMPMedia)value).ObjectMedia) };
                NewLateBinding.LateSet(obj2, null, name, args, null, null);
            }
        }

        public int currentMarker
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Conversions.ToInteger applies Visual Basic conversion rules to whatever comes
                // back, so a numeric string such as "3" also yields 3.
                return Conversions.ToInteger(NewLateBinding.LateGet(this._controls, null, "currentMarker", new object[0], null, null, null));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                object obj2 = this._controls;
                string name = "currentMarker";
                // The int is boxed into the argument array; the receiving object decides how to
                // coerce it.
                object[] args = new object[] { value };
                NewLateBinding.LateSet(obj2, null, name, args, null, null);
            }
        }

        public double currentPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Converted with Visual Basic rules, so any numeric or numeric-string result
                // becomes a double.
                return Conversions.ToDouble(NewLateBinding.LateGet(this._controls, null, "currentPosition", new object[0], null, null, null));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                object obj2 = this._controls;
                string name = "currentPosition";
                object[] args = new object[] { value };
                NewLateBinding.LateSet(obj2, null, name, args, null, null);
            }
        }

        public string currentPositionString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Read-only: no setter is exposed.
                return Conversions.ToString(NewLateBinding.LateGet(this._controls, null, "currentPositionString", new object[0], null, null, null));
            }
        }

        /// <summary>
        /// IndexerName makes the indexer appear as a property named isAvailable to other languages;
        /// C# callers still write controls["name"].
        /// </summary>
        [IndexerName("isAvailable")]
        public bool this[string bstrItem]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = this._controls;
                string member = "isAvailable";
                object[] args = new object[] { bstrItem };
                // A true entry asks LateGet to copy the argument back after the call when it was
                // passed by reference; LateGet clears the entry when no copy-back happened.
                bool[] fillBack = new bool[] { true };
                object obj3 = NewLateBinding.LateGet(obj2, null, member, args, null, null, fillBack);
                if (fillBack[0])
                {
                    // The copied-back value is converted to string and assigned to bstrItem, the
                    // indexer's own parameter.
                    bstrItem = (string)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[0]), typeof(string));
                }
                // Visual Basic rules turn the late-bound result into a bool, so numeric results
                // count as true when non-zero.
                return Conversions.ToBoolean(obj3);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void fastForward()
        {
            // The trailing true makes LateCall ignore any return value; the methods below pass it
            // the same way.
            NewLateBinding.LateCall(this._controls, null, "fastForward", new object[0], null, null, null, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void fastReverse()
        {
            NewLateBinding.LateCall(this._controls, null, "fastReverse", new object[0], null, null, null, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void play()
        {
            NewLateBinding.LateCall(this._controls, null, "play", new object[0], null, null, null, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void pause()
        {
            NewLateBinding.LateCall(this._controls, null, "pause", new object[0], null, null, null, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void next()
        {
            NewLateBinding.LateCall(this._controls, null, "next", new object[0], null, null, null, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void previous()
        {
            NewLateBinding.LateCall(this._controls, null, "previous", new object[0], null, null, null, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void playItem(WMPMedia media)
        {
            object obj2 = this._controls;
            string name = "playItem";
            // A null media throws NullReferenceException here, before the late-bound call is made.
            object[] args = new object[] { RuntimeHelpers.GetObjectValue(media.ObjectMedia) };
            NewLateBinding.LateCall(obj2, null, name, args, null, null, null, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void stop()
        {
            NewLateBinding.LateCall(this._controls, null, "stop", new object[0], null, null, null, true);
        }
    }

    /// <summary>
    /// Wraps an error object passed from elsewhere; unlike WMPControls it does not check for null,
    /// so a null error only fails when a late-bound member is used.
    /// </summary>
    public class WMPError
    {
        private object _error;

        internal WMPError(object error)
        {
            this._error = error;
        }

        public WMPErrorItem this[int Index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object obj2 = this._error;
                string member = "Item";
                // The index is passed as given, with no range check; the base it counts from, and
                // what happens out of range, are left to the wrapped object.
                object[] args = new object[] { Index };
                bool[] fillBack = new bool[] { true };
                // Member "Item" is read with Index as its argument, using the same copy-back
                // mechanism as the isAvailable indexer.
                object obj3 = NewLateBinding.LateGet(obj2, null, member, args, null, null, fillBack);
                if (fillBack[0])
                {
                    Index = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[0]), typeof(int));
                }
                // Every indexer read builds a new WMPErrorItem, so two reads of the same index
                // give distinct wrapper instances around whatever the object returned.
                return new WMPErrorItem(RuntimeHelpers.GetObjectValue(obj3));
            }
        }

        /// <summary>
        /// Gives callers the unwrapped object for members this class does not forward.
        /// </summary>
        public object ObjectError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._error;
            }
        }

        public int errorCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Read fresh on each access; nothing is cached, so the value can change after
                // clearErrorQueue.
                return Conversions.ToInteger(NewLateBinding.LateGet(this._error, null, "errorCount", new object[0], null, null, null));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void clearErrorQueue()
        {
            // The return value, if any, is discarded.
            NewLateBinding.LateCall(this._error, null, "clearErrorQueue", new object[0], null, null, null, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void webHelp()
        {
            NewLateBinding.LateCall(this._error, null, "webHelp", new object[0], null, null, null, true);
        }
    }

    /// <summary>
    /// Holds one item obtained through the WMPError indexer and forwards read-only properties to it
    /// by name.
    /// </summary>
    public class WMPErrorItem
    {
        private object _errorItem;

        internal WMPErrorItem(object errorItem)
        {
            this._errorItem = errorItem;
        }

        public string customUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Conversions.ToString(NewLateBinding.LateGet(this._errorItem, null, "customUrl", new object[0], null, null, null));
            }
        }

        public int errorCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Conversions.ToInteger(NewLateBinding.LateGet(this._errorItem, null, "errorCode", new object[0], null, null, null));
            }
        }

        public object errorContext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returned as the raw late-bound object, with no conversion, unlike the other
                // getters.
                return NewLateBinding.LateGet(this._errorItem, null, "errorContext", new object[0], null, null, null);
            }
        }

        public string errorDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Conversions.ToString(NewLateBinding.LateGet(this._errorItem, null, "errorDescription", new object[0], null, null, null));
            }
        }

        public int remedy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Converted to int with Visual Basic rules, like errorCode.
                return Conversions.ToInteger(NewLateBinding.LateGet(this._errorItem, null, "remedy", new object[0], null, null, null));
            }
        }

        public object ObjectErrorItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Gives callers the unwrapped object for members this class does not forward.
                return this._errorItem;
            }
        }
    }
}

namespace quameVik.Components
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 对一个媒体文件的引用。
    /// </summary>
    public partial class WMPMedia
    {
        /// <summary>
        /// The late-bound media instance that every member reads from or writes to. It is set once
        /// in the constructor and never replaced, so all calls on a wrapper go to the same
        /// underlying object.
        /// </summary>
        private object objectMedia;

        /// <summary>
        /// Stores the argument exactly as given, without checking or converting it.
        /// </summary>
        internal WMPMedia(object media)
        {
            this.objectMedia = media;
        }

        internal static WMPMedia FromObject(object obj)
        {
            // Interaction.IIf is an ordinary function, so both value arguments are evaluated
            // before the test. A wrapper is therefore built even for null input, but it is
            // returned only when obj is not null, and null input gives null. GetObjectValue copies
            // a boxed value type and passes any other reference through unchanged.
            return (WMPMedia) Interaction.IIf(obj == null, null, new WMPMedia(RuntimeHelpers.GetObjectValue(obj)));
        }

        /// <summary>
        /// 媒体文件标题。
        /// </summary>
        public string name
        {
            get
            {
                // Reads a member by name at run time, using the name WVBxsgea6 returns for the
                // number shown. The type argument is null, so the lookup uses the instance's
                // runtime type. ToStringValue returns object, which is why the result is cast to
                // string, and a null result stays null.
                return (string) ToStringValue(NewLateBinding.LateGet(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(114878), new object[0], null, null, null));
            }
            set
            {
                object[] args = new object[] { value };
                // Performs a late-bound property set with the new value as the only argument. It
                // uses the name returned for a different number than the getter uses.
                LateSetValue(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(114890), args, null, null);
            }
        }

        /// <summary>
        /// 媒体文件的 URL。
        /// </summary>
        /// <returns>输出参数。返回媒体文件的 URL。</returns>
        public string sourceURL
        {
            get
            {
                // This property has only a getter, and it converts the result directly with
                // Conversions.ToString instead of the ToStringValue helper.
                return Conversions.ToString(NewLateBinding.LateGet(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(114856), new object[0], null, null, null));
            }
        }

        /// <summary>
        /// 以像素为单位返回图片宽度。
        /// </summary>
        /// <returns>返回图片宽度。</returns>
        public int imageSourceWidth
        {
            get
            {
                // Conversions.ToInteger turns a null result into 0 and rounds fractions to the
                // nearest even integer, so 2.5 becomes 2 and 3.5 becomes 4. Values outside the int
                // range raise an overflow exception.
                return Conversions.ToInteger(NewLateBinding.LateGet(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(114902), new object[0], null, null, null));
            }
        }

        /// <summary>
        /// 以像素为单位返回图片高度。
        /// </summary>
        /// <returns>返回图片高度。</returns>
        public int imageSourceHeight
        {
            get
            {
                return Conversions.ToInteger(NewLateBinding.LateGet(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(114938), new object[0], null, null, null));
            }
        }

        /// <summary>
        /// 返回绑定到当前媒体对象的标记的值。
        /// </summary>
        /// <returns>返回媒体当前标记数量。</returns>
        public int markerCount
        {
            get
            {
                // Converts the same way as the width and height getters: a null result reads as 0.
                return Conversions.ToInteger(NewLateBinding.LateGet(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(114976), new object[0], null, null, null));
            }
        }

        /// <summary>
        /// 以秒为单位返回媒体文件的长度。
        /// </summary>
        /// <returns>媒体文件的长度（秒）。</returns>
        public double duration
        {
            get
            {
                return Conversions.ToDouble(NewLateBinding.LateGet(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115002), new object[0], null, null, null));
            }
        }

        /// <summary>
        /// 返回媒体的时长为字符串型。
        /// </summary>
        /// <returns>表示媒体时长的字符串。</returns>
        public string durationString
        {
            get
            {
                // Goes through the LateGetValue helper. Its copyBack argument is null here, so
                // nothing is written back into the empty argument array.
                return (string) ToStringValue(LateGetValue(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115022), new object[0], null, null, null));
            }
        }

        /// <summary>
        /// 返回媒体属性的数量。
        /// </summary>
        /// <returns>返回属性的个数。</returns>
        public int attributeCount
        {
            get
            {
                // Same late-bound integer read as markerCount, with a null result giving 0.
                return Conversions.ToInteger(NewLateBinding.LateGet(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115054), new object[0], null, null, null));
            }
        }

        /// <summary>
        /// Wraps Conversions.ToString but is typed to return object, so each caller casts the
        /// result back to string.
        /// </summary>
        internal static object ToStringValue(object value)
        {
            return Conversions.ToString(value);
        }

        /// <summary>
        /// Casts each loosely typed argument to the string, array or Type array that
        /// NewLateBinding.LateSet expects. An argument of the wrong type fails with an invalid cast
        /// before the late-bound set runs.
        /// </summary>
        internal static void LateSetValue(object instance, Type type, object memberName, object arguments, object argumentNames, object typeArguments)
        {
            NewLateBinding.LateSet(instance, type, (string) memberName, (object[]) arguments, (string[]) argumentNames, (Type[]) typeArguments);
        }

        /// <summary>
        /// Thin wrapper over Conversions.ToInteger, with the same null-to-0 and round-to-even
        /// behaviour.
        /// </summary>
        internal static int ToIntegerValue(object value)
        {
            return Conversions.ToInteger(value);
        }

        /// <summary>
        /// Uses the same cast pattern as LateSetValue, plus a bool array that marks which arguments
        /// may receive values the callee writes back.
        /// </summary>
        internal static object LateGetValue(object instance, Type type, object memberName, object arguments, object argumentNames, object typeArguments, object copyBack)
        {
            return NewLateBinding.LateGet(instance, type, (string) memberName, (object[]) arguments, (string[]) argumentNames, (Type[]) typeArguments, (bool[]) copyBack);
        }

        /// <summary>
        /// Converts through Conversions.ChangeType and returns the result boxed as object, so
        /// callers unbox it with a cast to the target type.
        /// </summary>
        internal static object ChangeTypeValue(object value, Type targetType)
        {
            return Conversions.ChangeType(value, targetType);
        }

        /// <summary>
        /// Returns a copy of the box for a boxed value type, and the same reference for anything
        /// else.
        /// </summary>
        internal static object ObjectValue(object value)
        {
            return RuntimeHelpers.GetObjectValue(value);
        }

        internal static double ToDoubleValue(object value)
        {
            return Conversions.ToDouble(value);
        }

        /// <summary>
        /// 返回指定索引的属性名。
        /// </summary>
        /// <param name="Index">要返回的属性名的从 0 开始的索引。</param>
        /// <returns>返回属性的字符串。</returns>
        public string getAttributeName(int Index)
        {
            // Passes the index in a one-element array and flags it for copy-back, so late binding
            // may replace args[0] with a value the callee writes to that parameter.
            object[] args = new object[] { Index };
            bool[] flagArray = new bool[] { true };
            object o = LateGetValue(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115086), args, null, null, flagArray);
            // If the flag is still set after the call, the possibly updated argument is converted
            // back to int and assigned to the local parameter.
            if (flagArray[0])
            {
                Index = (int) ChangeTypeValue(RuntimeHelpers.GetObjectValue(args[0]), typeof(int));
            }
            // The returned value is converted only after the copy-back step, and a null result
            // yields null.
            return Conversions.ToString(o);
        }

        /// <summary>
        /// 返回指定名称的属性的值。
        /// </summary>
        /// <param name="bstrItemName">要返回其值的属性的名称。</param>
        /// <returns>返回属性的值。</returns>
        public string getItemInfo(string bstrItemName)
        {
            object[] args = new object[] { bstrItemName };
            bool[] flagArray = new bool[] { true };
            // Follows the same copy-back pattern as getAttributeName with a string argument, but
            // calls NewLateBinding.LateGet directly instead of the helper.
            object o = NewLateBinding.LateGet(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115122), args, null, null, flagArray);
            if (flagArray[0])
            {
                bstrItemName = (string) ChangeTypeValue(ObjectValue(args[0]), typeof(string));
            }
            return (string) ToStringValue(o);
        }

        /// <summary>
        /// 返回标记的时间。
        /// </summary>
        /// <param name="MarkerNum">要获取时间的标记，它是一个索引值，首个标记的索引为 0。</param>
        /// <returns>返回标记的时间。</returns>
        public double getMarkerTime(int MarkerNum)
        {
            object[] args = new object[] { MarkerNum };
            bool[] flagArray = new bool[] { true };
            object o = NewLateBinding.LateGet(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115148), args, null, null, flagArray);
            if (flagArray[0])
            {
                MarkerNum = (int) Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[0]), typeof(int));
            }
            return ToDoubleValue(o);
        }

        /// <summary>
        /// 返回媒体的标记名。
        /// </summary>
        /// <param name="MarkerNum">所获取标记的索引，首个标记的索引是 0。</param>
        /// <returns>返回媒体标记名。</returns>
        public string getMarkerName(int MarkerNum)
        {
            object[] args = new object[] { MarkerNum };
            bool[] flagArray = new bool[] { true };
            // Same pattern as getMarkerTime under a different member name, except the result is
            // converted to a string instead of a double.
            object o = LateGetValue(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115178), args, null, null, flagArray);
            if (flagArray[0])
            {
                MarkerNum = (int) ChangeTypeValue(RuntimeHelpers.GetObjectValue(args[0]), typeof(int));
            }
            return Conversions.ToString(o);
        }

        /// <summary>
        /// 返回指定原子的属性名。
        /// </summary>
        /// <param name="lAtom">要返回的属性名的从 0 开始的索引。</param>
        /// <returns>返回原子属性的名字。</returns>
        public string getItemInfoByAtom(int lAtom)
        {
            object[] args = new object[] { lAtom };
            bool[] flagArray = new bool[] { true };
            // Passes the integer with a copy-back flag, then converts any updated value through
            // ObjectValue and ChangeTypeValue before returning the result as a string.
            object o = NewLateBinding.LateGet(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115208), args, null, null, flagArray);
            if (flagArray[0])
            {
                lAtom = (int) ChangeTypeValue(ObjectValue(args[0]), typeof(int));
            }
            return Conversions.ToString(o);
        }

        /// <summary>
        /// 设置媒体元数据属性值。
        /// </summary>
        /// <param name="bstrItemName">要设置的属性名。</param>
        /// <param name="bstrVal">要设置属性为什么值。</param>
        public void setItemInfo(string bstrItemName, string bstrVal)
        {
            // Both arguments go into one array in declaration order, and each has its own
            // copy-back flag.
            object[] args = new object[] { bstrItemName, bstrVal };
            bool[] flagArray = new bool[] { true, true };
            // LateCall is used because no result is needed, and the final true tells late binding
            // to ignore any return value. Each flagged argument is then converted back to string
            // separately.
            NewLateBinding.LateCall(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115246), args, null, null, flagArray, true);
            if (flagArray[0])
            {
                bstrItemName = (string) Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[0]), typeof(string));
            }
            if (flagArray[1])
            {
                bstrVal = (string) Conversions.ChangeType(RuntimeHelpers.GetObjectValue(args[1]), typeof(string));
            }
        }

        /// <summary>
        /// 确定指定播放列表是否包含媒体。
        /// </summary>
        /// <param name="pPlaylist">一个包含播放列表名字的对象。</param>
        /// <returns>如果指定播放列表在对象 (<paramref name="pPlaylist" />) 中，返回值为 <see langword="true" /> ；否则为 <see langword="false" /> 。</returns>
        public bool isMemberOf(WMPPlaylist pPlaylist)
        {
            // The argument passed is the WMPPlaylist wrapper itself, not an object it holds.
            // Conversions.ToBoolean turns a null result into false and any nonzero number into
            // true.
            object[] args = new object[] { pPlaylist };
            bool[] flagArray = new bool[] { true };
            object o = LateGetValue(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115272), args, null, null, flagArray);
            if (flagArray[0])
            {
                pPlaylist = (WMPPlaylist) Conversions.ChangeType(ObjectValue(args[0]), typeof(WMPPlaylist));
            }
            return Conversions.ToBoolean(o);
        }

        /// <summary>
        /// 确定媒体中指定的元数据属性是否为只读属性。
        /// </summary>
        /// <param name="bstrItemName">元数据属性的名称。</param>
        /// <returns>如果指定的元数据属性为只读，则为 <see langword="true" /> ；否则为 <see langword="false" /> 。</returns>
        public bool isReadOnlyItem(string bstrItemName)
        {
            object[] args = new object[] { bstrItemName };
            bool[] flagArray = new bool[] { true };
            // Works like getItemInfo, but the result is read as a Boolean, so a null reply counts
            // as false.
            object o = NewLateBinding.LateGet(this.objectMedia, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(115296), args, null, null, flagArray);
            if (flagArray[0])
            {
                bstrItemName = (string) ChangeTypeValue(RuntimeHelpers.GetObjectValue(args[0]), typeof(string));
            }
            return Conversions.ToBoolean(o);
        }

        /// <summary>
        /// 媒体对象。
        /// </summary>
        public object ObjectMedia
        {
            // Returns the stored reference itself, so callers can reach members this class does
            // not expose. NoInlining keeps this getter a separate method call.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.objectMedia;
            }
        }
    }
}

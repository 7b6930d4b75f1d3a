/*
 * Collects client values in settable properties and sends them in one call. SendVersionData reads
 * every property except Key at call time and passes them in a fixed order to UploadVersionInfo.
 * UploadVersionInfo casts its object-typed arguments back to string and returns the result of
 * HtmlHelper.UploadPcVerInfo. The properties are plain accessors over backing fields with no
 * checks, so values must be set before SendVersionData is called for them to be sent.
 */
using ValroTra;
using System;
using System.Runtime.CompilerServices;

namespace quameVik.CoreFoundation
{
    public class tbVersionInfo
    {
        /// <summary>
        /// Starts empty. SendVersionData never reads Key, so setting it does not change what is
        /// uploaded.
        /// </summary>
        private string _key = "";

        public string Key
        {
            // NoInlining stops the JIT from inlining this getter, and the same attribute is on
            // every accessor and method in the class.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._key;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._key = value;
            }
        }

        /// <summary>
        /// Starts at 11 and is sent as the first upload argument unless a caller sets another
        /// value.
        /// </summary>
        private int _softId = 11;

        public int softId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._softId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._softId = value;
            }
        }


        private string _mac = "";

        public string mac
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._mac;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._mac = value;
            }
        }

        private string _version = "";

        public string Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._version;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._version = value;
            }
        }

        private string _osType = "";

        public string osType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._osType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._osType = value;
            }
        }

        /// <summary>
        /// Like _runTimes and _soft91Status, this starts at 0 and is sent as 0 if never set.
        /// </summary>
        private int _uid;

        public int uid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._uid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._uid = value;
            }
        }

        /// <summary>
        /// Stays at DateTime.MinValue until set, and that value is sent as it is.
        /// </summary>
        private DateTime _startTime = DateTime.MinValue;

        public DateTime startTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._startTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._startTime = value;
            }
        }

        private int _runTimes;

        public int runTimes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._runTimes;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._runTimes = value;
            }
        }

        private int _soft91Status;

        public int Soft91Status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._soft91Status;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._soft91Status = value;
            }
        }

        private string _functionMapping = "";

        public string FunctionMapping
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._functionMapping;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._functionMapping = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SendVersionData()
        {
            // The false start value is always replaced by the upload result on the next line.
            bool b = false;

            // mac goes in the second position, which is the key parameter of UploadVersionInfo.
            // Two swapped string values, or two swapped int values such as uid and runTimes, would
            // still compile, so the order must be kept against the parameter list by hand.
            b = UploadVersionInfo(this.softId, this.mac, this.Version, this.osType,
                this.uid, this.startTime, this.runTimes, this.Soft91Status,
                this.FunctionMapping);

            return b;
        }

        /// <summary>
        /// The object parameters must hold strings: each cast throws InvalidCastException for any
        /// other type and passes null through as null. The bool comes straight from
        /// HtmlHelper.UploadPcVerInfo, with no retry or handling of exceptions here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool UploadVersionInfo(int softId, object key, object
        version, object osType, int uid, DateTime startTime, int runTimes, int
        softStatus, object fuctionStr)
        {
            return HtmlHelper.UploadPcVerInfo(softId, ((string)key), ((string)version),
            ((string)osType), uid, startTime, runTimes, softStatus, ((string)
            fuctionStr));
        }
    }
}

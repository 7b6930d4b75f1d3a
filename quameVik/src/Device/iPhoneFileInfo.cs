/*
 * Holds the stat-style attributes of a device file as strings and converts some of them on demand.
 * st_size parses the size string to a long, and st_mtime and st_birthtime turn nanosecond counts
 * since 1970-01-01 into DateTime values.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Device
{
    public partial class iPhoneFileInfo {
        private string _Size;

        private string _Blocks;

        private string _NLink;

        private string _IFmt;

        private string _LinkTarget;

        private bool _IsDirectory;

        private string _Attributes;

        private long _MTime;

        private long _BirthTime;

        /// <summary>
        /// Passes false as the second argument to the two-argument constructor.
        /// </summary>
        public iPhoneFileInfo(string attributes) 
            : this(attributes, false) {
        }

        public long st_size {
            get {
                // Parsed on every read, so a non-numeric size string throws here rather than at
                // construction.
                return Conversions.ToLong(this._Size);
            }
        }

        public string st_blocks {
            get {
                return this._Blocks;
            }
        }

        public string st_nlink {
            get {
                return this._NLink;
            }
        }

        public string st_ifmt {
            get {
                return this._IFmt;
            }
        }

        public string LinkTarget {
            get {
                return this._LinkTarget;
            }
        }

        public bool isDirectory {
            get {
                return this._IsDirectory;
            }
        }

        public string Attributes {
            get {
                return this._Attributes;
            }
        }

        public System.DateTime st_mtime {
            get {
                // _MTime is nanoseconds since the Unix epoch, as the device reports it.
                return DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Second, (this._MTime / 1E+09), Conversions.ToDate("1/1/1970 00:00:00"));
            }
        }

        public System.DateTime st_birthtime {
            get {
                // Same conversion as st_mtime: a count of 1.5e18 nanoseconds becomes 1.5e9 seconds
                // added to 1970-01-01, with no time-zone adjustment.
                return DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Second, (this._BirthTime / 1E+09), Conversions.ToDate("1/1/1970 00:00:00"));
            }
        }
    }

}

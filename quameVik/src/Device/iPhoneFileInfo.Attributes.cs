/*
 * Holds file metadata parsed from a semicolon-separated list of key=value pairs. The parameterless
 * constructor sets every text field empty and both times to zero, and the parsing constructor
 * starts from those defaults and fills in the keys it recognizes.
 */
using System;

namespace quameVik.Device
{
    public partial class iPhoneFileInfo
    {
        public iPhoneFileInfo()
        {
            this._Size = string.Empty;
            this._Blocks = string.Empty;
            this._NLink = string.Empty;
            this._IFmt = string.Empty;
            this._LinkTarget = string.Empty;
            this._IsDirectory = false;
            this._Attributes = string.Empty;
            this._MTime = 0L;
            this._BirthTime = 0L;
        }

        public iPhoneFileInfo(string attributes, bool isDirectory)
            : this()
        {
            this._IsDirectory = isDirectory;
            this._Attributes = attributes;
            // For "st_size=42;st_nlink=1", Size becomes "42" and NLink "1" while other fields keep
            // defaults; entries that do not split into exactly two parts, such as empty ones or
            // values containing '=', are skipped.
            string[] strArray = attributes.Split(new char[] { ';' });
            for (int i = 0; i < strArray.Length; i++)
            {
                string[] strArray2 = strArray[i].Split(new char[] { '=' });
                if (strArray2.Length == 2)
                {
                    // Keys are compared lower-cased, so "ST_SIZE" matches; unknown keys are
                    // ignored, and a repeated key keeps its last value.
                    switch (strArray2[0].ToString().ToLower())
                    {
                        case "st_size":
                            this._Size = strArray2[1];
                            break;

                        case "st_blocks":
                            this._Blocks = strArray2[1];
                            break;

                        case "st_nlink":
                            this._NLink = strArray2[1];
                            break;

                        case "st_ifmt":
                            this._IFmt = strArray2[1];
                            break;

                        case "linktarget":
                            this._LinkTarget = strArray2[1];
                            break;

                        case "st_mtime":
                            // A non-numeric time value makes Convert.ToInt64 throw FormatException
                            // out of the constructor.
                            this._MTime = Convert.ToInt64(strArray2[1]);
                            break;

                        case "st_birthtime":
                            this._BirthTime = Convert.ToInt64(strArray2[1]);
                            break;
                    }
                }
            }
        }
    }
}

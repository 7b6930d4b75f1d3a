using System;

namespace quameVik.Device
{
    /// <summary>
    /// Holds attributes of one file on the device, parsed from a "key=value;key=value" string.
    /// </summary>
    public class iPhoneFileInfo
    {
        private string m_attributes;
        private bool m_isDirectory;
        private long m_st_birthtime;
        private string m_st_blocks;
        private string m_st_ifmt;
        private string m_st_ltarget;
        private long m_st_mtime;
        private string m_st_nlink;
        private string m_st_size;

        public iPhoneFileInfo()
        {
            this.m_st_size = string.Empty;
            this.m_st_blocks = string.Empty;
            this.m_st_nlink = string.Empty;
            this.m_st_ifmt = string.Empty;
            this.m_st_ltarget = string.Empty;
            this.m_isDirectory = false;
            this.m_attributes = string.Empty;
            this.m_st_mtime = 0L;
            this.m_st_birthtime = 0L;
        }

        /// <summary>
        /// A null attributes string throws on Split. Pairs that do not split into exactly two
        /// parts, such as "a=b=c" or text without '=', are skipped.
        /// </summary>
        public iPhoneFileInfo(string attributes, bool isDirectory)
            : this()
        {
            this.m_isDirectory = isDirectory;
            this.m_attributes = attributes;
            string[] strArray = attributes.Split(new char[] { ';' });
            for (int i = 0; i < strArray.Length; i++)
            {
                string[] strArray2 = strArray[i].Split(new char[] { '=' });
                if (strArray2.Length == 2)
                {
                    // Keys match case-insensitively. For a repeated key, the last value wins.
                    switch (strArray2[0].ToString().ToLower())
                    {
                        case "st_size":
                            this.m_st_size = strArray2[1];
                            break;

                        case "st_blocks":
                            this.m_st_blocks = strArray2[1];
                            break;

                        case "st_nlink":
                            this.m_st_nlink = strArray2[1];
                            break;

                        case "st_ifmt":
                            this.m_st_ifmt = strArray2[1];
                            break;

                        case "linktarget":
                            this.m_st_ltarget = strArray2[1];
                            break;

                        case "st_mtime":
                            // The time fields are converted immediately, so a non-numeric value
                            // makes the constructor throw FormatException.
                            this.m_st_mtime = Convert.ToInt64(strArray2[1]);
                            break;

                        case "st_birthtime":
                            this.m_st_birthtime = Convert.ToInt64(strArray2[1]);
                            break;
                    }
                }
            }
        }

        public string LinkTarget
        {
            get { return m_st_ltarget; }
        }

        /// <summary>
        /// Size is converted on every read. The empty default left when st_size is absent throws
        /// FormatException rather than returning 0.
        /// </summary>
        public long st_size
        {
            get { return Convert.ToInt64(this.m_st_size); }
        }
    }
}

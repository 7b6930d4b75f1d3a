/*
 * Holds one bookmark or folder as a plain data record derived from BackupItem. Each property only
 * stores and returns its backing field with no checks, so whoever sets Owner, Childs and Parent
 * must keep those links consistent.
 */
using System.Collections.Generic;

namespace quameVik.Device
{
    public class Bookmark:BackupItem
    {
        string name = string.Empty;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        string parent = string.Empty;
        public string Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }
        /// <summary>
        /// Starts at -1 until a position is assigned; the setter accepts any value, including
        /// negatives.
        /// </summary>
        int position = -1;
        public int Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }
        string url = string.Empty;
        public string Url
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
            }
        }
        bool isFolder = false;
        public bool IsFolder 
        {
            get
            {
                return isFolder;
            }
            set
            {
                isFolder = value;
            }
        }
        /// <summary>
        /// Setting Owner does not add this bookmark to the owner's Childs, and the separate Parent
        /// string stays unchanged.
        /// </summary>
        Bookmark owner = null;
        public Bookmark Owner
        {
            get
            {
                return owner;
            }
            set
            {
                owner = value;
            }
        }
        /// <summary>
        /// Starts null rather than empty, so a caller must assign a list before adding children.
        /// </summary>
        List<Bookmark> childs = null;
        public List<Bookmark> Childs
        {
            get
            {
                return childs;
            }
            set
            {
                childs = value;
            }
        }
    }
}

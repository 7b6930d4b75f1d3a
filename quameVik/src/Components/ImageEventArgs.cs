/*
 * Event data that carries either an image path with a sync flag and an optional tag, or an image
 * that is already loaded; Image, Tag and IsSync can be changed after construction, while the path
 * is set only by a constructor.
 */
using System; 
using System.Drawing.Imaging;
using System.Drawing;

namespace quameVik.Components
{
    public class ImageEventArgs : EventArgs
    {
        private bool _blnSync;
        private string mImgPath;
        private object mTag;
        private Image mImage;

        public bool IsSync
        {
            get
            {
                return _blnSync;
            }
            set
            {
                _blnSync = value;
            }
        }

        public string ImagePath
        {
            get
            {
                return mImgPath;
            }
        }

        public object Tag
        {
            get
            {
                return mTag;
            }
            set
            {
                mTag = value;
            }
        }

        public Image Image
        {
            get
            {
                return mImage;
            }
            set
            {
                mImage = value;
            }
        }

        /// <summary>
        /// Passes an empty string as the tag, so through this overload Tag is never null.
        /// </summary>
        public ImageEventArgs(string imgPath, bool blnSync) : this(imgPath, blnSync, "")
        {
        }

        /// <summary>
        /// Image starts as null, and a null imgPath or tag is stored as given.
        /// </summary>
        public ImageEventArgs(string imgPath, bool blnSync, object tag)
        {
            _blnSync = false;
            mImgPath = "";
            mTag = "";

            mImgPath = imgPath;
            mTag = tag;

            mImage = null;
            _blnSync = blnSync;
        }

        /// <summary>
        /// Path and tag default to empty strings and IsSync to false; img may be null.
        /// </summary>
        public ImageEventArgs(Image img)
        {
            mImage = img;
            _blnSync = false;

            mImgPath = "";
            mTag = "";
        }
    }
}

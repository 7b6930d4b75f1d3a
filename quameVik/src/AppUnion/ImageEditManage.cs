/*
 * Resizes, crops and re-encodes System.Drawing images. Every resize or crop method draws the
 * source onto a new 24-bit RGB bitmap with bicubic interpolation, copying the source's DPI, and
 * returns that new bitmap without disposing the input. getFitPercent returns a percentage that can
 * be passed to ScaleByPercent to keep both output sides at or below 4000 pixels. ConvertPngToJPG
 * depends on GetEncoderInfo to find the JPEG codec.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace quameVik.AppUnion
{
    public class ImageEditManage
    {
        public static bool picIsSave;//判断图片来源

        /// <summary>
        /// 根据目标像素宽度获取图片缩放百分比
        /// </summary>
        public static int getFitPercent(Image imgPhoto, int percent)
        {
            // Lowers the requested percent so that neither scaled side exceeds 4000 pixels. For
            // example, a 5000x3000 image at 100 gives 5000/4000, so the factor becomes 0.8 and the
            // result is 80; a 3000x6000 image gives 4000/6000, about 0.667, so the result is 67.
            float _Percent = percent / 100F;
            int bitmapWidth = imgPhoto.Width;
            int bitmapHeight = imgPhoto.Height;
            int intFitWidth = (int)(bitmapWidth * _Percent);
            int intFitHeight = (int)(bitmapHeight * _Percent);
            int intMaxSize = 4000;

            if (intFitWidth > intMaxSize)
            {
                _Percent = (float)intMaxSize / (float)bitmapWidth;
            }
            // The height limit replaces the factor only when it is smaller, so a factor already
            // cut for width is never raised again.
            if (intFitHeight > intMaxSize && (float)intMaxSize / (float)bitmapHeight < _Percent)
            {
                _Percent = (float)intMaxSize / (float)bitmapHeight;
            }

            // Convert.ToInt32 rounds to the nearest integer instead of truncating.
            return Convert.ToInt32(_Percent * 100);
        }

        public static Image ScaleByPercent(Image imgPhoto, int Percent)
        {
            float nPercent = Percent / 100F;

            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;
            int sourceX = 0;
            int sourceY = 0;

            int destX = 0;
            int destY = 0;
            // The sizes are truncated, so a small percent can produce zero, and the Bitmap
            // constructor rejects a zero size.
            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            // A 24bpp format has no alpha channel, so any transparency in the source is lost in
            // the result.
            Bitmap bmPhoto = new Bitmap(destWidth, destHeight,
                    PixelFormat.Format24bppRgb);
            bmPhoto.SetResolution(imgPhoto.HorizontalResolution,
                    imgPhoto.VerticalResolution);

            Graphics gr = Graphics.FromImage(bmPhoto);

            gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            gr.DrawImage(imgPhoto, new Rectangle(destX, destY, destWidth, destHeight),
                    new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                    GraphicsUnit.Pixel);

            gr.Dispose();

            return bmPhoto;
        }

        //图片格式转换 
        public static bool ConvertPngToJPG(string pngPath, string jpgPath)
        {
            // The true argument asks GDI+ to apply colour correction while loading. Load or save
            // failures throw exceptions, so true is returned only after a successful save.
            Bitmap bmpSource = new Bitmap(pngPath, true);
            ImageCodecInfo myCodecInfo = GetEncoderInfo("image/jpeg");
            System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
            EncoderParameters myEncoderParameters = new EncoderParameters(1);
            // Sets JPEG quality to its maximum, 100.
            EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, 100L);
            myEncoderParameters.Param[0] = myEncoderParameter;
            bmpSource.Save(jpgPath, myCodecInfo, myEncoderParameters);
            bmpSource.Dispose();
            return true;
        }

        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            // Scans the installed encoders for an exact MIME string match and returns null when
            // none matches.
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        public static Image ZoonInByWeidth(string filePath, int Size)
        {
            int srcWidth, srcHeight, destX, destY;
            int destWidth, destHeight;
            float _Percent;
            Image img = null;
            Image SaveImage;
            try
            {
                // Image.FromFile keeps the file locked until the returned image is disposed. This
                // also applies when the loaded image is returned unchanged.
                img = Image.FromFile(filePath);

                // Only images wider than Size are shrunk. Narrower or equal images are returned
                // exactly as loaded.
                if (img.Width > Size)
                {
                    srcWidth = img.Width;
                    srcHeight = img.Height;
                    destX = 0;
                    destY = 0;


                    // The factor comes from width alone and is also applied to height, which keeps
                    // the aspect ratio. For example, a 1600x1200 image with Size 800 gives 0.5, so
                    // the result is 800x600.
                    _Percent = (((float)Size) / ((float)srcWidth));
                    destWidth = (int)(srcWidth * _Percent);
                    destHeight = (int)(srcHeight * _Percent);

                    Bitmap bitmap = new Bitmap(destWidth, destHeight,
                        PixelFormat.Format24bppRgb);
                    bitmap.SetResolution(img.HorizontalResolution,
                        img.VerticalResolution);

                    Graphics g = Graphics.FromImage(bitmap);
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                    g.DrawImage(img, new Rectangle(destX, destY, destWidth, destHeight),
                        new Rectangle(0, 0, srcWidth, srcHeight),
                        GraphicsUnit.Pixel);
                    g.Dispose();
                    // The original is disposed only after drawing has finished, because the caller
                    // receives the new bitmap instead.
                    img.Dispose();

                    SaveImage = bitmap;
                }
                else
                    SaveImage = img;
            }
            catch
            {
                // If loading failed, img is still null and null is returned. If resizing failed,
                // the unscaled original is returned.
                SaveImage = img;
            }
            return SaveImage;
        }

        public static Image ScaleByFixSize(Image imgPhoto, Size size)
        {
            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;
            int sourceX = 0;
            int sourceY = 0;

            int destX = 0;
            int destY = 0;
            // The image is stretched to exactly the requested size, so the aspect ratio can
            // change.
            Bitmap bmPhoto = new Bitmap(size.Width, size.Height,
                PixelFormat.Format24bppRgb);
            bmPhoto.SetResolution(imgPhoto.HorizontalResolution,
                    imgPhoto.VerticalResolution);

            Graphics gr = Graphics.FromImage(bmPhoto);
            gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            gr.DrawImage(imgPhoto, new Rectangle(destX, destY, size.Width, size.Height),
                new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                GraphicsUnit.Pixel);
            gr.Dispose();
            return bmPhoto;
        }

        //按尺寸截图片 
        public static Image CutImage(int intX, int intY, int width, int height, Image imgPhoto)
        {
            int nWidth = 0, nHeight = 0;

            //第一步，截取宽度 
            nWidth = imgPhoto.Width;
            nHeight = imgPhoto.Height;

            // Clamps the crop to the image's right and bottom edges. For example, with a
            // 1000-pixel-wide image, intX 900 and width 200 give 1100, which is not less than
            // 1000, so the width becomes 100.
            if (intX + width < nWidth)
            {
                nWidth = width;
            }
            else
            {
                nWidth = nWidth - intX;
            }
            if (intY + height < nHeight)
            {
                nHeight = height;
            }
            else
            {
                nHeight = nHeight - intY;
            }

            // A negative origin shortens the crop by the overshoot and moves it to the edge. For
            // example, intX -50 and width 200 give a width of 150 starting at 0.
            if (intX < 0)
            {
                nWidth = nWidth + intX;
                intX = 0;
            }
            if (intY < 0)
            {
                nHeight = nHeight + intY;
                intY = 0;
            }

            //新建一个图片 
            Bitmap bitMap = new Bitmap(nWidth, nHeight,
                PixelFormat.Format24bppRgb);
            bitMap.SetResolution(imgPhoto.HorizontalResolution,
                    imgPhoto.VerticalResolution);

            //绘图 
            Graphics gr = Graphics.FromImage(bitMap);
            gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            gr.DrawImage(imgPhoto,
              new Rectangle(0, 0, nWidth, nHeight),
              new Rectangle(intX, intY, nWidth, nHeight),
              GraphicsUnit.Pixel);
            gr.Dispose();

            return bitMap;
        }
    }
}

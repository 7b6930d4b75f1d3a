using System;
using System.Drawing;

namespace quameVik.Components
{
    /// <summary>
    /// 动画图片（GIF）的播放：每换一帧触发 OnFrameChanged
    /// </summary>
    public class AnimateImage
    {
        private Image image;

        public event EventHandler<EventArgs> OnFrameChanged;

        public AnimateImage(Image img)
        {
            image = img;
        }

        public Image Image
        {
            get { return image; }
        }

        public bool CanAnimate
        {
            get { return image != null && ImageAnimator.CanAnimate(image); }
        }

        public void Play()
        {
            if (CanAnimate)
            {
                ImageAnimator.Animate(image, FrameChanged);
            }
        }

        private void FrameChanged(object sender, EventArgs e)
        {
            lock (image)
            {
                ImageAnimator.UpdateFrames(image);
            }
            EventHandler<EventArgs> handler = OnFrameChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}

/*
 * A view registered as "TBViewBlack" that paints black and, once loaded from a nib, becomes 70%
 * opaque with rounded corners.
 */
using System;

using MonoMac.Foundation;
using MonoMac.AppKit;
using System.Drawing;

namespace ValroTra
{
	[Register ("TBViewBlack")]
	public class TBViewBlack : NSView
	{
		public TBViewBlack (IntPtr handle) : base (handle)
		{
			Initialize ();
		}

		[Export ("initWithCoder:")]
		public TBViewBlack (NSCoder coder) : base (coder)
		{
			Initialize ();
		}

		void Initialize ()
		{
            
		}

        public override void DrawRect(RectangleF dirtyRect)
        {
            base.DrawRect(dirtyRect);
            NSColor.Black.Set();
            NSGraphics.RectFill(dirtyRect);
        }

        /// <summary>
        /// WantsLayer must be turned on before Layer is used, because the layer whose CornerRadius
        /// is set here comes from layer backing. The 0.7 alpha lets content behind the view show
        /// through its black fill.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            this.AlphaValue = 0.7f;
            this.WantsLayer = true;
            this.Layer.CornerRadius = 7;
        }
    }
}

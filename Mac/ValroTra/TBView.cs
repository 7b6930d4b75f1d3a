/*
 * Registered under the name "TBView" for use from interface files, this view paints its area plain
 * white.
 */
using System;

using MonoMac.Foundation;
using MonoMac.AppKit;
using System.Drawing;

namespace ValroTra
{
	[Register ("TBView")]
	public class TBView : NSView
	{
		public TBView (IntPtr handle) : base (handle)
		{
			Initialize ();
		}

		[Export ("initWithCoder:")]
		public TBView (NSCoder coder) : base (coder)
		{
			Initialize ();
		}

		void Initialize ()
		{

		}

        /// <summary>
        /// Only the dirty rectangle is refilled, so each redraw repaints just the part that
        /// changed.
        /// </summary>
        public override void DrawRect(RectangleF dirtyRect)
        {
            base.DrawRect(dirtyRect);
            NSColor.White.Set();
            NSGraphics.RectFill(dirtyRect);
        }
	}
}

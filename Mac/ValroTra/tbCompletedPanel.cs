/*
 * Builds, in code, a fixed 510 by 255 point panel that shows a read-only message above a single
 * confirm button, and reports the button press to subscribers of ExitPanel. Only the constructor
 * that takes a message and a button title lays out the controls. The handle and coder constructors
 * run an empty initializer and leave both outlets null. Pressing the button raises ExitPanel with
 * true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.ObjCRuntime;
using System.Threading;

namespace ValroTra
{
    #region tbCompletedPanel
    [Register ("tbCompletedPanel")]
	public class tbCompletedPanel : NSPanel
	{
        private PanelEventHandler ExitPanelEvent;
        /// <summary>
        /// Subscription retries CompareExchange until no other thread has changed the field between
        /// the read and the write, so concurrent adds or removes are not lost.
        /// </summary>
        public event PanelEventHandler ExitPanel {
            add {
                PanelEventHandler handler = this.ExitPanelEvent;
                PanelEventHandler comparand;
                do {
                    comparand = handler;
                    handler = Interlocked.CompareExchange<PanelEventHandler>(ref this.ExitPanelEvent, (PanelEventHandler) Delegate.Combine(comparand, value), handler);
                }
                while (handler != comparand);
            }
            remove {
                PanelEventHandler handler = this.ExitPanelEvent;
                PanelEventHandler comparand;
                do {
                    comparand = handler;
                    handler = Interlocked.CompareExchange<PanelEventHandler>(ref this.ExitPanelEvent, (PanelEventHandler) Delegate.Remove(comparand, value), handler);
                }
                while (handler != comparand);
            }
        }
		public tbCompletedPanel (string msg, string okTitle) 
        {
            Initialize(msg, okTitle);
		}

		private tbCompletedPanel ()
		{
		}

		// Called when created from unmanaged code
		public tbCompletedPanel (IntPtr handle) : base(handle)
		{
            Initialize();
		}
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public tbCompletedPanel (NSCoder coder) : base(coder)
		{
            Initialize();
		}
		// Shared initialization code
		void Initialize()
		{

		}

        private void Initialize(string msg, string okTitle)
		{
            SetFrame(new RectangleF(0, 0, 510, 255), true, true);
			this.HasShadow = true;
			this.IsMovable = false;
			this.ReleasedWhenClosed = true;

			// The text field fills most of the panel above the button strip, from y 40 to 225, and
			// is not editable, so msg is shown exactly as passed.
			outletFailure = new NSTextField(new RectangleF(15, 40, 480, 185));
			outletFailure.StringValue = msg;
			outletFailure.Editable = false;
			outletFailure.Alignment = NSTextAlignment.Left;
			outletFailure.LayerContentsPlacement = NSViewLayerContentsPlacement.Left;
			outletFailure.AutoresizingMask = (NSViewResizingMask.WidthSizable | NSViewResizingMask.HeightSizable);
			outletFailure.Hidden = false;
			
			outletOk = new NSButton(new RectangleF(448, 5, 57, 25));
			outletOk.Title = okTitle;
			outletOk.BezelStyle = NSBezelStyle.RegularSquare;
			outletOk.SetButtonType(NSButtonType.MomentaryPushIn);
			// This selector must match the name in the Action attribute on clickOk; no Target is
			// assigned here.
			outletOk.Action = new Selector("clickOk:");

			ContentView.AddSubview(outletFailure);
			ContentView.AddSubview(outletOk);
		}
		#region 事件处理
		/// <summary>
		/// Raises ExitPanel with true when the button is pressed; with no subscribers the press
		/// does nothing.
		/// </summary>
		[Action("clickOk:")]
		void clickOk(NSButton sender)
		{
			if (this.ExitPanelEvent != null)
			{
				ExitPanelEvent (true);
			}
		}
		#endregion

		[Outlet]
		NSTextField outletFailure { get; set; }

		[Outlet]
		NSButton outletOk { get; set; }

		/// <summary>
		/// Disposes each outlet that is set and then nulls it, so a second call finds nothing to
		/// release.
		/// </summary>
		void ReleaseDesignerOutlets ()
		{
			if (outletFailure != null) {
				outletFailure.Dispose ();
				outletFailure = null;
			}
			if (outletOk != null) {
				outletOk.Dispose ();
				outletOk = null;
			}
		}
	}
	#endregion
}

/*
 * Builds a 420 by 120 point panel with a bold title, a message line and an animated indeterminate
 * progress bar. A level indicator, an OK button and a cancel button all start hidden, and
 * ExitPanel reports which button was pressed: true for OK, false for cancel. Callers switch
 * between the bar and the level indicator, and show buttons, through write-only setters. Only the
 * four-string constructor creates the controls, so the setters need a panel built that way.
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
    #region tbProgressPanel
    [Register ("tbProgressPanel")]
	public class tbProgressPanel : NSPanel
	{
        // 有返回事件处理

        private PanelEventHandler ExitPanelEvent;
        /// <summary>
        /// Subscription uses compare-and-retry, so concurrent adds or removes on different threads
        /// are not lost.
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
		public tbProgressPanel (string tipMsg, string msg, string okTitle, string cancelTitle) 
        {
            Initialize(tipMsg, msg, okTitle, cancelTitle);
		}

		private tbProgressPanel ()
		{
		}

		// Called when created from unmanaged code
		public tbProgressPanel (IntPtr handle) : base(handle)
		{
            Initialize();
		}
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public tbProgressPanel (NSCoder coder) : base(coder)
		{
            Initialize();
		}
		// Shared initialization code
		void Initialize()
		{

		}

 		void Initialize(string tipMsg, string msg, string okTitle, string cancelTitle)
		{
            SetFrame(new RectangleF(0, 0, 420, 120), true, true);
			this.HasShadow = true;
			this.IsMovable = false;
			this.ReleasedWhenClosed = true;

			// The OK and cancel buttons share the frame at x 354, y 11 and both start hidden, so
			// showing both at once stacks one on the other.
			outletOk = new NSButton(new RectangleF(354, 11, 65, 25));
			outletOk.Title = okTitle;
			outletOk.SetButtonType(NSButtonType.MomentaryPushIn);
			outletOk.Hidden = true;
			outletOk.BezelStyle = NSBezelStyle.RegularSquare;
			outletOk.Action = new Selector("clickOk:");

			outletCancel = new NSButton(new RectangleF(354, 11, 65, 25));
			outletCancel.Title = cancelTitle;
			outletCancel.SetButtonType(NSButtonType.MomentaryPushIn);
			outletCancel.Hidden = true;
			outletCancel.BezelStyle = NSBezelStyle.RegularSquare;
			outletCancel.Action = new Selector("clickCancel:");
			
			// The bar starts indeterminate and animating across 390 points, from x 15 to 405. It
			// therefore covers the button frame until CancelHidden is set to false, which narrows
			// it.
			outletHorIndicator = new NSProgressIndicator(new RectangleF(15, 12, 390, 20));
			outletHorIndicator.Hidden = false;
			outletHorIndicator.Style = NSProgressIndicatorStyle.Bar;
			outletHorIndicator.Indeterminate = true;
			outletHorIndicator.IsDisplayedWhenStopped = true;
			outletHorIndicator.CanDrawConcurrently = true;
			outletHorIndicator.UsesThreadedAnimation = true;
			outletHorIndicator.StartAnimation(this);

			

			// The level indicator is 330 points wide, ending at x 345 to the left of the buttons.
			// Its warning and critical values of zero are set alongside the 0 to 100 range.
			outletLevelIndicator = new NSLevelIndicator(new RectangleF(15, 12, 330, 20));
			outletLevelIndicator.Hidden =true;
			outletLevelIndicator.MinValue = 0;
			outletLevelIndicator.MaxValue = 100;
			outletLevelIndicator.DoubleValue = 0;
			outletLevelIndicator.CriticalValue = 0;
			outletLevelIndicator.WarningValue = 0;

			
			// The title occupies y 40 to 90 and the message field y 30 to 60, so the two frames
			// overlap by 20 points; both are borderless and transparent.
			outletTitleLabel = new NSTextField(new RectangleF(15,40,405,50));
			outletTitleLabel.StringValue = tipMsg;
			outletTitleLabel.Editable = false;
			outletTitleLabel.Alignment = NSTextAlignment.Left;
			outletTitleLabel.LayerContentsPlacement = NSViewLayerContentsPlacement.Left;
			outletTitleLabel.AutoresizingMask = (NSViewResizingMask.WidthSizable | NSViewResizingMask.HeightSizable);
			outletTitleLabel.BackgroundColor = NSColor.Clear;
			outletTitleLabel.Bezeled = false;
			outletTitleLabel.Bordered = false;
			outletTitleLabel.Font = NSFont.FromFontName("Lucida Grande Bold", 13);
			outletTitleLabel.Hidden = false;

			outletMultiLabel = new NSTextField(new RectangleF(15, 30, 405, 30));
			outletMultiLabel.StringValue = msg;
			outletMultiLabel.Editable = false;
			outletMultiLabel.Alignment = NSTextAlignment.Left;
			outletMultiLabel.LayerContentsPlacement = NSViewLayerContentsPlacement.Left;
			outletMultiLabel.AutoresizingMask = (NSViewResizingMask.WidthSizable | NSViewResizingMask.HeightSizable);
			outletMultiLabel.BackgroundColor = NSColor.Clear;
			outletMultiLabel.Bezeled = false;
			outletMultiLabel.Bordered = false;
			outletMultiLabel.Hidden = false;

			ContentView.AddSubview(outletCancel);
			ContentView.AddSubview(outletOk);
			ContentView.AddSubview(outletHorIndicator);
			ContentView.AddSubview(outletLevelIndicator);
			ContentView.AddSubview(outletTitleLabel);
			ContentView.AddSubview(outletMultiLabel);
		}
		#region 对外提供接口
		public string IndicatorMessage
		{
			set { outletMultiLabel.StringValue = value; }
		}
		/// <summary>
		/// Shows or hides the cancel button and resizes the bar to match. A visible cancel gives
		/// width 330 (x 15 to 345, clear of the button at 354), and a hidden one gives 390 (x 15 to
		/// 405). Each set also moves the bar to y 14 from its initial 12. The OK button is never
		/// touched, so with OK showing and cancel hidden the 390-point bar reaches under it.
		/// </summary>
		public bool CancelHidden
		{
			set 
			{
				outletCancel.Hidden = value;

				float fWidth = 330;
				if (value == true){
					fWidth = 390;
				}
				outletHorIndicator.SetFrameOrigin(new PointF(15,14));
				outletHorIndicator.SetFrameSize(new SizeF(fWidth,20));
			}
		}
		public bool OkHidden
		{
			set { outletOk.Hidden = value; }
		}
		public bool HoriIndicatorHidden
		{
			set { outletHorIndicator.Hidden = value; }
		}
		public bool LevelIndicatorHidden
		{
			set { outletLevelIndicator.Hidden = value; }
		}
		/// <summary>
		/// The value is read against LevelIndicatorMaxValue; for example, 30 against a maximum of
		/// 60 shows half full.
		/// </summary>
		public double LevelIndicatorCurrentValue
		{
			set { outletLevelIndicator.DoubleValue = value; }
		}
		public double LevelIndicatorMaxValue
		{
			set { outletLevelIndicator.MaxValue = value; }
		}
		#endregion
		#region 事件处理
		[Action("clickOk:")]
		void clickOk(NSButton sender)
		{
			if (this.ExitPanelEvent != null)
			{
				ExitPanelEvent (true);
			}
		}
		/// <summary>
		/// A cancel press raises ExitPanel with false, so one handler can tell the two buttons
		/// apart; nothing happens without subscribers.
		/// </summary>
		[Action("clickCancel:")]
		void clickCancel(NSButton sender)
		{
			if (this.ExitPanelEvent != null)
			{
				ExitPanelEvent (false);
			}
		}
		#endregion

		[Outlet]
		NSTextField outletTitleLabel { get; set; }

		[Outlet]
		NSLevelIndicator outletLevelIndicator { get; set; }

		[Outlet]
		NSTextField outletMultiLabel { get; set; }

		[Outlet]
		NSProgressIndicator outletHorIndicator { get; set; }

		[Outlet]
		NSButton outletOk { get; set; }

		[Outlet]
		NSButton outletCancel { get; set; }

		/// <summary>
		/// Disposes and nulls each of the six outlets that is set, so repeated calls are harmless.
		/// </summary>
		void ReleaseDesignerOutlets ()
		{
			if (outletTitleLabel != null) {
				outletTitleLabel.Dispose ();
				outletTitleLabel = null;
			}
			if (outletLevelIndicator != null) {
				outletLevelIndicator.Dispose ();
				outletLevelIndicator = null;
			}
			if (outletMultiLabel != null) {
				outletMultiLabel.Dispose ();
				outletMultiLabel = null;
			}
			if (outletHorIndicator != null) {
				outletHorIndicator.Dispose ();
				outletHorIndicator = null;
			}
			if (outletOk != null) {
				outletOk.Dispose ();
				outletOk = null;
			}
			if (outletCancel != null) {
				outletCancel.Dispose ();
				outletCancel = null;
			}
		}
	}
	#endregion
}

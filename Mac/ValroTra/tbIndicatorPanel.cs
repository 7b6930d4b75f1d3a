/*
 * Builds a 520 by 100 point panel that shows a status message beside a spinning indicator. Its
 * level indicator and OK button start hidden, and an OK press is reported through ExitPanel.
 * Callers drive the panel through write-only setters that change the text, font, colour, level
 * value and maximum, and which controls are visible. Those setters reach outlets that only the
 * message constructor creates, so they need a panel built that way. PanelEventHandler, declared
 * here, is also the event type of the other two panels.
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
	#region TBPanel
	/// <summary>
	/// The flag is true when a panel's OK action fires and false when a cancel action fires.
	/// </summary>
	public delegate void PanelEventHandler(bool ok);

	[Register ("tbIndicatorPanel")]
	public class tbIndicatorPanel : NSPanel
	{
        private PanelEventHandler ExitPanelEvent;
        /// <summary>
        /// Uses the same compare-and-retry subscription as the other panels.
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

		public tbIndicatorPanel (string msg) 
        {
            Initialize(msg);
		}

		private tbIndicatorPanel ()
		{
		}

		// Called when created from unmanaged code
		public tbIndicatorPanel (IntPtr handle) : base(handle)
		{
            Initialize();
		}
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public tbIndicatorPanel (NSCoder coder) : base(coder)
		{
            Initialize();
		}
		// Shared initialization code
		void Initialize()
		{
		}

        private void Initialize(string msg)
		{
            SetFrame(new RectangleF(0, 0, 520, 100), true, true);
			this.HasShadow = true;
			this.IsMovable = false;
			this.ReleasedWhenClosed = true;

			// The text starts 50 points in so it clears the 32-point spinner at x 5. It has no
			// border and draws no background, so it reads as a plain label.
			outletProgressText = new NSTextField(new RectangleF(50,25,460,28));
			outletProgressText.StringValue = msg;
			outletProgressText.Editable = false;
			outletProgressText.BackgroundColor = NSColor.Clear;
			outletProgressText.Bezeled = false;
			outletProgressText.Font = NSFont.FromFontName("Times New Roman",10);
			outletProgressText.Alignment = NSTextAlignment.Left;
			outletProgressText.Bordered = false;
			outletProgressText.DrawsBackground = false;
			outletProgressText.LayerContentsPlacement = NSViewLayerContentsPlacement.Left;
			
			// The level indicator spans 0 to 100 and stays hidden until LevelIndicatorHidden is
			// set to false.
			outletLevelIndicator = new NSLevelIndicator(new RectangleF(50, 12, 450, 16));
			outletLevelIndicator.MinValue = 0;
			outletLevelIndicator.MaxValue = 100;
			outletLevelIndicator.DoubleValue = 0;			
			outletLevelIndicator.Hidden = true;

			// The spinner animates from construction; ArrowIndicatorHidden hides it but does not
			// stop the animation.
			outletVerIndicator = new NSProgressIndicator(new RectangleF(5, 25, 32, 32));
			outletVerIndicator.Hidden = false;
			outletVerIndicator.Bezeled = false;
			outletVerIndicator.Style = NSProgressIndicatorStyle.Spinning;
			outletVerIndicator.UsesThreadedAnimation = true;
			outletVerIndicator.StartAnimation(this);

			// The OK button overlaps the right end of the level indicator and starts hidden;
			// OkHidden reveals it.
			outletOk = new NSButton(new RectangleF(450, 9, 50, 18));
			outletOk.Title = "Ok";
			outletOk.BezelStyle = NSBezelStyle.RoundRect;
			outletOk.SetButtonType(NSButtonType.MomentaryPushIn);
			outletOk.Hidden = true;
			
			outletOk.Font = NSFont.FromFontName("Times New Roman", 10);
			outletOk.Action = new Selector("clickOk:");

			ContentView.AddSubview(outletProgressText);
			ContentView.AddSubview(outletVerIndicator);
			ContentView.AddSubview(outletLevelIndicator);
			ContentView.AddSubview(outletOk);
		}

		#region 对外提供接口
		public NSColor ProgressTextColor
		{
			set { outletProgressText.TextColor = value; }
		}
		public NSFont ProgressTextFont
		{
			set { outletProgressText.Font = value; }
		}
		public string IndicatorMessage
		{
			set { outletProgressText.StringValue = value; }
		}
		public double IndicatorCurrentValue
		{
			set { outletLevelIndicator.DoubleValue = value; }
		}
		/// <summary>
		/// Only MaxValue changes here. For example, with MaxValue 250 and IndicatorCurrentValue 125
		/// the indicator shows half full, and the current value is not rescaled.
		/// </summary>
		public double IndicatorMaxValue
		{
			set { outletLevelIndicator.MaxValue = value; }
		}
		public bool LevelIndicatorHidden
		{
			set { outletLevelIndicator.Hidden = value; }
		}
		public bool ArrowIndicatorHidden
		{
			set { outletVerIndicator.Hidden = value; }
		}
		public string OkTitle
		{
			set { outletOk.Title = value; }
		}
		/// <summary>
		/// This is the only property with a getter, so callers can check whether the OK button is
		/// showing.
		/// </summary>
		public bool OkHidden
		{
			set { outletOk.Hidden = value; }
			get { return outletOk.Hidden; }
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
		#endregion
		/// <summary>
		/// Resizes the text field for long messages. For 70 or more characters the field becomes 60
		/// points high at y 18, at x 50 when bHidden is true and x 5 otherwise. Shorter messages
		/// leave the frame unchanged. The method reads only msg.Length and never sets the text, so
		/// IndicatorMessage must still be called. For example, an 80-character message with bHidden
		/// false gives origin (5, 18) and size 460 by 60.
		/// </summary>
		public void TextSizeToFit(string msg, bool bHidden)
		{
			if (msg.Length >= 70)
			{
				float fOffset = 5;
				if (bHidden)
				{
					fOffset = 50;
				}
				outletProgressText.SetFrameOrigin(new PointF(fOffset,18));
				outletProgressText.SetFrameSize(new SizeF(460,60));
			}
		}

		[Outlet]
		NSTextField outletProgressText { get; set; }

		[Outlet]
		NSProgressIndicator outletVerIndicator { get; set; }

		[Outlet]
		NSLevelIndicator outletLevelIndicator { get; set; }

		[Outlet]
		NSButton outletOk { get; set; }

		void ReleaseDesignerOutlets ()
		{
			if (outletProgressText != null) {
				outletProgressText.Dispose ();
				outletProgressText = null;
			}
			if (outletVerIndicator != null) {
				outletVerIndicator.Dispose ();
				outletVerIndicator = null;
			}
			if (outletLevelIndicator != null) {
				outletLevelIndicator.Dispose ();
				outletLevelIndicator = null;
			}
			if (outletOk != null) {
				outletOk.Dispose ();
				outletOk = null;
			}
		}
	}
	#endregion
}

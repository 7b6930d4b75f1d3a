/*
 * Defines the main window controller and the custom AppKit views and cells that the interface file
 * creates by their registered names. The controller's Window getter casts the nib-loaded window to
 * MainWindow and wires that window's drag-and-drop callback to InstallWithPath each time it is
 * read. The view subclasses paint solid white or black backgrounds, and the black view also turns
 * into a translucent, rounded, shadowed layer once it is loaded from the nib. The cell subclasses
 * keep their display data (text, image, color, file columns) in their own properties, copy it
 * between cells through ObjectValue, and move text and icons by fixed pixel amounts when drawing.
 */
using System;
using System.Security.Cryptography;
using System.Security;
using System.Drawing;

using MonoMac.CoreAnimation;
using MonoMac.Foundation;
using MonoMac.AppKit;
using MonoMac.WebKit;

namespace ValroTra
{
    /// <summary>
    /// The Register name lets the Objective-C runtime and the nib create this managed class.
    /// </summary>
    [Register ("MainWindowController")]
    public class MainWindowController : MonoMac.AppKit.NSWindowController
    {
        /// <summary>
        /// Used when the runtime wraps an Objective-C instance that already exists.
        /// </summary>
        public MainWindowController (IntPtr handle) : base (handle)
        {
            Initialize();
        }
        
        /// <summary>
        /// Used when the controller is unarchived from a nib.
        /// </summary>
        [Export ("initWithCoder:")]
        public MainWindowController (NSCoder coder) : base (coder)
        {
            Initialize();
        }

        /// <summary>
        /// Loads the nib named MainWindow; AppDelegate.FinishedLaunching creates the controller
        /// through this constructor.
        /// </summary>
        public MainWindowController () : base ("MainWindow")
        {
            Initialize();
        }
        
        /// <summary>
        /// Static, so all controller instances share it; it holds whichever window the Window
        /// getter returned last.
        /// </summary>
        static MainWindow _mainWindow = null;
        
        void Initialize ()
        {

        }

        /// <summary>
        /// Hides the base Window with a typed version, so the drop handler is wired only when
        /// callers read the property through this type and not through NSWindowController.
        /// </summary>
        public new MainWindow Window
        {
            get
            {
                // The cast throws InvalidCastException if the nib's window is not a MainWindow.
                _mainWindow = (MainWindow)base.Window;
                // Runs on every read, and each time a new delegate is assigned in place of the
                // previous one, so the drop handler always points at the current window's
                // InstallWithPath.
                _mainWindow.OnDragDropIpa = new DragDropDelegate(_mainWindow.InstallWithPath);
                return _mainWindow;
            }
        }
        
        void ReleaseDesignerOutlets ()
        {
        }
    }
    
    [Register ("tbSplitView")]
    public class tbSplitView : NSSplitView
    {
        public tbSplitView (IntPtr handle) : base (handle)
        {
            Initialize ();
        }
        
        [Export ("initWithCoder:")]
        public tbSplitView (NSCoder coder) : base (coder)
        {
            Initialize ();
        }
        
        void ReleaseDesignerOutlets ()
        {
        }
        
        void Initialize ()
        {
        }
        
        /// <summary>
        /// The base draws first, then white fills the dirty area on top of it.
        /// </summary>
        public override void DrawRect (RectangleF dirtyRect)
        {
            base.DrawRect (dirtyRect);
            
            NSColor.White.Set ();
            NSGraphics.RectFill (dirtyRect);
        }
        
        /// <summary>
        /// Both divider limit overrides return the base values unchanged.
        /// </summary>
        public override float MaxPositionOfDivider (int dividerIndex)
        {
            return base.MaxPositionOfDivider (dividerIndex);
        }
        
        public override float MinPositionOfDivider (int dividerIndex)
        {
            return base.MinPositionOfDivider (dividerIndex);
        }
    }
    
    [Register ("tbBlackView")]
    public class tbBlackView : NSView
    {
        public tbBlackView (IntPtr handle) : base (handle)
        {
            Initialize ();
        }
        
        [Export ("initWithCoder:")]
        public tbBlackView (NSCoder coder) : base (coder)
        {
            Initialize ();
        }
        
        void ReleaseDesignerOutlets ()
        {
        }
        
        void Initialize ()
        {
        }
        
        /// <summary>
        /// Fills only the dirty rectangle with black; the alpha and layer settings from
        /// AwakeFromNib make the result look like a translucent dark panel.
        /// </summary>
        public override void DrawRect (RectangleF dirtyRect)
        {
            base.DrawRect (dirtyRect);
            
            NSColor.Black.Set ();
            NSGraphics.RectFill (dirtyRect);
        }
        
        /// <summary>
        /// Runs after the nib has connected the view; the layer properties come after WantsLayer is
        /// set because the view only gets a backing layer once it is layer-backed.
        /// </summary>
        public override void AwakeFromNib ()
        {
            base.AwakeFromNib ();
            
            // AlphaValue applies to the view together with its subviews.
            AlphaValue = 0.7f;
            WantsLayer = true;
            Layer.CornerRadius = 7f;
            Layer.ShadowRadius = 6f;
            Layer.ShadowOpacity = 0.75f;
        }
    }
    
    [Register ("tbWhiteView")]
    public class tbWhiteView : NSView
    {
        public tbWhiteView (IntPtr handle) : base (handle)
        {
            Initialize ();
        }
        
        [Export ("initWithCoder:")]
        public tbWhiteView (NSCoder coder) : base (coder)
        {
            Initialize ();
        }
        
        void ReleaseDesignerOutlets ()
        {
        }
        
        void Initialize ()
        {
        }
        
        public override void DrawRect (RectangleF dirtyRect)
        {
            base.DrawRect (dirtyRect);
            
            // Same white fill as tbSplitView, drawn after the base class.
            NSColor.White.Set ();
            NSGraphics.RectFill (dirtyRect);
        }
    }

    [Register ("tbOutlineView")]
    public class tbOutlineView : NSOutlineView
    {
        public tbOutlineView ()
        {
        }
        
        public tbOutlineView (IntPtr handle) : base (handle)
        {
        }
        
        void ReleaseDesignerOutlets ()
        {
        }

        /// <summary>
        /// Sets 80% opacity and has the columns share any width change uniformly when the table
        /// resizes.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            AlphaValue = 0.8f;
            this.ColumnAutoresizingStyle = NSTableViewColumnAutoresizingStyle.Uniform;
        }

        /// <summary>
        /// The white fill comes after the base background, so inside clipRect it replaces the
        /// default background.
        /// </summary>
        public override void DrawBackground(RectangleF clipRect)
        {
            base.DrawBackground(clipRect);

            NSColor.White.Set();
            NSGraphics.RectFill(clipRect);
        }
    }

    [Register ("tbTableView")]
    public class tbTableView : NSTableView
    {
        public tbTableView ()
        {
        }
        
        public tbTableView (IntPtr handle) : base (handle)
        {
        }
        
        void ReleaseDesignerOutlets ()
        {
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            // Registering here, after the nib loads, makes the table accept file drops as soon as
            // it is on screen.
            RegistDraggedTypes();
        }

        void RegistDraggedTypes()
        {
            // The file-names pasteboard type is the one that holds paths of files dragged from the
            // Finder.
            string[] strTypes = { NSPasteboard.NSFilenamesType.ToString() };
            // The true flag makes the Move mask apply to drags whose destination is inside this
            // application.
            SetDraggingSourceOperationMask(NSDragOperation.Move, true);
            RegisterForDraggedTypes(strTypes);
        }
    }

    [Register ("tbOutlineViewCell")]
    public class tbOutlineViewCell : NSTextFieldCell
    {
        /// <summary>
        /// Defaults are black color, empty text and no image, so drawing shows nothing until text
        /// or an image is set.
        /// </summary>
        public tbOutlineViewCell ()
        {
            cellColor = NSColor.Black;
            cellText = string.Empty;
            cellImage = null;
        }
        
        public tbOutlineViewCell (IntPtr handle) : base (handle)
        {
        }

        /// <summary>
        /// The parameterless constructor runs first, then all three values are overwritten.
        /// </summary>
        public tbOutlineViewCell (string text, NSImage img, NSColor color) : this()
        {
            cellColor = color;
            cellText = text;
            cellImage = img;
        }

        void ReleaseDesignerOutlets ()
        {
        }

        public NSColor cellColor { get; set; }
        public string cellText { get; set; }
        public NSImage cellImage { get; set; }

        /// <summary>
        /// Lets a whole cell be passed as the object value: its color, image and text are copied
        /// into or out of another cell of the same type.
        /// </summary>
        public override NSObject ObjectValue
        {
            get
            {
                // When the stored object value is itself a cell of this type, it is refreshed from
                // this cell's properties before it is returned; any other value, such as an
                // NSString, is returned unchanged.
                tbOutlineViewCell newObj = base.ObjectValue as tbOutlineViewCell;
                if (newObj == null)
                {
                    return base.ObjectValue;
                }
                newObj.cellColor = this.cellColor;
                newObj.cellImage = this.cellImage;
                newObj.cellText = this.cellText;
                return newObj;
            }
            set
            {
                // A null value makes GetType throw, and the empty catch swallows it, so assigning
                // null leaves the cell as it was.
                try
                {
                    // Exact type match, so a subclass instance goes to the base setter instead of
                    // being copied.
                    if(this.GetType() == value.GetType())
                    {
                        tbOutlineViewCell obj = value as tbOutlineViewCell;
                        cellColor = obj.cellColor;
                        cellImage = obj.cellImage;
                        cellText = obj.cellText;
                    }
                    else
                    {
                        base.ObjectValue = value;    
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Draws an 18x18 region of the image scaled to 20x20, then the text; for a cellFrame at
        /// (0,0) the icon lands at (5,-1,20,20) and the text frame starts at x=23, y=-1.
        /// </summary>
        public override void DrawInteriorWithFrame(RectangleF cellFrame, NSView inView)
        {
            if (cellImage != null)
            {
                RectangleF imageSourceRect = new RectangleF(0, 0, 18, 18);
                RectangleF imageDestRect = cellFrame;
                imageDestRect.Width = 20;
                imageDestRect.Height = 20;
                imageDestRect.X = imageDestRect.X + 5;
                imageDestRect.Y = imageDestRect.Y - 1;

                // Highlight compositing at full opacity; the true argument makes the image respect
                // a flipped view.
                cellImage.Draw(imageDestRect, imageSourceRect, NSCompositingOperation.Highlight, 1.0f, true, new NSDictionary());
            }

            if (!string.IsNullOrEmpty(cellText))
            {
                // The text goes into ObjectValue as an NSString so the base class draws it; this
                // takes the overridden setter's else branch.
                ObjectValue = new NSString(cellText);  
                if (cellImage != null)
                {
                    // With an icon the text moves 23 pixels along X to clear it and Y drops by
                    // one; without an icon it gets a 5-pixel indent and Y increases by 2.
                    cellFrame.X = cellFrame.X + 23;
                    cellFrame.Y--;
                }
                else
                {
                    cellFrame.X = cellFrame.X + 5;
                    cellFrame.Y = cellFrame.Y + 2;
                }

                // When the text is null or empty, only the icon (if any) is drawn.
                base.DrawInteriorWithFrame (cellFrame, inView);
            }
        }
    }

    [Register ("tbSeparatorCell")]
    public class tbSeparatorCell : NSTextFieldCell
    {
        public tbSeparatorCell ()
        {
        }
        
        public tbSeparatorCell (IntPtr handle) : base (handle)
        {
        }
        
        void ReleaseDesignerOutlets ()
        {
        }

        /// <summary>
        /// The getter returns null unless the stored object value is itself a tbSeparatorCell.
        /// </summary>
        public override NSObject ObjectValue {
            get {
                return base.ObjectValue as tbSeparatorCell;
            }
            set {
                base.ObjectValue = value;    
            }
        }

        /// <summary>
        /// Fills a one-pixel-high strip across the full width near the vertical middle; a frame 20
        /// pixels high gives h = (20 - 2) / 2 + 0.5 = 9.5, so the strip sits at Y + 9.5, and both
        /// RectFill calls cover that same rectangle.
        /// </summary>
        public override void DrawWithFrame(RectangleF cellFrame, NSView inView)
        {
            float w = cellFrame.Size.Width, x = 0f;
            float h = (cellFrame.Size.Height - 2) / 2;
            h = h + 0.5f;
            NSColor blueLine = NSColor.FromCalibratedRgba(0.349f, 0.6f, 0.898f, 0.6f);
            NSGraphics.RectFill(new RectangleF(cellFrame.X + x, cellFrame.Y + h, w, 1));

            NSColor whiteLine = NSColor.FromCalibratedRgba(0.976f, 1f, 1f, 1f);
            NSGraphics.RectFill(new RectangleF(cellFrame.X + x, cellFrame.Y + h, w, 1));
        }
    }

    [Register ("tbTextFieldCell")]
    public class tbTextFieldCell : NSTextFieldCell
    {
        public tbTextFieldCell ()
        {
        }
        
        public tbTextFieldCell (IntPtr handle) : base (handle)
        {
        }

        public tbTextFieldCell (NSObjectFlag t) : base (t)
        {
        }

        public tbTextFieldCell (NSCoder coder) : base (coder)
        {
        }

        void ReleaseDesignerOutlets ()
        {
        }

        void Initialize ()
        {
        }

        /// <summary>
        /// Moves the text area 15 pixels along Y and shrinks its height by the same amount; a frame
        /// at Y=0 with height 40 draws its text in Y=15, height 25.
        /// </summary>
        public override void DrawInteriorWithFrame(RectangleF cellFrame, NSView inView)
        {
            cellFrame.Y = cellFrame.Y + 15;
            cellFrame.Height -= 15;
            base.DrawInteriorWithFrame(cellFrame, inView);
        }

        /// <summary>
        /// Null becomes an empty NSString, so the base cell never receives null.
        /// </summary>
        public override NSObject ObjectValue
        {
            get
            {
                return base.ObjectValue;
            }
            set
            {
                if (value != null)
                {
                    base.ObjectValue = value;
                }
                else
                {
                    base.ObjectValue = new NSString();
                }
            }
        }
    }

    [Register ("tbBrowser")]
    public class tbBrowser : NSBrowser
    {
        /// <summary>
        /// Set only by the managed constructor; when the browser is created from the nib through
        /// the IntPtr constructor it stays null.
        /// </summary>
        private tbFileNode _root = null;

        public tbBrowser(tbFileNode node)
        {
            _root = node;
        }

        // Called when created from unmanaged code
        public tbBrowser (IntPtr handle) : base (handle)
        {
        }
        
        void ReleaseDesignerOutlets ()
        {
        }

        /// <summary>
        /// After the nib connects, the browser ignores multi-clicks, resizes with its superview in
        /// both directions and loads column zero.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            IgnoresMultiClick = true;
            AutoresizesSubviews = true;
            AutoresizingMask = (NSViewResizingMask.WidthSizable | NSViewResizingMask.HeightSizable);

            LoadColumnZero();
        }
    }

    [Register("tbBrowserCell")]
    public class tbBrowserCell : NSBrowserCell
    {
        /// <summary>
        /// Node for this cell, read and written through browserNode; null until assigned.
        /// </summary>
        private tbFileNode _node = null;
        public tbBrowserCell()
        {
        }

        public tbBrowserCell(IntPtr handle)
            : base(handle)
        {
        }

        void ReleaseDesignerOutlets()
        {
        }

        private void Initialize()
        {
            LineBreakMode = NSLineBreakMode.ByWordWrapping;
        }

        public tbFileNode browserNode
        {
            get
            {
                return _node;
            }
            set
            {
                _node = value;
            }
        }
    }

    [Register ("tbOutlineTableViewCell")]
    public class tbOutlineTableViewCell : NSTextFieldCell
    {
        /// <summary>
        /// All four text values start as empty NSStrings, so DrawInteriorWithFrame can call
        /// ToString on them without a null check.
        /// </summary>
        public tbOutlineTableViewCell ()
        {
            displayImage = null;
            
            displayName = new NSString(string.Empty);
            fileType = new NSString(string.Empty);
            fileSize = new NSString(string.Empty);
            modifiedDate = new NSString(string.Empty);
        }
        
        public tbOutlineTableViewCell (IntPtr handle) : base (handle)
        {
        }
        
        void ReleaseDesignerOutlets ()
        {
        }
        
        public NSImage displayImage { get; set; }
        public NSString displayName { get; set; }
        public NSString fileType { get; set; }
        public NSString fileSize { get; set; }
        public NSString modifiedDate { get; set; }

        /// <summary>
        /// Unlike tbOutlineViewCell, this setter also stores the incoming cell as the base object
        /// value after copying its five properties; null throws in GetType and the empty catch
        /// swallows it.
        /// </summary>
        public override NSObject ObjectValue {
            get
            {
                return base.ObjectValue;
            }
            set
            {
                try
                {
                    if (this.GetType() == value.GetType())
                    {
                        tbOutlineTableViewCell obj = value as tbOutlineTableViewCell;
                        this.displayImage = obj.displayImage;
                        this.displayName = obj.displayName;
                        this.fileType = obj.fileType;
                        this.fileSize = obj.fileSize;
                        this.modifiedDate = obj.modifiedDate;
                        base.ObjectValue = obj;
                    }
                    else
                    {
                        base.ObjectValue = value;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Draws a 15x15 region of the image scaled to 16x16, 5 pixels in along X and 1 along Y,
        /// before the base cell draws; any exception from the image drawing is ignored so the base
        /// drawing still runs.
        /// </summary>
        public override void DrawWithFrame(RectangleF cellFrame, NSView inView)
        {
            try
            {
                if (displayImage != null)
                {
                    RectangleF imageSourceRect = new RectangleF(0, 0, 15, 15);
                    RectangleF imageDestRect = cellFrame;
                    imageDestRect.Width = 16;
                    imageDestRect.Height = 16;
                    imageDestRect.X = imageDestRect.X + 5;
                    imageDestRect.Y = imageDestRect.Y + 1;

                    displayImage.Draw(imageDestRect, imageSourceRect, NSCompositingOperation.Highlight, 1.0f, true, new NSDictionary());
                }
            }
            catch
            {
            }
            base.DrawWithFrame(cellFrame, inView);
        }

        /// <summary>
        /// Only the first non-empty of name, type, size and date is shown; a cell with an empty
        /// name and a fileSize of "2 MB" shows "2 MB".
        /// </summary>
        public override void DrawInteriorWithFrame (RectangleF cellFrame, NSView inView)
        {
            try
            {
                if (!string.IsNullOrEmpty(displayName.ToString()))
                {
                    ObjectValue = displayName;
                    if (displayImage != null)
                    {
                        // Only the name moves, 24 pixels along X and one along Y, to clear the
                        // 16-pixel icon drawn at X+5.
                        cellFrame.X = cellFrame.X + 24;
                        cellFrame.Y++;
                    }
                }
                else if (!string.IsNullOrEmpty(fileType.ToString()))
                {
                    ObjectValue = fileType;
                }
                else if (!string.IsNullOrEmpty(fileSize.ToString()))
                {
                    ObjectValue = fileSize;
                }
                else if (!string.IsNullOrEmpty(modifiedDate.ToString()))
                {
                    ObjectValue = modifiedDate;
                }
            }
            catch
            {
            }

            // Runs even when all four values are empty or an exception was caught, so it draws
            // whatever ObjectValue already holds.
            base.DrawInteriorWithFrame (cellFrame, inView);
        }        
    }
}

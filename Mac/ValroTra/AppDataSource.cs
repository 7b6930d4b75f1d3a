/*
 * Supplies an NSTableView with the rows of a DevicePropertyList and accepts dragged .ipa files.
 * GetRowCount and GetObjectValue read the list given to the public constructor, and each column's
 * identifier picks which property a cell shows. ValidateDrop and AcceptDrop read the same file-URL
 * items from the drag pasteboard. ValidateDrop decides whether the drag is offered as a copy, and
 * AcceptDrop collects the paths and passes them to OnAcceptDrop.
 */
using System;
using MonoMac.AppKit;
using System.Collections.Generic;
using MonoMac.Foundation;
using ValroTra;

namespace ValroTra
{
    public class AppDataSource : NSTableViewDataSource
    {
        /// <summary>
        /// Held by reference and never copied, so the table reflects the list's current Count and
        /// items each time it asks.
        /// </summary>
        private DevicePropertyList _deviceProperties;

        /// <summary>
        /// Called by AcceptDrop with the distinct .ipa paths, and only when at least one was found.
        /// </summary>
        public AcceptDropDelegate OnAcceptDrop;

        /// <summary>
        /// The private constructors leave _deviceProperties null, so an instance built through them
        /// reports zero rows and no cell values.
        /// </summary>
        private AppDataSource()
		{
		}
		private AppDataSource(IntPtr handle) : base(handle)
		{
		}
		private AppDataSource(NSCoder coder) : base(coder)
		{
		}
		private AppDataSource(NSObjectFlag t) : base(t)
		{
		}

        public AppDataSource(DevicePropertyList deviceProperty)
        {
            this._deviceProperties = deviceProperty;
        }

        /// <summary>
        /// A null list yields 0 rather than throwing, so the table simply stays empty.
        /// </summary>
        public override int GetRowCount(NSTableView tableView)
        {
            if (this._deviceProperties != null)
            {
                return this._deviceProperties.Count;
            }
            return 0;
        }

        public override NSObject GetObjectValue(NSTableView tableView, NSTableColumn tableColumn, int row)
        {
            // Out-of-range rows and a missing column return null before the list is indexed.
            if (this._deviceProperties == null || row < 0 || row >= this._deviceProperties.Count || tableColumn == null)
            {
                return null;
            }
            // Any exception thrown while reading a property is swallowed and the cell gets null.
            // For example, a column whose identifier is "version" shows PropertyValue, and an
            // unknown identifier falls through to the final null.
            try
            {
                if (String.Compare(tableColumn.Identifier.ToString(), "icon") == 0)
                {
                    // PropertyIcon is returned as it is, while the other properties are wrapped in
                    // NSString.
                    return this._deviceProperties[row].PropertyIcon;
                }
                if (String.Compare(tableColumn.Identifier.ToString(), "displayname") == 0)
                {
                    return new NSString(this._deviceProperties[row].PropertyTitle);
                }
                if (String.Compare(tableColumn.Identifier.ToString(), "version") == 0)
                {
                    return new NSString(this._deviceProperties[row].PropertyValue);
                }
                if (String.Compare(tableColumn.Identifier.ToString(), "identifier") == 0)
                {
                    return new NSString(this._deviceProperties[row].PropertyIdentifier);
                }
                if (String.Compare(tableColumn.Identifier.ToString(), "program") == 0)
                {
                    return new NSString(this._deviceProperties[row].PropertyProgSize);
                }
                if (String.Compare(tableColumn.Identifier.ToString(), "document") == 0)
                {
                    return new NSString(this._deviceProperties[row].PropertyDocSize);
                }
            }
            catch
            {

            }
            return null;
        }

        public override bool AcceptDrop(NSTableView tableView, NSDraggingInfo info, int row, NSTableViewDropOperation dropOperation)
        {
            if (tableView == null || info == null || row < 0)
            {
                return false;
            }
            // A List is used so that Contains can drop duplicate paths: the same .ipa dragged
            // twice is reported once.
            List<string> paths = new List<string>();
            foreach (NSPasteboardItem item in info.DraggingPasteboard.PasteboardItems)
            {
                var path = item.GetStringForType("public.file-url");
                if (string.IsNullOrEmpty(path))
                {
                    continue;
                }
                // The pasteboard holds a URL string, and url.Path turns it into a file-system
                // path.
                var url = NSUrl.FromString(path);
                if (url == null || string.IsNullOrEmpty(url.Path))
                {
                    continue;
                }
                // The extension is lower-cased, so "App.IPA" is accepted just like "app.ipa".
                var extension = System.IO.Path.GetExtension(url.Path).ToLowerInvariant();
                if (!paths.Contains(url.Path) && extension == ".ipa")
                {
                    paths.Add(url.Path);
                }
            }
            if (OnAcceptDrop != null && paths.Count > 0)
            {
                OnAcceptDrop(paths);
            }
            // Returns true whenever the arguments pass the first check, even when no .ipa was
            // collected.
            return true;
        }

        public override NSDragOperation ValidateDrop(NSTableView tableView, NSDraggingInfo info, int row, NSTableViewDropOperation dropOperation)
        {
            if (tableView == null || info == null || row < 0)
            {
                return NSDragOperation.None;
            }
            // Stops at the first .ipa and returns Copy, so one matching file among several is
            // enough to allow the drop.
            var result = NSDragOperation.None;
            foreach (NSPasteboardItem item in info.DraggingPasteboard.PasteboardItems)
            {
                var path = item.GetStringForType("public.file-url");
                if (string.IsNullOrEmpty(path))
                {
                    continue;
                }
                var url = NSUrl.FromString(path);
                if (url == null || string.IsNullOrEmpty(url.Path))
                {
                    continue;
                }
                var extension = System.IO.Path.GetExtension(url.Path).ToLowerInvariant();
                if (extension == ".ipa")
                {
                    result = NSDragOperation.Copy;
                    break;
                }
            }
            return result;
        }
    }
}

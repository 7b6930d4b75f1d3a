using System;
using System.Collections.Generic;
using MonoMac.Foundation;
using MonoMac.AppKit;

using quameVik.CoreFoundation;

namespace ValroTra
{
	public class tbTableViewDataSource : NSTableViewDataSource
	{
		private DevicePropertyList _deviceProperties;
		private tbTableViewDataSource ()
		{
			
		}
		
		private tbTableViewDataSource (IntPtr handle)
			: base(handle)
		{
		}
		
		private tbTableViewDataSource(NSCoder coder)
			:base(coder)
		{
			
		}
		
		private tbTableViewDataSource(NSObjectFlag t)
			: base(t)
		{
			
		}

		public tbTableViewDataSource (DevicePropertyList deviceProperty)
		{
			_deviceProperties = deviceProperty;
		}
		
		#region tbTableViewDataSource members
		public override int GetRowCount (MonoMac.AppKit.NSTableView tableView)
		{
			if (_deviceProperties != null)
			{
				return _deviceProperties.Count;
			}
			return 0;
		}
		
		public override NSObject GetObjectValue (MonoMac.AppKit.NSTableView tableView, MonoMac.AppKit.NSTableColumn tableColumn, int row)
		{
			if(_deviceProperties == null || row < 0 || row >= _deviceProperties.Count || tableColumn == null){
				return null;
			}
			try
			{
				if(string.Compare(tableColumn.Identifier.ToString(), "icon") == 0){
					return _deviceProperties[row].PropertyIcon;
				}
				else if(string.Compare(tableColumn.Identifier.ToString(), "displayname") == 0){
					return new NSString(_deviceProperties[row].PropertyTitle);
				}
				else if(string.Compare(tableColumn.Identifier.ToString(), "version") == 0){
					return new NSString(_deviceProperties[row].PropertyValue);
				}
				else if(string.Compare(tableColumn.Identifier.ToString(), "identifier") == 0){
					return new NSString(_deviceProperties[row].PropertyIdentifier);
				}
				else if(string.Compare((tableColumn.Identifier).ToString(), "program") == 0){
					return new NSString(_deviceProperties[row].PropertyProgSize);
				}
				else if(string.Compare(tableColumn.Identifier.ToString(), "document") == 0){
					return new NSString(_deviceProperties[row].PropertyDocSize);
				}
			}
			catch
			{
				// ignored
			}
			return null;
		}
		
		public AcceptDropDelegate OnAcceptDrop;
		public override bool AcceptDrop (NSTableView tableView, NSDraggingInfo info, int row, NSTableViewDropOperation dropOperation)
		{
			if(tableView == null || info == null || row < 0){
				return false;
			}
			// 获取指定的文件路径
			List<String> fileAddrs = new List<String>();
			foreach(NSPasteboardItem item in info.DraggingPasteboard.PasteboardItems){
				NSUrl url = NSUrl.FromString(item.GetStringForType("public.file-url"));
				string extension = System.IO.Path.GetExtension(url.Path).ToLowerInvariant();
				if(!fileAddrs.Contains(url.Path) && extension == ".ipa")
				{
					fileAddrs.Add(url.Path);
				}
			}
			if(this.OnAcceptDrop != null && fileAddrs.Count > 0)
			{
				this.OnAcceptDrop(fileAddrs);
			}
			return true;
		}
		
		public override NSDragOperation ValidateDrop(NSTableView tableView, NSDraggingInfo info, int row, NSTableViewDropOperation dropOperation)
		{
			if(tableView == null || info == null || row < 0){
				return NSDragOperation.None;
			}
			NSDragOperation operation = NSDragOperation.None;
			foreach(NSPasteboardItem item in info.DraggingPasteboard.PasteboardItems){
				NSUrl url = NSUrl.FromString(item.GetStringForType("public.file-url"));
				string extension = System.IO.Path.GetExtension(url.Path).ToLowerInvariant();
				if(extension == ".ipa")
				{
					operation = NSDragOperation.Copy;
					break;
				}
			}
			return operation;
		}
		#endregion
	}
}

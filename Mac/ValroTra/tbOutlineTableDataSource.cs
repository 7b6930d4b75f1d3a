using MonoMac.Foundation;
using MonoMac.AppKit;

using quameVik.CoreFoundation;

namespace ValroTra
{
	public class tbOutlineTableDataSource : NSOutlineViewDataSource
	{
		public tbFileNode dataNode {get; set;}
		
		public tbOutlineTableDataSource(tbFileNode node)
		{
			this.dataNode = node;
		}
		#region implemented abstract members of NSOutlineViewDataSource
		public override NSObject GetChild (MonoMac.AppKit.NSOutlineView outlineView, int childIndex, NSObject ofItem)
		{
			if(ofItem == null){
				return this.dataNode.Children[childIndex];
			}else{
				return (ofItem as tbFileNode).Children[childIndex];
			}
		}

		public override int GetChildrenCount (MonoMac.AppKit.NSOutlineView outlineView, NSObject item)
		{
			if(item == null){
				return this.dataNode.Children.Count;
			}else{
				return (item as tbFileNode).Children.Count;
			}
		}

		public override bool ItemExpandable (MonoMac.AppKit.NSOutlineView outlineView, NSObject item)
		{
			if(item == null){
				return true;
			}else{
				return (item as tbFileNode).IsDirectory;
			}
		}
		public override NSObject GetObjectValue (MonoMac.AppKit.NSOutlineView outlineView, NSTableColumn forTableColumn, NSObject byItem)
		{
			if(forTableColumn == null){
				return null;
			}
			
			try{
				if(byItem != null){
					string columnIdent = forTableColumn.Identifier.ToString();
					
					tbFileNode temp = byItem as tbFileNode;
					tbOutlineTableViewCell cellIP = new tbOutlineTableViewCell();
					if(columnIdent == "displayName"){
						cellIP.displayImage = temp.displayImage;
						cellIP.displayName = new NSString(temp.displayName);
					}else if(columnIdent == "fileType"){
						cellIP.fileType = new NSString(temp.fileType);
					}else if(columnIdent == "fileSize"){
						cellIP.fileSize = new NSString(temp.fileSize);
					}else if(columnIdent == "modifiedDate"){
						cellIP.modifiedDate = new NSString(temp.modifiedDate);
					}
					return cellIP;
				}
			}
			catch{
				// ignored
			}
			return null;
		}
		#endregion
	}
}

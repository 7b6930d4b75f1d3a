/*
 * Declares four delegate types: two take a list of file-name strings, one takes a string named
 * url, and one takes a string named filePath.
 */
using System.Collections.Generic;

using MonoMac.Foundation;
using MonoMac.AppKit;

using System.Web;
using System.Security;

using MonoMac.ObjCRuntime;

namespace ValroTra
{
	internal delegate void DragDropDelegate(List<string> lstFileNames);
	
	public delegate void AcceptDropDelegate(List<string> lstFileNames);

	public delegate void DownloadDelegate(string url);

	internal delegate void updateHelperDelegate(string filePath);
}

/*
 * Declares the delegate type whose single argument is a HelperEventArgs value.
 */
using MonoMac.Foundation;
using MonoMac.AppKit;

using System.Web;
using System.Security;

namespace ValroTra
{
	public delegate void HelperEventHandler(HelperEventArgs e);
}

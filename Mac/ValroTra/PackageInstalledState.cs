/*
 * Numbers the package install states from zero, with Unknown set below them at minus one.
 */
using MonoMac.Foundation;
using MonoMac.AppKit;

using System.Web;
using System.Security;

namespace ValroTra
{
	/// <summary>
	/// Pacakge installedstate
	/// </summary>
	public enum PackageInstalledState
	{
		Unknown = -1,
		Installed = 0,
		NotInstalled = 1,
		LowerInstalled = 2,
		HigherInstalled = 3,
	}
}

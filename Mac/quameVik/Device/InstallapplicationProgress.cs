/*
 * Install stages with explicit values. OnRestoreContainer is 6, higher than Completed and
 * InstallFailed, so a numeric comparison does not give stage order.
 */
namespace quameVik.Device
{
	public enum InstallapplicationProgress
    {
        NotStart =              0,
        OnUnzip =               1,
        OnTransfer =            2,
        OnInstall =             3,
        Completed =             4,
        InstallFailed =         5,
        OnRestoreContainer =    6
    }
}

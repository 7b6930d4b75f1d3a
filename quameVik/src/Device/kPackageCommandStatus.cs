/*
 * Package command status codes: -1 is failure, 0 is success, and 1 to 12 are install stages in
 * ascending order.
 */
namespace quameVik.Device
{
	public enum kPackageCommandStatus
	{
		kFailure = -1,
        kSuccess = 0,
        CreatingStagingDirectory = 1,
        ExtractingPackage = 2,
        InspectingPackage = 3,
        TakingInstallLock = 4,
        PreflightingApplication = 5,
        VerifyingApplication = 6,
        CreatingContainer = 7,
        InstallingApplication = 8,
        PostflightingApplication = 9,
        SandboxingApplication = 10,
        GeneratingApplicationMap = 11,
        /// <summary>
        /// Complete (12) is distinct from kSuccess (0), so a check for success must decide which of
        /// the two it accepts.
        /// </summary>
        Complete = 12
	}
}

/*
 * Reads the running OS version once, in the static constructor, and caches three threshold flags
 * that the static getters return; the static constructor runs before any getter, so the flags are
 * set before they are read.
 */
using System;
namespace ValroTra
{
	internal  class OsVersion
	{
		private static bool isNt6OrLater;
		private static bool isNt7OrLater;
		private static bool isNt7Minor2OrLater;

		public OsVersion()
		{
		}

		static OsVersion()
		{
			Version value = Environment.OSVersion.Version;
			// Only the major number counts here, so 6.0 gives true and 5.2 gives false.
			OsVersion.isNt6OrLater = (value.Major > 5);
			OsVersion.isNt7OrLater = (value.Major > 6);
			// A later major counts whatever its minor, so 7.2 and 10.0 both give true.
			OsVersion.isNt7Minor2OrLater = (value.Major > 7 || (value.Major == 7 && value.Minor > 1));
		}

		public static bool IsNt6OrLater()
		{
			return OsVersion.isNt6OrLater;
		}

		public static bool IsNt7OrLater()
		{
			return OsVersion.isNt7OrLater;
		}

		public static bool IsNt7Minor2OrLater()
		{
			return OsVersion.isNt7Minor2OrLater;
		}
	}
}

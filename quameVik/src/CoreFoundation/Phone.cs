/*
 * Finds the connected device whose identifier equals devIdnt in Device.DeviceIdentifierArray and
 * returns it as an IOSDevice, or returns null when none matches.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
using quameVik;
using quameVik.DeviceClient;

namespace quameVik.CoreFoundation
{
	[StandardModule]
	internal sealed class Phone
	{

		public static IOSDevice GetConnectediOSDevcie(DeviceIdentifier devIdnt)
		{
			foreach (DeviceIdentifier identifier in Device.DeviceIdentifierArray)
			{
				bool flag = !identifier.Equals(devIdnt);
				if (!flag)
				{
					return (IOSDevice)identifier.GetDevice;
				}
			}
			return null;
		}

	}
}

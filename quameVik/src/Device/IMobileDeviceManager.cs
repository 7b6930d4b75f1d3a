using System;
using System.Collections.Generic;

namespace quameVik.Device
{
	/// <summary>
	/// Devices can be looked up or removed by identifier, native reference or instance; each Remove
	/// reports success as a bool.
	/// </summary>
	public interface IMobileDeviceManager
	{
		event EventHandler<ConnectionChangedEventArgs> ConnectionChanged;
		event EventHandler<RecoveryConnectionChangedEventArgs> RecoveryConnectionChanged;

		List<iPhoneDevice> ConnectedDevices { get; }

		iPhoneDevice DeviceWithIdentifier(string identifier);
		iPhoneDevice DeviceWithDeviceRef(IntPtr deviceRef);
		bool RemoveDeviceWithIdentifier(string identifier);
		bool RemoveDeviceWithDeviceRef(IntPtr deviceRef);
		bool RemoveDeviceWithDeviceInstance(iPhoneDevice deviceInstance);
	}
}

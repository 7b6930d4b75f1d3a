/*
 * Contract for a device manager: consumers subscribe to ConnectionChanged, resolve a native device
 * reference to its wrapper, and read the list of connected devices.
 */
using System;
using System.Collections.Generic;

namespace quameVik.Device
{
	public interface IMobileDeviceManager
	{
        
        event ConnectionChangedEventHandler ConnectionChanged;
       
        iPhoneDevice DeviceWithDeviceRef(IntPtr deviceRef);
        
        List<iPhoneDevice> ConnectedDevices { get; }
    }
}

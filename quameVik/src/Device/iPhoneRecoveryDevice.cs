using System;
using quameVik.Device.Native;

namespace quameVik.Device
{
	/// <summary>
	/// 恢复模式下的设备
	/// </summary>
	public class iPhoneRecoveryDevice
	{
		private byte[] mRecoveryDevice;

		private string mSerialNumber = string.Empty;

		/// <summary>
		/// Keeps the callback's bytes; the native recovery calls are made on them.
		/// </summary>
		internal iPhoneRecoveryDevice(AMRecoveryModeDevice device)
		{
			mRecoveryDevice = device.data;
		}

		/// <summary>
		/// 序列号
		/// </summary>
		public string SerialNumber
		{
			get
			{
				// An empty value counts as not yet read, so a failed read is retried next time.
				if (string.IsNullOrEmpty(mSerialNumber))
				{
					IntPtr serial = MobileDeviceNative.AMRecoveryModeDeviceCopySerialNumber(mRecoveryDevice);
					if (serial != IntPtr.Zero)
					{
						mSerialNumber = CoreFoundation.ManagedTypeFromCFType(ref serial).ToString();
						CoreFoundation.CFRelease(serial);
					}
				}
				return mSerialNumber;
			}
		}

		/// <summary>
		/// 退出恢复模式：设为自动启动后重启设备
		/// </summary>
		public bool ExitRecoveryMode()
		{
			if (MobileDeviceNative.AMRecoveryModeDeviceSetAutoBoot(mRecoveryDevice, 1) != 0)
			{
				return false;
			}
			return MobileDeviceNative.AMRecoveryModeDeviceReboot(mRecoveryDevice) == 0;
		}
	}
}

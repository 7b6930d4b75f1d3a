namespace quameVik.Device
{
	/// <summary>
	/// Lockdown value keys. GetDeviceValue and SetDeviceValue send the member name itself as the
	/// key, so each name must match the device's key exactly.
	/// </summary>
	public enum DeviceInfoKey
	{
		ActivationState,
		BasebandGoldCertId,
		BasebandSerialNumber,
		BasebandVersion,
		BluetoothAddress,
		CPUArchitecture,
		DeviceColor,
		DeviceName,
		FirmwareVersion,
		HardwareModel,
		IntegratedCircuitCardIdentity,
		InternationalMobileEquipmentIdentity,
		InternationalMobileSubscriberIdentity,
		MLBSerialNumber,
		ModelNumber,
		PartitionType,
		PasswordProtected,
		PhoneNumber,
		ProductType,
		ProductVersion,
		RegionInfo,
		SerialNumber,
		TimeZone,
		TimeZoneOffsetFromUTC,
		UniqueChipID,
		UniqueDeviceID,
		Uses24HourClock,
		WiFiAddress
	}
}

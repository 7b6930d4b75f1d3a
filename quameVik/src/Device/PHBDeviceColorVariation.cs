namespace quameVik.Device
{
	/// <summary>
	/// Default is 0 and is distinct from Unknown, which is 3.
	/// </summary>
	public enum PHBDeviceColorVariation
	{ 
		/// <summary>
		/// https://developer.apple.com/iphone/library/documentation/MobileDevLibrary/Reference/phbiphone-specific.html 网址有解释
		/// </summary>
		Default = 0,

		Black =1 ,

		White = 2,

		Unknown =3,
	}
}

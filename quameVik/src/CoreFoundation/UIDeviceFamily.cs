namespace quameVik.CoreFoundation
{
	/// <summary>
	/// iPhoneAndiPad is 0, not iPhone|iPad, which would be 3.
	/// </summary>
	public enum UIDeviceFamily
	{
		Unknow = -1,

		iPhoneAndiPad = 0,

		/// <summary>
		/// 支持iPhone手机屏
		/// </summary>
		iPhone = 1,

		/// <summary>
		/// 支持iPad平板屏
		/// </summary>
		iPad =2
	}
}

namespace quameVik.Device
{
	/// <summary>
	/// Values are implicit from 0, so ApplicationSmil is the default and reordering changes every
	/// later number.
	/// </summary>
	public enum ContentType
	{
		/// <summary>
		/// smil文件
		/// </summary>
		ApplicationSmil,

		/// <summary>
		/// 声音文件
		/// </summary>
		AudioAmr,

		/// <summary>
		/// jpg图片格式
		/// </summary>
		ImageJpeg,

		/// <summary>
		/// png图片格式
		/// </summary>
		ImagePng,

		/// <summary>
		/// 文本
		/// </summary>
		TextPlain,

		/// <summary>
		/// html格式文本
		/// </summary>
		TextHtml,

		/// <summary>
		/// 视频文件3gpp格式
		/// </summary>
		Video3gpp
	}
}

namespace quameVik.Device
{
	/// <summary>
	/// Values are implicit, from Book as 0 to Photo as 5.
	/// </summary>
	public enum AssetType
	{
		/// <summary>
		/// 书本
		/// </summary>
		Book,

		/// <summary>
		/// 实时数据
		/// </summary>
		Data,

		/// <summary>
		/// 多媒体
		/// </summary>
		Media,
		
		/// <summary>
		/// 铃声,手机端接受带有ringtone的item之后自动转入铃声库
		/// </summary>
		Ringtone,

		/// <summary>
		/// 声音记录，归档后的语音记忆
		/// </summary>
		VoiceMemo,

		/// <summary>
		/// 照片
		/// </summary>
		Photo
	}
}

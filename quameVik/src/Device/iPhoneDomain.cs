namespace quameVik.Device
{
	/// <summary>
	/// 同步数据类名称
	/// </summary>
	public static class iPhoneDomain
	{
		public const string Notes = "com.apple.Notes";

		/// <summary>
		/// 本程序写入的作者名
		/// </summary>
		public const string quameVik = "quameVik";
	}

	/// <summary>
	/// 同步实体名称
	/// </summary>
	public static class iPhoneEntity
	{
		public const string NotesDatabaseName = "com.apple.notes.Note";
	}
}

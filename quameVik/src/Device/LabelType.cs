namespace quameVik.Device
{
	/// <summary>
	/// Values are implicit and positional, from Anniversary as 0 to Manager as 25, with None in the
	/// middle at 14. Inserting or reordering members shifts every later number, so any stored or
	/// compared integer changes meaning.
	/// </summary>
	public enum LabelType
	{
		/// <summary>
		/// 纪念日
		/// </summary>
		Anniversary,

		/// <summary>
		/// 生日
		/// </summary>
		Birthday,

		/// <summary>
		/// 移动电话
		/// </summary>
		Mobile,

		/// <summary>
		/// iPhone
		/// </summary>
		iPhone,

		/// <summary>
		/// 个人主页
		/// </summary>
		HomePage,

		/// <summary>
		/// 住宅
		/// </summary>
		Home,

		/// <summary>
		/// 工作
		/// </summary>
		Work,

		/// <summary>
		/// 主要
		/// </summary>
		Main,

		/// <summary>
		/// 住宅传真
		/// </summary>
		HomeFax,
		
		/// <summary>
		/// 工作传真
		/// </summary>
		WorkFax,
		
		/// <summary>
		/// 寻呼机
		/// </summary>
		Pager,

		/// <summary>
		/// 其他
		/// </summary>
		Other,

		/// <summary>
		/// 自定义
		/// </summary>
		Custom,

		/// <summary>
		/// 备注
		/// </summary>
		Note,

		/// <summary>
		/// 无
		/// </summary>
		None,

		/// <summary>
		/// 父母
		/// </summary>
		Parent,

		/// <summary>
		/// 兄弟
		/// </summary>
		Brother,

		/// <summary>
		/// 姐妹
		/// </summary>
		Sister,

		/// <summary>
		/// 母亲
		/// </summary>
		Mother,

		/// <summary>
		/// 父亲
		/// </summary>
		Father,

		/// <summary>
		/// 孩子
		/// </summary>
		Child,

		/// <summary>
		/// 朋友
		/// </summary>
		Friend,

		/// <summary>
		/// 配偶
		/// </summary>
		Spouse,

		/// <summary>
		/// 伙伴
		/// </summary>
		Partner,

		/// <summary>
		/// 助理
		/// </summary>
		Assistant,

		/// <summary>
		/// 经理
		/// </summary>
		Manager



	}
}

using System;

namespace quameVik.Components
{
	/// <summary>
	/// Normal is 0 and so the default format.
	/// </summary>
	public enum tbTextFormat
	{
		/// <summary>
		/// 常规字符处理算法
		/// </summary>
		Normal=0,
		/// <summary>
		/// 限制输入整数
		/// </summary>
		Integer=1,
		/// <summary>
		/// 限制输入单精度浮点
		/// </summary>
		Single=2,
		/// <summary>
		/// 限制输入手机号
		/// </summary>
		PhoneNumber=3
	}
}

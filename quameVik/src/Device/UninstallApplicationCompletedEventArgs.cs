using System;

namespace quameVik.Device
{
	/// <summary>
	/// 卸载应用程序完成事件参数
	/// </summary>
	public class UninstallApplicationCompletedEventArgs : EventArgs
	{
		private string mIdentifier;

		public UninstallApplicationCompletedEventArgs(string identifier)
		{
			mIdentifier = identifier;
		}

		/// <summary>
		/// 应用程序标识
		/// </summary>
		public string Identifier
		{
			get
			{
				return mIdentifier;
			}
		}
	}
}

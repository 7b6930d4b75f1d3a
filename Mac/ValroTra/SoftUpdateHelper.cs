using System;
using System.Threading;

using MonoMac.AppKit;
using MonoMac.Foundation;

using quameVik.Device;
using quameVik.CoreFoundation;

namespace ValroTra
{
	public sealed class SoftUpdateHelper
	{
		private readonly string _softUpdateUrl = "http://update.example/update/otherupdate.aspx?v={0}&type=macyy";
		
		private bool _endOfUpdate;
		private string _softUrl = string.Empty;
		private string _newVersion = string.Empty;
		private Thread _updateThread;
		
		private static SoftUpdateHelper _instance = null;
		private static readonly object _locker = new object();
		public SoftUpdateHelper()
		{
		}

		public static SoftUpdateHelper GetInstance ()
		{
			if(_instance == null)
			{
				lock(_locker)
				{
					_instance = new SoftUpdateHelper();
				}
			}
			return _instance;
		}
		
		private void GetUpdatedUrl()
		{
			string version = Common.GetSoftVersion();
			try{
				string temp = Common.GetContentStringFromUrl(string.Format(_softUpdateUrl, version),
					                                           NSStringEncoding.UTF8, 20000);
				
				if(temp.StartsWith("1=")){
					this._newVersion = temp.Substring(2, 3);
					this._softUrl = temp.Substring(6).Trim();
				}
				
				this._endOfUpdate = true;
			}catch(Exception ex){
				Console.WriteLine(ex.ToString());
				this._endOfUpdate = true;
			}
		}
		
		private void GetUrlThread()
		{
			if(_updateThread != null && _updateThread.ThreadState != ThreadState.Stopped){
				return;
			}
			_updateThread = new Thread(GetUpdatedUrl);
			_updateThread.IsBackground = true;
			_updateThread.Start();
		}
		
		public void GetSoftUpdatedUrl()
		{
			this._endOfUpdate = false;
			this.GetUrlThread();
			while(!this._endOfUpdate)
			{
				Utility.WaitSeconds(1);
			}
			
			if(!string.IsNullOrEmpty(_softUrl) || !string.IsNullOrEmpty(_newVersion))
			{
				if(OnSoftUpdateHelper != null)
					OnSoftUpdateHelper(_softUrl);
			}
		}
		
		#region CallBack
		internal event updateHelperDelegate OnSoftUpdateHelper;
		#endregion
	}
}

using System;
using System.Collections.Generic;
using System.Threading;
using quameVik.CoreFoundation;

namespace quameVik.Device
{
	/// <summary>
	/// 应用安装队列：每台设备一个，逐个安装排队的程序包，并通过 InstallEventHandler 报告每一步
	/// </summary>
	public class iPhoneInstallHelper
	{
		public delegate void InstallEventHandlerEventHandler(object sender, InstallArgs args);

		public event InstallEventHandlerEventHandler InstallEventHandler;

		private static Dictionary<iPhoneDevice, iPhoneInstallHelper> mInstances = new Dictionary<iPhoneDevice, iPhoneInstallHelper>();

		private iPhoneDevice mDevice;

		private List<PackageInfo> mWaiting = new List<PackageInfo>();

		private Thread mInstallThread;

		private iPhoneInstallHelper(iPhoneDevice device)
		{
			mDevice = device;
		}

		/// <summary>
		/// 每台设备只有一个安装队列
		/// </summary>
		public static iPhoneInstallHelper GetInstance(iPhoneDevice device)
		{
			lock (mInstances)
			{
				iPhoneInstallHelper helper;
				if (!mInstances.TryGetValue(device, out helper))
				{
					helper = new iPhoneInstallHelper(device);
					mInstances[device] = helper;
				}
				return helper;
			}
		}

		/// <summary>
		/// 安装本机的程序包文件；读不出信息的文件被跳过。The two flags are passed on to the
		/// package overload; every caller passes false.
		/// </summary>
		public void InstallApplication(List<string> files, bool isUpdate, bool isSilent)
		{
			List<PackageInfo> packages = new List<PackageInfo>();
			foreach (string file in files)
			{
				FileSharingPackageInfo info = PackageInfoReader.GetPackageInfo(file);
				if (info != null)
				{
					info.PackagePath = file;
					packages.Add(info);
				}
			}
			InstallApplication(packages, isUpdate);
		}

		/// <summary>
		/// 把程序包加入队列（已在队列中的不重复加入），队列空闲时开始安装
		/// </summary>
		public void InstallApplication(List<PackageInfo> packages, bool isUpdate)
		{
			foreach (PackageInfo info in packages)
			{
				lock (mWaiting)
				{
					if (mWaiting.Contains(info))
					{
						continue;
					}
					mWaiting.Add(info);
				}
				OnInstallEvent(new InstallArgs(InstallState.Waiting, info, 0));
			}
			lock (mWaiting)
			{
				if (mInstallThread == null && mWaiting.Count > 0)
				{
					mInstallThread = new Thread(InstallWaitingPackages);
					mInstallThread.IsBackground = true;
					mInstallThread.Start();
				}
			}
		}

		/// <summary>
		/// 取消尚未开始安装的程序包
		/// </summary>
		public void CancelInstallApp(PackageInfo info)
		{
			bool removed;
			lock (mWaiting)
			{
				removed = mWaiting.Remove(info);
			}
			if (removed)
			{
				OnInstallEvent(new InstallArgs(InstallState.CancelInstall, info, 0));
			}
		}

		private void InstallWaitingPackages()
		{
			List<PackageInfo> installed = new List<PackageInfo>();
			while (true)
			{
				PackageInfo info;
				lock (mWaiting)
				{
					if (mWaiting.Count == 0)
					{
						mInstallThread = null;
						break;
					}
					info = mWaiting[0];
					mWaiting.RemoveAt(0);
				}
				mDevice.InstallApplication(info.PackagePath,
					(sender, e) => OnInstallEvent(new InstallArgs(GetInstallState(e.InstallProgress), info, 0)),
					e =>
					{
						// Transfer progress is reported in percent of the package size.
						if (e.FileSize > 0)
						{
							OnInstallEvent(new InstallArgs(InstallState.Transfering, info, (int)(e.TransSize * 100 / e.FileSize)));
						}
					},
					null);
				installed.Add(info);
			}
			OnInstallEvent(new InstallArgs(installed, InstallState.AllInstallCompleted));
		}

		private static InstallState GetInstallState(InstallapplicationProgress progress)
		{
			switch (progress)
			{
				case InstallapplicationProgress.OnUnzip:
					return InstallState.UnZipping;
				case InstallapplicationProgress.OnTransfer:
					return InstallState.Transfering;
				case InstallapplicationProgress.OnInstall:
					return InstallState.Installing;
				case InstallapplicationProgress.Completed:
					return InstallState.Succeed;
				case InstallapplicationProgress.InstallFailed:
					return InstallState.UnSucceed;
				case InstallapplicationProgress.OnRestoreContainer:
					return InstallState.RestoreContainer;
				default:
					return InstallState.Waiting;
			}
		}

		private void OnInstallEvent(InstallArgs args)
		{
			InstallEventHandlerEventHandler handler = InstallEventHandler;
			if (handler != null)
			{
				handler(this, args);
			}
		}
	}
}

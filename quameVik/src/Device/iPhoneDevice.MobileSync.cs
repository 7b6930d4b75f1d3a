using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace quameVik.Device
{
	/// <summary>
	/// The mobile-sync steps the contact, note and bookmark classes call around SyncDataClass,
	/// SendDataClassRequest and SendDataClassMessage: each sends one message for the data class on
	/// the open mobile-sync connection and returns the device's reply.
	/// </summary>
	public partial class iPhoneDevice : DeviceFunction
	{
		/// <summary>
		/// 同步服务连接（未连接时为 0）
		/// </summary>
		internal int MobileSyncSocket
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mMobileSyncSocket;
			}
		}

		/// <summary>
		/// Tells the device that the computer is ready to send its changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal object SendAllChangesComplete(int handle, string dataClass)
		{
			return SendSyncMessage(handle, "SDMessageDeviceReadyToReceiveChanges", dataClass);
		}

		/// <summary>
		/// Ends the sync of the data class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal object SendOperationComplete(int handle, string dataClass)
		{
			return SendSyncMessage(handle, "SDMessageFinishSessionOnDevice", dataClass);
		}

		/// <summary>
		/// Ends the sync of the data class after the records of the given entities were read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal object FinishSyncDataClass(int handle, string dataClass, List<object> entityNames)
		{
			return SendOperationComplete(handle, dataClass);
		}

		/// <summary>
		/// Removes every record of the data class on the device.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal object ClearAllRecords(int handle, string dataClass)
		{
			return SendSyncMessage(handle, "SDMessageClearAllRecordsOnDevice", dataClass);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private object SendSyncMessage(int handle, string message, string dataClass)
		{
			object reply = null;
			List<object> command = new List<object>();
			command.Add(message);
			command.Add(dataClass);
			if (send_message_managed(handle, command))
			{
				reply = RuntimeHelpers.GetObjectValue(receive_message(handle));
			}
			return reply;
		}
	}
}

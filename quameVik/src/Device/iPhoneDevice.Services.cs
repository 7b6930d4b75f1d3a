/*
 * Opens, reuses and closes several device services over one iPhone connection, and sends them list
 * or dictionary messages. GetAfcByFileSharing keeps one file-sharing AFC handle per
 * HouseArrestType. The screenshot, sync and image-mounter services each keep a socket field that
 * its Start method fills through StartService only while the field is not positive, and that its
 * Close method stops and resets to 0. The screenshot and sync starts read one message and call
 * ExchangeVersion before any requests. Errors while parsing replies are caught and swallowed, so
 * callers see null or false.
 */
namespace quameVik.Device {
	using System;
	using System.Collections.Generic;
	using System.Data.SQLite;
	using System.Drawing;
	using System.IO;
	using System.IO.Ports;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using System.Windows.Forms;
	using quameVik.CoreFoundation;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;

	public partial class iPhoneDevice : DeviceFunction {
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IntPtr GetAfcByFileSharing(string bundleId, HouseArrestType type = HouseArrestType.None) {
			AfcInfo item = null;
			// The cached entry is returned as is only when its bundle ID matches exactly (binary,
			// case-sensitive) and its handle is non-zero. Otherwise the same entry is given the
			// new bundle ID and reconnected, so cached "A" followed by a request for "B" replaces
			// the first handle.
			if (this.mHouseArrestClients.ContainsKey(type)) {
				item = this.mHouseArrestClients[type];
				if (Operators.CompareString(item.bundleID, bundleId, false) == 0 && !PointersEqual(item.hAfc, IntPtr.Zero)) {
					return item.hAfc;
				}
				item.bundleID = bundleId;
			} else {
				item = new AfcInfo();
				item.bundleID = bundleId;
				this.mHouseArrestClients[type] = item;
			}
			// inSocket and hAfc are written by ref into the stored object, so the dictionary entry
			// is updated in place.
			CreateAfcByFileSharing(bundleId, ref item.inSocket, ref item.hAfc);
			return item.hAfc;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool StartScreenshot() {
			bool flag;
			// A positive socket means the service is already open, so repeated starts reuse it.
			if (this.mScreenshotSocket > 0) {
				return true;
			}
			flag = StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(245546), ref this.mScreenshotSocket, false);
			if (flag) {
				// The first message from the service is read and discarded before the version
				// exchange, which here always asks for 100.
				RuntimeHelpers.GetObjectValue(receive_message(this.mScreenshotSocket));
				this.ExchangeVersion(this.mScreenshotSocket, 100);
			}
			return flag;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CloseScreenshot() {
			if (this.mScreenshotSocket > 0) {
				SendDisconnect(this.mScreenshotSocket, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(245606));
				StopService(ref this.mScreenshotSocket);
			}
			// Reset even when nothing was open, so the next start always opens a fresh connection.
			this.mScreenshotSocket = 0;
			return true;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Image GetScreenshotImage() {
			Image image = null;
			// The lock keeps start, request and reply together so two callers cannot interleave
			// messages on the shared screenshot socket, and the finally block always releases it.
			object syncRoot = this.mScreenshotLock;
			ObjectFlowControl.CheckForSyncLockOnValueType(syncRoot);
			Monitor.Enter(syncRoot);
			try {
				if (this.StartScreenshot()) {
					Dictionary<object, object> dictionary;
					List<object> command;
					dictionary = new Dictionary<object, object>();
					dictionary.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(245662), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(245688));
					command = new List<object>();
					command.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(245726));
					command.Add(dictionary);
					if (CallSendMessage(this, this.mScreenshotSocket, command)) {
						object data = RuntimeHelpers.GetObjectValue(receive_message(this.mScreenshotSocket));
						try {
							if (data != null) {
								byte[] bytes;
								object info4;
								MemoryStream stream;
								// Takes the reply's element at index 1 by late binding, then gets
								// a byte array from it by a named member and decodes it as an
								// image. A reply of the wrong shape or bytes that are not an image
								// land in the catch, and null is returned.
								info4 = NewLateBinding.LateIndexGet(data, new object[] { 1 }, null);
								bytes = (byte[]) NewLateBinding.LateGet(info4, null, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(245776), new object[] { f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(245788) }, null, null, null);
								stream = new MemoryStream(bytes);
								image = (Image) CallImageFromStream(stream);
							}
						}
						catch (Exception exception1) {
							ProjectData.SetProjectError(exception1);
							ProjectData.ClearProjectError();
						}
					}
				}
			}
			finally {
				Monitor.Exit(syncRoot);
			}
			return image;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool StartImageMounter() {
			if (this.mImageMounterSocket > 0) {
				return true;
			}
			return StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(245820), ref this.mImageMounterSocket, false);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal bool CloseImageMounter() {
			Dictionary<object, object> dictionary;
			if (this.mImageMounterSocket > 0) {
				dictionary = new Dictionary<object, object>();
				dictionary.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(245898), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(245916));
				// The closing dictionary is sent without reading a reply before the service is
				// stopped.
				CallSendMessage(this, this.mImageMounterSocket, dictionary);
				StopService(ref this.mImageMounterSocket);
			}
			this.mImageMounterSocket = 0;
			return true;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SendMobileImageMounter(string strImagePath, string strImageSignature) {
			byte[] destinationArray;
			bool returnBool;
			Dictionary<object, object> dictionary;
			string strDestPath;
			string signaturePath;
			FileStream stream;
			// Both local files and the service are checked before anything is written to the
			// device.
			if (!File.Exists(strImagePath)) {
				return false;
			}
			if (!File.Exists(strImageSignature)) {
				return false;
			}
			if (!this.StartImageMounter()) {
				return false;
			}
			// The destination is a fixed prefix plus the image's file name, and the signature path
			// is a second prefix plus that destination.
			strDestPath = (string) CallConcatenateObject(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(245932), CallGetFileName(strImagePath));
			signaturePath = (string) CallConcatenateObject(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(245966), strDestPath);
			CheckFolderByAFC(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246004));
			// A failed copy returns here with the mounter service still open.
			if (!CopyToPhoneByAFC(strImagePath, strDestPath)) {
				return false;
			}
			returnBool = false;
			stream = new FileStream(strImageSignature, FileMode.Open, FileAccess.Read);
			try {
				// (Length − 1) + 1 equals Length, so an empty file gives an empty array, and
				// checked arithmetic throws OverflowException for files over int.MaxValue bytes.
				destinationArray = new byte[checked((int) (stream.Length - 1L) + 1)];
				CallFileStreamRead(stream, destinationArray, 0, destinationArray.Length);
			}
			finally {
				if (stream != null) {
					stream.Dispose();
				}
			}
			dictionary = new Dictionary<object, object>();
			dictionary.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246036), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246054));
			dictionary.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246078), signaturePath);
			dictionary.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246100), destinationArray);
			dictionary.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246132), f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246154));
			if (send_message_managed(this.mImageMounterSocket, dictionary)) {
				object objectValue = RuntimeHelpers.GetObjectValue(CallReceiveMessage(this, this.mImageMounterSocket));
				try {
					Dictionary<object, object> info6;
					info6 = (Dictionary<object, object>) objectValue;
					// Success needs the key to be present and its value to equal the expected
					// string. A reply that is not a dictionary fails the cast, is caught, and
					// leaves false.
					if (info6.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246176)) && Operators.ConditionalCompareObjectEqual(info6[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246192)], f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246208), false)) {
						returnBool = true;
					}
				}
				catch (Exception exception1) {
					ProjectData.SetProjectError(exception1);
					ProjectData.ClearProjectError();
				}
			}
			// Once the copy has succeeded, the mounter is closed after every send attempt, so the
			// next call reconnects.
			CloseImageMounter();
			return returnBool;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void DisableDeviceOption(string key) {
			bool flag;
			Dictionary<object, object> values;
			Dictionary<object, object> newValues;
			try {
				// The option counts as enabled if it is a dictionary whose flag entry is true or
				// the integer 1, or if it is any bare int or long. A bare 0 therefore still
				// triggers the write.
				object value = RuntimeHelpers.GetObjectValue(GetDeviceValue(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246228), key));
				flag = false;
				if (value is Dictionary<object, object>) {
					values = (Dictionary<object, object>) value;
					if (values.ContainsKey(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246292))) {
						if (values[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246326)] is bool) {
							if (Conversions.ToBoolean(values[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246360)])) {
								flag = true;
							}
						} else if (values[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246394)] is int && Conversions.ToInteger(values[f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246428)]) == 1) {
							flag = true;
						}
					}
				} else if (value is long || value is int) {
					flag = true;
				}
				if (flag) {
					newValues = new Dictionary<object, object>();
					// Writes the key back as false, then waits half a second before returning. Any
					// failure in reading or writing is swallowed.
					newValues.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246462), false);
					SetDeviceValue(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246496), key, newValues);
					Utility.WaitSeconds(0.5);
				}
			}
			catch (Exception exception1) {
				ProjectData.SetProjectError(exception1);
				ProjectData.ClearProjectError();
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool StartMobileSync(int verminor = 100) {
			bool flag;
			if (this.mMobileSyncSocket > 0) {
				return true;
			}
			// Unlike StartScreenshot, the version sent in the exchange is the caller's verminor.
			flag = StartService(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246560), ref this.mMobileSyncSocket, false);
			if (flag) {
				RuntimeHelpers.GetObjectValue(receive_message(this.mMobileSyncSocket));
				this.ExchangeVersion(this.mMobileSyncSocket, verminor);
			}
			return flag;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CloseMobileSync() {
			if (this.mMobileSyncSocket > 0) {
				SendDisconnect(this.mMobileSyncSocket, f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246604));
				StopService(ref this.mMobileSyncSocket);
			}
			this.mMobileSyncSocket = 0;
			return true;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal object ExchangeVersion(int handle, int version) {
			object obj2;
			List<object> command;
			obj2 = null;
			command = new List<object>();
			command.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246674));
			command.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246726));
			command.Add(version);
			if (send_message_managed(handle, command)) {
				obj2 = RuntimeHelpers.GetObjectValue(receive_message(handle));
			}
			return obj2;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal object SyncDataClass(int handle, string dataClass) {
			object obj2;
			List<object> command;
			DateTime anchor;
			string zone;
			obj2 = null;
			command = new List<object>();
			// The anchor is the local time plus five minutes, formatted and followed by a zone
			// suffix.
			anchor = DateAndTime.Now.AddMinutes(5.0);
			// Hours and minutes are left-padded to two digits. An offset of 8:00 gives "08" and
			// "00", and −5 hours gives "-5", which is already two characters and is not padded.
			zone = f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246754) + iPhoneHelper.TimeZone.Hours.ToString().PadLeft(2, '0') + iPhoneHelper.TimeZone.Minutes.ToString().PadLeft(2, '0');
			command.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246762));
			command.Add(dataClass);
			command.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246830));
			command.Add(anchor.ToString(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246840)) + zone);
			command.Add(106);
			command.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246882));
			// A failed send returns null without waiting for a reply.
			if (!send_message_managed(handle, command)) {
				return obj2;
			}
			obj2 = RuntimeHelpers.GetObjectValue(receive_message(handle));
			return obj2;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal object SendDataClassRequest(int handle, string dataClass) {
			object obj2;
			List<object> command;
			obj2 = null;
			command = new List<object>();
			command.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(246938));
			command.Add(dataClass);
			if (send_message_managed(handle, command)) {
				obj2 = RuntimeHelpers.GetObjectValue(CallReceiveMessage(this, handle));
			}
			return obj2;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal object SendDataClassMessage(int handle, string dataClass) {
			object obj2;
			List<object> command;
			obj2 = null;
			command = new List<object>();
			command.Add(f.JtMidv0XUB6QW9I6gvS.WVBxsgea6(247000));
			command.Add(dataClass);
			if (send_message_managed(handle, command)) {
				obj2 = RuntimeHelpers.GetObjectValue(CallReceiveMessage(this, handle));
			}
			return obj2;
		}
	}
}

/*
 * Carries length-prefixed property-list messages over a device socket and uses them for file and
 * app queries. In USB mode, bytes go through plain recv/send; in any other mode they go through
 * the SSL handle stored in mSocketInfos for that socket. receive_message reads a 4-byte big-endian
 * length and then the payload, parses it as a Core Foundation property list and returns a managed
 * object. send_message writes a binary plist with the same framing. GetSystemApps starts a
 * service, sends one Browse request and then reads replies until the list ends. The package
 * helpers update mFileSharingPackages and raise the install or uninstall events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;
using quameVik.Device.Native;

namespace quameVik.Device
{
	public partial class iPhoneDevice : DeviceFunction
	{
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public string ReadPlistFromPhone(string fileOnPhone)
		{
			string fileOnPC;
			string plist;

			plist = "";
			// The temp directory path is trimmed of any trailing backslash before one is appended,
			// so exactly one separator is used; the new GUID gives each call its own file name.
			fileOnPC = (SpecialDirectories.Temp.TrimEnd(Convert.ToChar("\\")) + "\\") + "63CCF9FE-5179-4aef-88BE-E15CA06EBD02" + Guid.NewGuid().ToString();
			// Returns the empty string when the device is not connected or the download fails, so
			// callers cannot tell these cases apart from an empty plist.
			if (!IsConnected) {
				return plist;
			}
			if (DownFromPhone(fileOnPhone, fileOnPC)) {
				plist = CoreFoundation.ReadPlist(fileOnPC);
			}
			return plist;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public object receive_message(int sock)
		{
			IntPtr thePacket;
			IntPtr plist;
			IntPtr buffer;
			IntPtr readByteAddress;
			IntPtr errorString;
			uint lengthOfPacket;
			uint packetLength;
			uint totalReceived;
			int bytesReceived;
			object result;

			if (sock < 0) {
				return null;
			}
			bytesReceived = -1;
			packetLength = 0;
			lengthOfPacket = 0;
			buffer = IntPtr.Zero;
			totalReceived = 0;

			if (mConnectMode == ConnectMode.USB) {
				// The header must arrive in a single 4-byte read; any shorter read returns null.
				bytesReceived = MobileDeviceNative.recv(sock, ref lengthOfPacket, 4, 0);
				if (bytesReceived != 4) {
					return null;
				}
				// Converts from network order, e.g. header bytes 00 00 01 00 give a 256-byte
				// payload.
				packetLength = MobileDeviceNative.ntohl(lengthOfPacket);
				// The upper bound keeps the later (int) casts for AllocCoTaskMem, recv and
				// CFDataCreate from going negative.
				if (packetLength == 0 || packetLength > int.MaxValue) {
					return null;
				}
				buffer = Marshal.AllocCoTaskMem((int)packetLength);
				if (buffer == IntPtr.Zero) {
					return null;
				}
				readByteAddress = buffer;
				// recv may return fewer bytes than asked, so the loop adds up partial reads and
				// moves the write pointer forward until the whole payload is in the buffer.
				while (totalReceived < packetLength) {
					bytesReceived = MobileDeviceNative.recv(sock, readByteAddress, (int)(packetLength - totalReceived), 0);
					if (bytesReceived < 0) {
						// Pushing the count past packetLength makes the equality test below fail,
						// so a socket error never leads to parsing.
						totalReceived = packetLength + 1;
						break;
					}
					// A zero-byte read ends the loop with totalReceived short of packetLength, so
					// the partial payload is dropped.
					if (bytesReceived == 0) {
						break;
					}
					totalReceived += (uint)bytesReceived;
					readByteAddress = new IntPtr(readByteAddress.ToInt64() + bytesReceived);
				}
			} else {
				// This is the same 4-byte framing as the USB branch, read through the SSL handle
				// kept for this MobileDeviceNative.
				bytesReceived = OpenSsl.SSL_read((int)mSocketInfos[sock].SecureIOContext, ref lengthOfPacket, 4);
				if (bytesReceived == 4) {
					packetLength = MobileDeviceNative.ntohl(lengthOfPacket);
					if (packetLength == 0 || packetLength > int.MaxValue) {
						return null;
					}
					buffer = Marshal.AllocCoTaskMem((int)packetLength);
					if (buffer == IntPtr.Zero) {
						return null;
					}
					readByteAddress = buffer;
					while (totalReceived < packetLength) {
						bytesReceived = OpenSsl.SSL_read((int)mSocketInfos[sock].SecureIOContext, readByteAddress, (int)(packetLength - totalReceived));
						if (bytesReceived < 0) {
							totalReceived = packetLength + 1;
							break;
						}
						if (bytesReceived == 0) {
							break;
						}
						totalReceived += (uint)bytesReceived;
						readByteAddress = new IntPtr(readByteAddress.ToInt64() + bytesReceived);
					}
				}
			}

			thePacket = IntPtr.Zero;
			plist = IntPtr.Zero;
			// Parsing happens only when the byte count matches the header exactly.
			if (totalReceived == packetLength) {
				thePacket = CoreFoundation.CFDataCreate(CoreFoundation.kCFAllocatorDefault, buffer, (int)packetLength);
				if (thePacket != IntPtr.Zero) {
					errorString = IntPtr.Zero;
					plist = CoreFoundation.CFPropertyListCreateFromXMLData(CoreFoundation.kCFAllocatorDefault, thePacket, CFPropertyListMutabilityOptions.kCFPropertyListImmutable, ref errorString);
					if (plist == IntPtr.Zero) {
						return null;
					}
				}
			}

			if (thePacket != IntPtr.Zero) {
				try {
					CoreFoundation.CFRelease(thePacket);
				} catch (Exception) {
				}
			}
			if (buffer != IntPtr.Zero) {
				Marshal.FreeCoTaskMem(buffer);
			}
			// Conversion runs before CFRelease because it reads the Core Foundation object that
			// plist still refers to.
			result = CoreFoundation.ManagedTypeFromCFType(ref plist);
			if (plist != IntPtr.Zero) {
				CoreFoundation.CFRelease(plist);
			}
			return result;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public bool send_message_managed(int sock, object dict)
		{
			IntPtr CFDictionaryRef;

			// Converts the managed value into a Core Foundation object so send_message can
			// serialise it; a null result from the conversion makes send_message return false.
			CFDictionaryRef = CoreFoundation.CFTypeFromManagedType(dict);
			return send_message(sock, CFDictionaryRef);
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public bool send_message(int sock, IntPtr message)
		{
			IntPtr writeStream;
			IntPtr errorString;
			IntPtr data;
			IntPtr message_data;
			int message_length;
			bool returnCode;
			uint bytesLen;
			int int32;

			if (sock < 0) {
				return false;
			}
			if (message == IntPtr.Zero) {
				return false;
			}
			returnCode = false;
			// A memory-backed stream collects the serialised bytes so their length is known before
			// anything is sent.
			writeStream = CoreFoundation.CFWriteStreamCreateWithAllocatedBuffers(IntPtr.Zero, IntPtr.Zero);
			if (writeStream == IntPtr.Zero) {
				return returnCode;
			}
			if (!CoreFoundation.CFWriteStreamOpen(writeStream)) {
				return returnCode;
			}
			errorString = IntPtr.Zero;
			// A result above zero means bytes were written; otherwise nothing is sent and false is
			// returned.
			if (CoreFoundation.CFPropertyListWriteToStream(message, writeStream, CFPropertyListFormat.kCFPropertyListBinaryFormat_v1_0, ref errorString) > 0) {
				// The copied CFData holds the written bytes and follows the Create/Copy ownership
				// rule, so it is released after sending.
				data = CoreFoundation.CFWriteStreamCopyProperty(writeStream, CoreFoundation.kCFStreamPropertyDataWritten);
				message_data = CoreFoundation.CFDataGetBytePtr(data);
				message_length = CoreFoundation.CFDataGetLength(data);
				// The length prefix goes out big-endian to match the ntohl decoding in
				// receive_message; int32 is 4 because bytesLen is a uint.
				bytesLen = MobileDeviceNative.htonl((uint)message_length);
				int32 = Marshal.SizeOf(bytesLen);
				if (mConnectMode == ConnectMode.USB) {
					// The && short-circuits, so the body is not sent if the header send falls
					// short, and a partial write of either part returns false.
					if (MobileDeviceNative.send(sock, ref bytesLen, int32, 0) == int32 && MobileDeviceNative.send(sock, message_data, message_length, 0) == message_length) {
						returnCode = true;
					}
				} else {
					if (OpenSsl.SSL_write((int)mSocketInfos[sock].SecureIOContext, ref bytesLen, int32) == int32) {
						if (OpenSsl.SSL_write((int)mSocketInfos[sock].SecureIOContext, message_data, message_length) == message_length) {
							returnCode = true;
						}
					}
				}
				CoreFoundation.CFRelease(data);
			}
			CoreFoundation.CFWriteStreamClose(writeStream);
			return returnCode;
		}

		/// <summary>
		/// 添加已安装程序列表
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private bool AddPackageInfo(string cfbLocation)
		{
			quameVik.CoreFoundation.FileSharingPackageInfo package;
			EventHandler<InstallApplicationCompletedEventArgs> handler;

			// Returns false without raising an event while the package dictionary is unset.
			if (mFileSharingPackages == null) {
				return false;
			}
			package = PackageInfoReader.GetPackageInfo(cfbLocation);
			// The indexer adds a new entry or replaces an existing one with the same package
			// identifier.
			mFileSharingPackages[package.Identifier] = package;
			// Copying the delegate to a local first means an unsubscribe between the null check
			// and Invoke cannot cause a null call.
			handler = InstallApplicationSucceedEvent;
			if (handler != null) {
				handler.Invoke(this, new InstallApplicationCompletedEventArgs(true, Identifier, package));
			}
			return true;
		}

		/// <summary>
		/// 删除已安装应用列表
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private bool RemovePackageInfo(string identifier)
		{
			EventHandler<UninstallApplicationCompletedEventArgs> handler;

			if (mFileSharingPackages == null) {
				return false;
			}
			if (mFileSharingPackages.ContainsKey(identifier)) {
				mFileSharingPackages.Remove(identifier);
			}
			// The event fires even when the identifier was not in the dictionary.
			handler = UninstallApplicationSucceedEvent;
			if (handler != null) {
				handler.Invoke(this, new UninstallApplicationCompletedEventArgs(identifier));
			}
			return true;
		}

		/// <summary>
		/// 获取系统和升级程序信息
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private Dictionary<object, object> GetSystemApps(bool systemApps)
		{
			int sock = 0;
			Dictionary<object, object> result;
			Dictionary<object, object> dictionary;
			Dictionary<object, object> pendingDict;
			ArrayList attributes;
			Dictionary<object, object> command;
			Array InstallResults;
			string zId;
			IEnumerator tempEnum;

			// Returns null only when the service cannot be started; after that, a failed send or
			// an empty reply still yields an empty dictionary.
			if (!StartService(HUB_SERVER_SBSERVICES, ref sock, false)) {
				return null;
			}
			result = new Dictionary<object, object>();
			Dictionary<object, object> dictionary2 = new Dictionary<object, object>();
			pendingDict = new Dictionary<object, object>();
			attributes = new ArrayList();
			attributes.Add("CFBundleIdentifier");
			// System apps get a short attribute list, and all other apps get the longer set of
			// version and metadata keys.
			if (systemApps) {
				attributes.Add("PlaceholderIcon");
				attributes.Add("ApplicationType");
			} else {
				attributes.Add("XITAppEnabled");
				attributes.Add("MinimumOSVersion");
				attributes.Add("VersionName");
				attributes.Add("VersionNumber");
				attributes.Add("iTunesMetadata");
				attributes.Add("ITSAppUsesNonExemptEncryption");
				attributes.Add("ApplicationSINF");
				attributes.Add("MinimumSupportedBuild");
				attributes.Add("GameCenter");
				attributes.Add("SdkVersion");
				attributes.Add("PLACEHOLDER_ATTRIBUTE");
			}
			pendingDict.Add("ApplicationAttributes", attributes);
			dictionary2.Add("ClientOptions", pendingDict);
			dictionary2.Add("Command", "Browse");
			if (send_message_managed(sock, dictionary2)) {
				while (true) {
					// The cast throws if a reply is not a dictionary; null or empty replies end
					// the loop.
					command = (Dictionary<object, object>)receive_message(sock);
					if (command == null || command.Count == 0) {
						break;
					}
					if (command.ContainsKey("Status") == false) {
						break;
					}
					string status = command["Status"].ToString();
					// "Complete" (compared without regard to case) marks the last reply; any other
					// status must be BrowseApplications with a CurrentList array, or the loop
					// stops.
					if (string.Compare(status, "Complete", true) == 0) {
						break;
					}
					if (string.Compare(status, "BrowseApplications", true) != 0 | command.ContainsKey("CurrentList") == false) {
						break;
					}
					if (command == null) {
						break;
					}
					if (command["CurrentList"] is Array == false) {
						break;
					}
					InstallResults = (Array)command["CurrentList"];
					if (InstallResults != null) {
						tempEnum = InstallResults.GetEnumerator();
						while (tempEnum.MoveNext()) {
							dictionary = (Dictionary<object, object>)tempEnum.Current;
							// Entries without CFBundleIdentifier are skipped, and a repeated
							// identifier keeps the later entry.
							if (dictionary.ContainsKey("CFBundleIdentifier") == false) {
							} else {
								zId = Conversions.ToString(dictionary["CFBundleIdentifier"]);
								result[zId] = dictionary;
							}
						}
					}
					Array.Clear(InstallResults, 0, InstallResults.Length);
					command.Clear();
					// Pumps the Windows Forms message queue between batches so the UI keeps
					// responding during a long browse.
					Application.DoEvents();
				}
			}
			// The service is stopped on every path after a successful start, including when the
			// send fails.
			StopService(ref sock);
			return result;
		}
	}
}

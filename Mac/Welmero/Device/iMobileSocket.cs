/*
 * Exchanges property-list messages over an already connected socket descriptor using libSystem
 * calls. Each message is a 4-byte big-endian length followed by that many bytes of plist data.
 * send_message_managed converts a managed object to a CF type and writes it in binary plist
 * format. receive_message reads the length, then the body, parses it and converts the result back
 * to a managed object. Close shuts down the read side and then closes the descriptor.
 */
using System;
using System.Runtime.InteropServices;

namespace Welmero.Device
{
	internal class iMobileSocket
	{
		[DllImport("/usr/lib/libSystem.B.dylib", SetLastError = true)]
		static extern int close(uint sock);
		
		[DllImportAttribute("/usr/lib/libSystem.B.dylib", EntryPoint="send", SetLastError=true)]
		static extern int sendPtr(int sock, nint buff, int len, int flags);
		
		[DllImportAttribute("/usr/lib/libSystem.B.dylib", EntryPoint="send", SetLastError=true)]
		static extern int sendValue(int sock, ref uint buff, int len, int flags);
		
		[DllImportAttribute("/usr/lib/libSystem.B.dylib", EntryPoint="recv", SetLastError=true)]
		static extern int recvPtr(uint sock, nint datas, int len, int flags);
		
		[DllImportAttribute("/usr/lib/libSystem.B.dylib", EntryPoint="recv", SetLastError=true)]
		static extern int recvValue(uint sock, ref uint buff, int len, int flags);
		
		[DllImport("/usr/lib/libSystem.B.dylib", SetLastError = true)]
		static extern int shutdown(uint sock, int how);

		/// <summary>
		/// htonl and ntohl convert the length prefix between host order and network (big-endian)
		/// order.
		/// </summary>
		[DllImport("/usr/lib/libSystem.B.dylib", SetLastError = true)]
		static extern uint htonl(uint length);
		
		[DllImport("/usr/lib/libSystem.B.dylib", SetLastError = true)]
		static extern uint ntohl(uint length);
		
		
		~iMobileSocket()
		{
		}
		
		public static bool send_message_managed(int sock, Object message)
		{
			nint ptrMsg = CoreFoundation.CFTypeFromManagedType(message);
			return SendMessage(sock, ptrMsg);
		}

	  static bool SendMessage (int sock, nint ptrMsg)
      {
        // A negative descriptor or a zero message handle returns false before any stream is
        // created.
        if( sock < 0 || ptrMsg == IntPtr.Zero ) 
			return false;
        nint writestream = CoreFoundation.CFWriteStreamCreateWithAllocatedBuffers (CoreFoundation.kCFAllocatorDefault, CoreFoundation.kCFAllocatorDefault);
        if( writestream == IntPtr.Zero) 
			return false;
		
        if (!CoreFoundation.CFWriteStreamOpen (writestream))
			return false;
        nint error = IntPtr.Zero;

        // A result greater than zero means bytes were written to the memory stream.
        if (CoreFoundation.CFPropertyListWriteToStream (ptrMsg, writestream, CoreFoundation.CFPropertyListFormat.kCFPropertyListBinaryFormat_v1_0, ref error) > 0) {
          nint stream_data0 = CoreFoundation.EnumToCFStreamPropertyDataWritten ();
          nint stream_data = CoreFoundation.CFWriteStreamCopyProperty (writestream, stream_data0);
          int length = CoreFoundation.DataLength (stream_data);   

          // Example: a 300-byte plist produces a header sent as the bytes 00 00 01 2C.
          uint networklength = htonl ((uint)length);
          // Each send must transfer its full count, and a short send counts as failure. Because of
          // the &&, the body is not sent when the header send fails.
          if (sendValue (sock, ref networklength, Marshal.SizeOf (networklength), 0) == Marshal.SizeOf (networklength) && 
                sendPtr (sock, CoreFoundation.CFDataGetBytePtr (stream_data), length, 0) == length) {
					return true;
          }
        }
        CoreFoundation.CFWriteStreamClose (writestream);
		return false;
      }

		public static object receive_message (int sock)
		{ 
			// Descriptor 0 is rejected here, although SendMessage accepts it.
			if (sock <= 0)
				return null;

			int len = -1;
			uint blen = 0;

			do{
				// The loop retries only while recv fails with an interrupt or would-block error. A
				// read of fewer than 4 bytes returns null.
				len = recvValue((uint)sock, ref blen, 4, 0);
			}while( len < 0 && (Marshal.GetLastWin32Error() == 4 /* EINTR */ || Marshal.GetLastWin32Error() == 35 /* EAGAIN */) );
		
			if (len != 4) 
				return null;

			blen = ntohl (blen);
			// Values above int.MaxValue are rejected because the allocation size is an int. Zero
			// is rejected as an empty message.
			if (blen <= 0 || blen > int.MaxValue)
				return null;
					
			// allocate buffer and receive it
			nint content = Marshal.AllocCoTaskMem((int)blen);
			if (content == IntPtr.Zero)
			  return null;
		
			uint curLen = 0;
			IntPtr curPtr = content;
			while(curLen < blen)
			{
				// recv may return fewer bytes than requested, so the pointer and count advance
				// until blen bytes have arrived.
				len = recvPtr((uint)sock, curPtr, (int) (blen - curLen), 0);
				if(len <= 0)
				{
					// blen + 1 both ends the loop and makes the curLen == blen check below fail,
					// so a closed or failed read leaves reply at zero.
					curLen = blen + 1;
				}else
				{
					curPtr = new IntPtr(curPtr.ToInt64() + len);
					curLen += ((uint)len);
				}
			}
			nint reply = IntPtr.Zero;
			nint xml = IntPtr.Zero;
		
			if (curLen == blen)  {
				// convert xml data into a property list (plist)
				xml = CoreFoundation.CFDataCreate (CoreFoundation.kCFAllocatorDefault , content, (int)blen);
				if (xml != IntPtr.Zero) {
					nint err = IntPtr.Zero;
					// The bytes are copied into CFData and parsed as an immutable property list.
					reply = CoreFoundation.CFPropertyListCreatePtrFromXMLData (CoreFoundation.kCFAllocatorDefault, xml, CoreFoundation.CFPropertyListMutabilityOptions.kCFPropertyListImmutable, ref err);
					if (reply == IntPtr.Zero) {
						Console.WriteLine ("Could not convert raw xml into a dictionary: {0}", err);
						return null;
					}
				}
			}

			if(content != IntPtr.Zero)
				Marshal.FreeCoTaskMem (content);

			Object result = CoreFoundation.ManagedTypeFromCFType(ref reply);
			
			// The parsed reference is released only after the managed conversion.
			if(reply != IntPtr.Zero)
				CoreFoundation.CFRelease(reply);
			
			return result;
		}
		
		public static bool Close(int sock)
		{
			if(sock <= 0){
				return false;
			}
			// The value 0 is SHUT_RD. close runs only after shutdown succeeds.
			if (shutdown((uint)sock, 0) != 0)
				return false;
			
			return (close((uint)sock) == 0);
		}
	}
}

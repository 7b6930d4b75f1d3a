using System;
using System.Runtime.InteropServices;

namespace quameVik.Device
{
	/// <summary>
	/// The SSL reads and writes of the Wi-Fi connection mode: the secure context of a service
	/// connection is an OpenSSL session.
	/// </summary>
	internal static class OpenSsl
	{
		[DllImport("ssleay32.dll", EntryPoint = "SSL_read", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SSL_read(int ssl, ref uint buffer, int length);

		[DllImport("ssleay32.dll", EntryPoint = "SSL_read", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SSL_read(int ssl, IntPtr buffer, int length);

		[DllImport("ssleay32.dll", EntryPoint = "SSL_write", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SSL_write(int ssl, ref uint buffer, int length);

		[DllImport("ssleay32.dll", EntryPoint = "SSL_write", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SSL_write(int ssl, IntPtr buffer, int length);
	}
}

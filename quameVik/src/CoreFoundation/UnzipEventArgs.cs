/*
 * Holds the state of one unzip step between the code that raises an unzip event and its handler.
 * The source path, target path and whether the file is already unzipped are fixed when the object
 * is built. MustUnzip and CancelUnzip can be written, so a handler can change them and the raiser
 * can read its decision back through Utility.GetMustUnzip and Utility.GetCancelUnzip.
 */
using System;
using System.Runtime.CompilerServices;

namespace quameVik.CoreFoundation
{
	public class UnzipEventArgs : EventArgs
	{
		private bool m_MustUnzip;

		/// <summary>
		/// The constructor never sets this field, so it is false until a handler sets CancelUnzip.
		/// </summary>
		private bool m_CancelUnzip;

		private string m_sourceFile;

		private string m_targetFile;

		private bool m_UnZiped;

		public UnzipEventArgs(string sourcefile, string targetfile, bool mustUnzip, bool unziped)
		{
			m_sourceFile = sourcefile;
			m_targetFile = targetfile;
			m_MustUnzip = mustUnzip;
			m_UnZiped = unziped;
		}

		public string sourceFile
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_sourceFile;
			}
		}

		public string targetFile
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_targetFile;
			}
		}

		public bool UnZiped
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_UnZiped;
			}
		}

		public bool MustUnzip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_MustUnzip;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_MustUnzip = value;
			}
		}

		/// <summary>
		/// After the handler has run, the raiser reads this value back to learn whether the unzip
		/// was called off.
		/// </summary>
		public bool CancelUnzip
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_CancelUnzip;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_CancelUnzip = value;
			}
		}
	}
}

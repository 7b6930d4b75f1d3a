/*
 * Extends PackageInfo with per-app storage details: a container path, a native handle, an
 * application path, a metadata-loaded flag and two byte counts. Each byte count keeps a matching
 * display string, made by Utility.FormatFileSize inside its setter. That way the text and the
 * number change together, and the display properties need no setter of their own.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
namespace quameVik.CoreFoundation
{
	public class FileSharingPackageInfo : PackageInfo
	{
		/// <summary>
		/// Typed as object but stored as a string: the setter passes any value through
		/// Conversions.ToString, so reading it back gives a string, not the object that was
		/// assigned.
		/// </summary>
		public object ContainerPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.containerPath;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.containerPath = Conversions.ToString(value);
			}
		}
		public IntPtr HAfc
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.afcHandle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.afcHandle = value;
			}
		}
		public long AppDiskUsage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.appDiskUsage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.appDiskUsage = value;
				// The display text is refreshed only here, so AppDiskUsageDisplay stays null until
				// this setter first runs.
				this.appDiskUsageDisplay = Utility.FormatFileSize(value);
			}
		}
		public string AppDiskUsageDisplay
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.appDiskUsageDisplay;
			}
		}
		public long AppDocomentDiskUsage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.appDocumentDiskUsage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.appDocumentDiskUsage = value;
				// Kept in step with the number the same way, so the display string is null until a
				// value is set.
				this.appDocumentDiskUsageDisplay = Utility.FormatFileSize(value);
			}
		}
		public string AppDocomentDiskUsageDisplay
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.appDocumentDiskUsageDisplay;
			}
		}
		public string ApplicationPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.applicationPath;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.applicationPath = value;
			}
		}
		public bool HasLoadiTunesMetadata
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.hasLoadiTunesMetadata;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.hasLoadiTunesMetadata = value;
			}
		}
		private string containerPath;
		/// <summary>
		/// The class only stores this handle and never opens or releases it.
		/// </summary>
		private IntPtr afcHandle;
		private long appDiskUsage;
		private string appDiskUsageDisplay;
		private long appDocumentDiskUsage;
		private string appDocumentDiskUsageDisplay;
		private string applicationPath;
		private bool hasLoadiTunesMetadata;
	}
}

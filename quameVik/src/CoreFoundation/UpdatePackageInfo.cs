/*
 * Extends PackageInfo with the version a package had before an update, as both a version string
 * and an integer id. The two are set separately, and nothing here keeps them consistent with each
 * other.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
namespace quameVik.CoreFoundation
{
	public class UpdatePackageInfo : PackageInfo
	{
		public string OldVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.oldVersion;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.oldVersion = value;
			}
		}
		public int OldVersionId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.oldVersionId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.oldVersionId = value;
			}
		}
		private string oldVersion;
		private int oldVersionId;
	}
}

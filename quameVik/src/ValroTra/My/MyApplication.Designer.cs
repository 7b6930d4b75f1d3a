using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic.ApplicationServices;
using System.Runtime.CompilerServices;

namespace ValroTra.My
{
	[GeneratedCode("MyTemplate", "8.0.0.0")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class MyApplication : ApplicationBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerNonUserCode]
		public MyApplication()
		{
		}
	}
}

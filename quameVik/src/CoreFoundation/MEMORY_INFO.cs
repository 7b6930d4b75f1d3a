namespace quameVik.CoreFoundation
{
	/// <summary>
	/// Fields are laid out sequentially in declaration order; keep that order for marshaling.
	/// </summary>
	public struct MEMORY_INFO
	{
		public uint dwLength;
		public uint dwMemoryLoad;
		public uint dwTotalPhys;
		public uint dwAvailPhys;
		public uint dwTotalPageFile;
		public uint dwAvailPageFile;
		public uint dwTotalVirtual;
		public uint dwAvailVirtual;
	}


}

namespace quameVik.Components
{
	/// <summary>
	/// Values 0 to 2 follow the order of Windows Forms BorderStyle; FixedLine (3) has no
	/// counterpart there.
	/// </summary>
	public enum tbBorderStyle
	{
		None=0,
		FixedSingle=1,
		Fixed3D=2,
		FixedLine=3	
	}
}

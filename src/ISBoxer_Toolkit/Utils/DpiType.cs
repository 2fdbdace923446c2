namespace ISBoxer_Toolkit.Utils
{
	/// <summary>
	/// Which DPI value of a monitor to ask for. The value is that of the Windows
	/// MONITOR_DPI_TYPE enumeration (Effective = MDT_EFFECTIVE_DPI).
	/// </summary>
	public enum DpiType
	{
		Effective = 0,
	}
}

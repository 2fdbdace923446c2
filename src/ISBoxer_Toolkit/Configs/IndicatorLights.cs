namespace ISBoxer_Toolkit.Configs
{
	/// <summary>
	/// A keyboard indicator light.
	/// </summary>
	public enum IndicatorLights
	{
		None = 0,
		NumLock,
		CapsLock,
		ScrollLock
	}
}

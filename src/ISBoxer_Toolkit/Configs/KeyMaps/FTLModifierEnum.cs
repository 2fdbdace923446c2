namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	/// <summary>
	/// A modifier key that can be added to Keystrokes (FTL: For The Leader).
	/// </summary>
	public enum FTLModifierEnum
	{
		LAlt,
		RAlt,
		LCtrl,
		RCtrl,
		LShift,
		RShift
	}
}

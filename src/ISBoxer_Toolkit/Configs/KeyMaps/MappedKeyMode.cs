namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	/// <summary>
	/// When a Mapped Key advances to its next Step. Default takes the Key Map's mode.
	/// </summary>
	public enum MappedKeyMode
	{
		Default = 0,
		OnRelease,
		OnPressAndRelease
	}
}

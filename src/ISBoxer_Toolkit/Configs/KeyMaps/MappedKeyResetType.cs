namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	/// <summary>
	/// When a Mapped Key goes back to its first Step.
	/// </summary>
	public enum MappedKeyResetType
	{
		Never = 0,
		FromFirstPress
	}
}

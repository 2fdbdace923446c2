namespace ISBoxer_Toolkit
{
	/// <summary>
	/// The configuration styles of the Quick Setup Wizard.
	/// </summary>
	public enum QSWStyleEnum
	{
		Minimal,
		NonBroadcasting,
		GenericBroadcasting,
		StandardMMO,
		StandardActionRPG,
		ProMMO
	}
}

namespace ISBoxer_Toolkit
{
	/// <summary>
	/// How the Quick Setup Wizard makes the other characters follow and assist.
	/// </summary>
	public enum QSWFollowAssistModeEnum
	{
		DirectFTL,
		DirectMain,
		DirectSlot,
		TargetPartyLeader,
		TargetSlot,
		WoWMacro
	}
}

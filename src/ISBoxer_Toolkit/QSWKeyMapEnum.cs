namespace ISBoxer_Toolkit
{
	/// <summary>
	/// The standard Key Maps that the Quick Setup Wizard can generate.
	/// </summary>
	public enum QSWKeyMapEnum
	{
		None = 0,
		Standard_AlwaysOn,
		Standard_BaseHotkeys,
		Standard_Combat,
		Standard_CombatBroadcast,
		Standard_CombatBroadcastHotkeys,
		Standard_CustomHotkeys,
		Standard_NonCombat,
		Standard_Party,
		Standard_ROTMG,
		Standard_Toggles,
		Standard_WoW,
		Pro_ClassSpecific,
		Pro_CombatHotkeys,
		Pro_VirtualCombat
	}
}

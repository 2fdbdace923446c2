namespace ISBoxer_Toolkit.Configs.MenuMan
{
	/// <summary>
	/// How a menu template lays out its buttons.
	/// </summary>
	public enum TemplateType
	{
		Grid = 0,
		Radial,
		XML
	}
}

namespace ISBoxer_Toolkit.Configs.MenuMan
{
	/// <summary>
	/// An owner (Character, Character Set) of Menu instances.
	/// </summary>
	public interface IMenuInstances
	{
	}
}

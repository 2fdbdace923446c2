namespace ISBoxer_Toolkit.Configs
{
	/// <summary>
	/// Base of the references that are stored by name and resolved to the object when used.
	/// </summary>
	public abstract class ISBoxerLooseRef
	{
	}
}

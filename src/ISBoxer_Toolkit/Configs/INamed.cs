namespace ISBoxer_Toolkit.Configs
{
	/// <summary>
	/// An object known by a name.
	/// </summary>
	public interface INamed
	{
		string Name { get; }
	}
}

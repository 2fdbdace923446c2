namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	/// <summary>
	/// An action that is sent to a Target (e.g. "self", "all", a slot or a group).
	/// </summary>
	public interface IHasATarget
	{
		string Target { get; }
	}
}

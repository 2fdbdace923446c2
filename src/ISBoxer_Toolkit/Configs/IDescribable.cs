namespace ISBoxer_Toolkit.Configs
{
	/// <summary>
	/// An object with a description that pages can show.
	/// </summary>
	public interface IDescribable
	{
		string Description { get; }
	}
}

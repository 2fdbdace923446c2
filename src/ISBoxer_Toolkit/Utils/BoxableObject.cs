namespace ISBoxer_Toolkit.Utils
{
	/// <summary>
	/// An object that can write itself out as text for the clipboard or a file. Box is one: its
	/// Serialize gives the XML of the whole envelope.
	/// </summary>
	public interface BoxableObject
	{
		string Serialize();
	}
}

namespace ISBoxer_Toolkit.Configs
{
	/// <summary>
	/// An object that can be imported (pasted, loaded from a file) into the Toolkit Profile.
	/// </summary>
	public interface IImportable
	{
		/// <summary>
		/// Adds the object to the profile, dealing with a name conflict.
		/// </summary>
		/// <returns>false if the import process should be stopped, true otherwise</returns>
		bool OnImported();
	}
}

/*
 * Three-way switch value. Off is 0, so it is the default.
 */
namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	public enum OnOffToggle
	{
		Off = 0,
		On,
		Toggle
	}
}

/*
 * Three-state setting of Off, On or Allow, with Off as the zero default.
 */
namespace ISBoxer_Toolkit.Configs
{
	public enum OnOffAllow
	{
		Off = 0,
		On,
		Allow
	}
}

/*
 * Enumerates G15 light choices, from None at zero to MR at four.
 */
namespace ISBoxer_Toolkit.Configs
{
	public enum G15Lights
	{
		None = 0,
		M1 = 1,
		M2 = 2,
		M3 = 3,
		MR = 4
	}
}

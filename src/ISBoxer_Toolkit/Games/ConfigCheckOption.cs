namespace ISBoxer_Toolkit.Games
{
	/// <summary>
	/// How a game configuration check treats a file that needs changes. Ask, AskFix and Prompt
	/// are one value under the names the different game helpers use: show a
	/// ConfigFileUpdatePrompt. It is the default, so an unset option asks.
	/// </summary>
	public enum ConfigCheckOption
	{
		Ask = 0,
		AskFix = Ask,
		Prompt = Ask,
		AutoFix,
		DontFix,
	}
}

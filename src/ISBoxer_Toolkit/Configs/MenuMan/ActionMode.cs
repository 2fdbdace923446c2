namespace ISBoxer_Toolkit.Configs.MenuMan
{
	/// <summary>
	/// When a menu button performs its Actions: on press, on release, or split (press and release).
	/// </summary>
	public enum ActionMode
	{
		OnPress,
		OnRelease,
		Split
	}
}

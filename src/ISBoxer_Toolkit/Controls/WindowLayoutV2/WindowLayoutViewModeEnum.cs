namespace ISBoxer_Toolkit.Controls.WindowLayoutV2
{
	/// <summary>
	/// View shows the regions; Edit also lets the mouse move and resize them.
	/// </summary>
	public enum WindowLayoutViewModeEnum
	{
		View,
		Edit,
	}
}

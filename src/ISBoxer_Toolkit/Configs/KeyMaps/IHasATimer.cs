namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	/// <summary>
	/// An action that can run on a timer from an Action Timer Pool.
	/// </summary>
	public interface IHasATimer
	{
		ActionTimer ActionTimer { get; set; }
	}
}

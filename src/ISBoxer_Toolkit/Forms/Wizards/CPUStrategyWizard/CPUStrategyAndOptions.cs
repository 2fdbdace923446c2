namespace ISBoxer_Toolkit.Forms.Wizards.CPUStrategyWizard
{
	/// <summary>
	/// One choice offered by the CPU strategy page: a strategy with the settings it is applied
	/// with (strategy.Strategy.Apply(slots, strategy.Options)).
	/// </summary>
	public class CPUStrategyAndOptions
	{
		public CPUStrategy Strategy { get; set; }
		public CPUStrategyOptions Options { get; set; }

		public override string ToString()
		{
			return Strategy != null ? Strategy.Name : string.Empty;
		}
	}
}

namespace ISBoxer_Toolkit.Forms.Wizards.CPUStrategyWizard
{
	/// <summary>
	/// The settings a CPU strategy is applied with: frame rate limits, the machine's processors,
	/// and which slot (if any) gets cores of its own.
	/// </summary>
	public class CPUStrategyOptions
	{
		public int ForegroundFPS { get; set; }
		public int BackgroundFPS { get; set; }

		/// <summary>
		/// Logical processors of the computer the Character Set runs on.
		/// </summary>
		public int ProcessorCount { get; set; }

		/// <summary>
		/// True when each physical core shows up as two logical processors (1+2, 3+4, ...).
		/// </summary>
		public bool UseHyperThreading { get; set; }

		/// <summary>
		/// Index of the slot that gets cores of its own, or -1 for none.
		/// </summary>
		public int MasterSlot { get; set; }

		/// <summary>
		/// How many physical cores the master slot gets to itself.
		/// </summary>
		public int DedicatedCPU { get; set; }

		/// <summary>
		/// Physical cores: half the logical processors with hyperthreading, at least one.
		/// </summary>
		public int PhysicalCores
		{
			get
			{
				int n = UseHyperThreading ? ProcessorCount / 2 : ProcessorCount;
				return n < 1 ? 1 : n;
			}
		}
	}
}

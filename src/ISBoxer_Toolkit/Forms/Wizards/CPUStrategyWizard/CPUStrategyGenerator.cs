using System;
using System.Collections.Generic;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Forms.Wizards.CPUStrategyWizard
{
	/// <summary>
	/// Offers the CPU strategies for a Character Set, each with options built from the settings
	/// here (frame rates, master slot, dedicated cores, hyperthreading) and the processor count
	/// of the set's computer.
	/// </summary>
	public class CPUStrategyGenerator
	{
		public CPUStrategyGenerator(CharacterSet characterSet)
		{
			this.CharacterSet = characterSet;
			this.ForegroundFPS = 60;
			this.BackgroundFPS = 30;
			this.DedicatedCPU = 1;
			this.MasterSlot = 0;
		}

		public CharacterSet CharacterSet { get; set; }

		/// <summary>
		/// The control that shows the strategies offered here.
		/// </summary>
		public ISBoxer_Toolkit.Controls.CPUStrategyControl Control { get; set; }

		public int ForegroundFPS { get; set; }
		public int BackgroundFPS { get; set; }

		/// <summary>
		/// Physical cores given to the master slot alone.
		/// </summary>
		public int DedicatedCPU { get; set; }

		/// <summary>
		/// Index of the master slot, or -1 for none.
		/// </summary>
		public int MasterSlot { get; set; }

		/// <summary>
		/// Null when unknown, which counts as off.
		/// </summary>
		public bool? UseHyperThreading { get; set; }

		/// <summary>
		/// Logical processors of the Character Set's computer, or of this machine when the set has
		/// no computer.
		/// </summary>
		public int ProcessorCount
		{
			get
			{
				if (CharacterSet != null && CharacterSet.Computer != null && CharacterSet.Computer.ProcessorCount > 0)
					return CharacterSet.Computer.ProcessorCount;
				return Environment.ProcessorCount;
			}
		}

		public CPUStrategyOptions GenerateOptions()
		{
			return new CPUStrategyOptions()
			{
				ForegroundFPS = ForegroundFPS,
				BackgroundFPS = BackgroundFPS,
				ProcessorCount = ProcessorCount,
				UseHyperThreading = UseHyperThreading == true,
				MasterSlot = MasterSlot,
				DedicatedCPU = DedicatedCPU,
			};
		}

		/// <summary>
		/// The strategies to choose from, each with its own copy of the current options. The
		/// dedicated-core strategy is offered only with a master slot and enough cores for it.
		/// </summary>
		public List<CPUStrategyAndOptions> GenerateStrategies()
		{
			List<CPUStrategyAndOptions> list = new List<CPUStrategyAndOptions>();
			list.Add(new CPUStrategyAndOptions() { Strategy = new CPUStrategy(CPUStrategy.StrategyType.SharedCores), Options = GenerateOptions() });

			CPUStrategyOptions options = GenerateOptions();
			if (options.PhysicalCores > 1)
			{
				list.Add(new CPUStrategyAndOptions() { Strategy = new CPUStrategy(CPUStrategy.StrategyType.CorePerSlot), Options = options });
				if (MasterSlot >= 0 && DedicatedCPU > 0 && options.PhysicalCores > DedicatedCPU)
					list.Add(new CPUStrategyAndOptions() { Strategy = new CPUStrategy(CPUStrategy.StrategyType.DedicatedMaster), Options = GenerateOptions() });
			}
			return list;
		}
	}
}

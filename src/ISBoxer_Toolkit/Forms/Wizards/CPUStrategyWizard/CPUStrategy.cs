using System.Collections.Generic;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Forms.Wizards.CPUStrategyWizard
{
	/// <summary>
	/// A way of assigning CPU cores and frame rate limits to the slots of a Character Set.
	/// </summary>
	public class CPUStrategy
	{
		public enum StrategyType
		{
			/// <summary>Every window may run on every core.</summary>
			SharedCores,
			/// <summary>Windows are spread one per core, round-robin.</summary>
			CorePerSlot,
			/// <summary>The master window gets cores of its own; the others share the rest.</summary>
			DedicatedMaster,
		}

		public CPUStrategy(StrategyType type)
		{
			this.Type = type;
		}

		public StrategyType Type { get; private set; }

		public string Name
		{
			get
			{
				switch (Type)
				{
					case StrategyType.CorePerSlot:
						return "One CPU core per window";
					case StrategyType.DedicatedMaster:
						return "Dedicated CPU core(s) for the main window";
					default:
						return "All windows share all CPU cores";
				}
			}
		}

		public string Description
		{
			get
			{
				switch (Type)
				{
					case StrategyType.CorePerSlot:
						return "Each window is assigned its own CPU core, in slot order; with more windows than cores, cores are reused from the first. The main window, if any, keeps its dedicated core(s) to itself.";
					case StrategyType.DedicatedMaster:
						return "The main window gets dedicated CPU core(s); every other window shares the remaining cores.";
					default:
						return "No CPU core assignments are made; only the foreground and background frame rate limits are applied.";
				}
			}
		}

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Logical processors (1-based, as Slot.CPUCores holds them) of a physical core (0-based).
		/// </summary>
		static void AddCore(List<uint> cores, int physicalCore, CPUStrategyOptions options)
		{
			if (options.UseHyperThreading)
			{
				cores.Add((uint)(physicalCore * 2 + 1));
				cores.Add((uint)(physicalCore * 2 + 2));
			}
			else
			{
				cores.Add((uint)(physicalCore + 1));
			}
		}

		/// <summary>
		/// Sets the frame rate limits and CPU cores of each slot.
		/// </summary>
		public void Apply(List<CharacterSet.Slot> slots, CPUStrategyOptions options)
		{
			if (slots == null || options == null)
				return;

			int physical = options.PhysicalCores;
			int master = options.MasterSlot;
			if (master >= slots.Count)
				master = -1;
			int dedicated = options.DedicatedCPU;
			// The master's cores come first; at least one core is always left for the others.
			if (master < 0 || dedicated < 1 || Type == StrategyType.SharedCores)
				dedicated = 0;
			if (dedicated > physical - 1)
				dedicated = physical - 1;
			if (dedicated < 1)
				master = -1;

			int next = 0;
			for (int i = 0; i < slots.Count; i++)
			{
				CharacterSet.Slot slot = slots[i];
				if (slot == null)
					continue;
				slot.ForegroundMaxFPS = options.ForegroundFPS;
				slot.BackgroundMaxFPS = options.BackgroundFPS;

				if (Type == StrategyType.SharedCores)
				{
					slot.CPUCores = null;
					continue;
				}

				List<uint> cores = new List<uint>();
				if (i == master)
				{
					for (int c = 0; c < dedicated; c++)
						AddCore(cores, c, options);
				}
				else if (Type == StrategyType.CorePerSlot)
				{
					AddCore(cores, dedicated + next % (physical - dedicated), options);
					next++;
				}
				else
				{
					for (int c = dedicated; c < physical; c++)
						AddCore(cores, c, options);
				}
				slot.CPUCores = cores;
			}
		}
	}
}

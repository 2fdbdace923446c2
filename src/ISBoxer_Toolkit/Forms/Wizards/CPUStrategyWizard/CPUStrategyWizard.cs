using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Forms.Wizards.QuickSetup41;

namespace ISBoxer_Toolkit.Forms.Wizards.CPUStrategyWizard
{
	/// <summary>
	/// Picks a Character Set (unless one is given) and a CPU strategy, and on Finish applies the
	/// strategy's core assignments and frame rate limits to the set's slots.
	/// </summary>
	public class CPUStrategyWizard : Wizard
	{
		public CharacterSetPage pgCharacterSet { get; private set; }
		public CPUStrategyPage pgCPUStrategy { get; private set; }

		public CPUStrategyWizard()
		{
			pgCharacterSet = new CharacterSetPage(this);
			pgCPUStrategy = new CPUStrategyPage(this);

			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			ClientSize = new System.Drawing.Size(284, 71);
			Name = "CPUStrategyWizard";
			Text = Localizers.Wizards.CPUStrategyWizard;

			FirstPage = pgCharacterSet;
			SetPageSize(new Control[] { pgCharacterSet, pgCPUStrategy });
		}

		public CPUStrategyWizard(CharacterSet cset)
			: this()
		{
			pgCharacterSet.CharacterSet = cset;
			FirstPage = pgCPUStrategy;
		}

		public override void OnFinish()
		{
			CharacterSet cset = pgCharacterSet.CharacterSet;
			CPUStrategyAndOptions strategy = pgCPUStrategy.GetStrategy();
			if (cset != null && strategy != null && strategy.Strategy != null)
			{
				strategy.Strategy.Apply(cset.Slots, strategy.Options);
			}
			base.OnFinish();
		}
	}
}

using System.Windows.Forms;

using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard
{
	/// <summary>
	/// Builds one or more Mapped Keys into a chosen Key Map: pick the Key Map, pick a generator,
	/// fill in the generator's own options page, and Finish runs the generator.
	/// </summary>
	public class MappedKeyWizard : Wizard
	{
		public KeyMapPage pgKeyMap { get; private set; }
		public GeneratorPage pgGenerator { get; private set; }

		public MappedKeyWizard()
		{
			pgKeyMap = new KeyMapPage(this);
			pgGenerator = new GeneratorPage(this);

			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			ClientSize = new System.Drawing.Size(284, 71);
			Name = "MappedKeyWizard";
			Text = Localizers.Wizards.MappedKeyWizard;

			FirstPage = pgKeyMap;
			// The generator page is as large as the largest options page, so every options page fits.
			SetPageSize(new Control[] { pgKeyMap, pgGenerator });
		}

		public override void OnFinish()
		{
			KeyMap keymap = pgKeyMap.KeyMap;
			MappedKeyGenerator generator = pgGenerator.SelectedGenerator;
			IWizardPage options = pgGenerator.OptionsPage;
			if (keymap != null && generator != null && options != null)
			{
				generator.Generate(keymap, options);
			}
			base.OnFinish();
		}
	}
}

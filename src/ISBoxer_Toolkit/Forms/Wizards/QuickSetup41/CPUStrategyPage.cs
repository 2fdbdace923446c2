/*
 * A wizard page that fits into either the quick setup wizard or the CPU strategy wizard. It builds
 * a character set from the host wizard and shows CPU strategies for it in an embedded strategy
 * control. Each time the page is shown, UpdateControls builds the character set again. On first
 * use it also creates a CPUStrategyGenerator, with frame rates chosen by game and hyperthreading
 * found through WMI. After that it keeps the same generator and only swaps in the new character
 * set. The host wizard decides which game is read and which page comes next, and GetStrategy hands
 * back whatever strategy the control has selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Forms.Wizards.CPUStrategyWizard;


namespace ISBoxer_Toolkit.Forms.Wizards.QuickSetup41
{
	public class CPUStrategyPage : WizardPage
	{
		/// <summary>
		/// Host wizard passed to the constructor; the two typed properties below cast it, and
		/// exactly one of them is non-null when the host is one of those two wizards.
		/// </summary>
		private Wizard Wizard;

		private System.ComponentModel.IContainer components = null;

		private ToolTip toolTip1;

		private ISBoxer_Toolkit.Controls.CPUStrategyControl cpuStrategiesControl1;

		private QuickSetupWizard41 QuickSetupWizard
		{
			get { return Wizard as QuickSetupWizard41; }
		}

		private CPUStrategyWizard.CPUStrategyWizard CPUStrategyWizard
		{
			get { return Wizard as CPUStrategyWizard.CPUStrategyWizard; }
		}

		public CPUStrategyPage (Wizard wizard)
		{
			this.Wizard = wizard;

			InitializeComponent ();
		}

		public override void OnShow ()
		{
			UpdateControls ();
			base.OnShow ();
		}

		/// <summary>
		/// Quick setup reads the game from its game page; the CPU strategy wizard takes it from the
		/// character in slot 0, and every missing link yields Unknown.
		/// </summary>
		private KnownGameEnum KnownGame
		{
			get {
				if (QuickSetupWizard != null) {
					return QuickSetupWizard.pgGame.KnownGame;
				}
				if (CPUStrategyWizard != null) {
					var characterSet = CPUStrategyWizard.pgCharacterSet.CharacterSet;
					if (characterSet != null && characterSet.Slots != null && characterSet.Slots.Count > 0) {
						var character = characterSet.Slots [0].Character;
						if (character != null) {
							return character.KnownGame;
						}
					}
				}
				return KnownGameEnum.Unknown;
			}
		}

		/// <summary>
		/// Reads the control's generator before building the character set; a null generator means
		/// this is the first showing, so a new one is configured.
		/// </summary>
		public void UpdateControls ()
		{
			var generator = cpuStrategiesControl1.CPUStrategyGenerator;
			var characterSet = this.GenerateCharacterSet ();
			// With no recognised host wizard there is nothing to plan for, and the control is left
			// unchanged.
			if (characterSet == null) {
				return;
			}
			if (generator == null) {
				// Default foreground rate of 60; the listed games drop to 30, and TSW and Skyforge
				// keep 60.
				var foregroundFPS = 60;
				switch (KnownGame) {
				case KnownGameEnum.D3:
				case KnownGameEnum.PoE:
				case KnownGameEnum.ToS:
				case KnownGameEnum.Trove:
				case KnownGameEnum.Devilian:
					foregroundFPS = 30;
					break;
				case KnownGameEnum.TSW:
				case KnownGameEnum.Skyforge:
					break;
				}

				generator = new CPUStrategyGenerator (characterSet) {
					BackgroundFPS = 30,
					ForegroundFPS = foregroundFPS,
					DedicatedCPU = 1,
					MasterSlot = 0,
					UseHyperThreading = false,
					Control = cpuStrategiesControl1,
				};

				try {
					// Only the first processor reported is checked, because both outcomes below
					// break out of the loop; any WMI failure leaves hyperthreading off.
					using (ManagementClass cpuClass = new ManagementClass ("Win32_Processor"))
					using (ManagementObjectCollection cpuList = cpuClass.GetInstances ()) {
						foreach (ManagementObject cpu in cpuList) {
							using (cpu) {
								var manufacturer = cpu.Properties ["Manufacturer"].Value.ToString ();
								var cores = (uint)cpu.Properties ["NumberOfCores"].Value;
								var threads = (uint)cpu.Properties ["NumberOfLogicalProcessors"].Value;
								// Hyperthreading is assumed only for an Intel CPU whose logical
								// processor count exceeds its core count, e.g. 4 cores and 8
								// threads.
								if (cores == threads || !manufacturer.Equals ("GenuineIntel")) {
									break;
								}

								generator.UseHyperThreading = true;
								break;
							}
						}
					}
				} catch {
				}

				// Counts physical cores when hyperthreading is on: 8 logical processors become 4,
				// which keeps MasterSlot 0, while 4 become 2, which sets MasterSlot to -1.
				var numProcessors = Environment.ProcessorCount;
				if (generator.UseHyperThreading == true) {
					numProcessors /= 2;
				}
				if (numProcessors < 3) {
					generator.MasterSlot = -1;
				}
			} else {
				// Reusing the generator keeps any settings already made in the control and only
				// refreshes the characters.
				generator.CharacterSet = characterSet;
			}
			cpuStrategiesControl1.CPUStrategyGenerator = generator;
			cpuStrategiesControl1.UpdateStrategies ();
		}

		private CharacterSet GenerateCharacterSet ()
		{
			if (QuickSetupWizard != null) {
				var characterSet = new CharacterSet () {
					Computer = QuickSetupWizard.Computer,
					Name = QuickSetupWizard.pgCharacterSet.CharacterSetName,
					Slots = new List<CharacterSet.Slot> (),
				};

				if (QuickSetupWizard.Characters != null) {
					foreach (var characterInfo in QuickSetupWizard.Characters) {
						// A character already in the profile is updated in place with the wizard's
						// names, so the profile object itself is changed.
						var character = Program.ToolkitProfile.FindCharacter (characterInfo.DisplayName);
						if (character != null) {
							character.ActualName = characterInfo.ActualName;
							character.AccountName = characterInfo.Account;
							character.SubAccountName = characterInfo.SubAccount;
						} else {
							character = new Character () { 
								Name = characterInfo.DisplayName,
								AccountName = characterInfo.Account,
								SubAccountName = characterInfo.SubAccount,
							};
							// ActualName is stored only when it differs from the display name.
							if (!characterInfo.ActualName.Equals (characterInfo.DisplayName)) {
								character.ActualName = characterInfo.ActualName;
							}
						}
						var slot = new CharacterSet.Slot () { 
							CharacterSet = characterSet,
							Character = character, 
						};
						characterSet.Slots.Add (slot);
					}
				}

				return characterSet;
			}

			if (CPUStrategyWizard != null) {
				return CPUStrategyWizard.pgCharacterSet.CharacterSet;
			}

			return null;
		}

		/// <summary>
		/// Quick setup continues to its config style page; in the CPU strategy wizard this page has
		/// no next page.
		/// </summary>
		public override IWizardPage NextPage
		{
			get { 
				if (QuickSetupWizard != null) {
					return QuickSetupWizard.pgConfigStyle;
				}
				if (CPUStrategyWizard != null) {
					return null;
				}
				return base.NextPage;
			}
		}

		public CPUStrategyAndOptions GetStrategy()
		{
			return cpuStrategiesControl1.SelectedCPUStrategy;
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container ();
			this.toolTip1 = new ToolTip (this.components);
			this.cpuStrategiesControl1 = new ISBoxer_Toolkit.Controls.CPUStrategyControl ();
			this.SuspendLayout ();
			this.cpuStrategiesControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.cpuStrategiesControl1.Location = new System.Drawing.Point (3, 3);
			this.cpuStrategiesControl1.Name = "cpuStrategiesControl1";
			this.cpuStrategiesControl1.SelectedCPUStrategy = null;
			this.cpuStrategiesControl1.Size = new System.Drawing.Size (561, 333);
			this.cpuStrategiesControl1.TabIndex = 0;
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.Controls.Add (this.cpuStrategiesControl1);
			this.Name = "CPUStrategyPage";
			this.Size = new System.Drawing.Size (567, 339);
			this.ResumeLayout (false);
		}
	}
}

/*
 * Builds a character set from whichever wizard hosts this page, gives it to a CPU strategy
 * generator, and shows the result in the embedded strategy control. Each time the page is shown,
 * OnShow calls UpdateControls, which calls GenerateCharacterSet. On the first showing a new
 * generator is created with default frame rates and a hyperthreading guess read from WMI. On later
 * showings the existing generator is kept and only its character set is swapped, so settings
 * already in the generator carry over. NextPage picks the following page from the host wizard's
 * type and game, and GetStrategy reads back the control's current selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Forms.Wizards.CPUStrategyWizard;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Configs;
using System.Management;

namespace ISBoxer_Toolkit.Forms.Wizards.QuickSetup
{
    internal partial class CPUStrategyPage : WizardPage
    {
        /// <summary>
        /// Host wizard passed to the constructor. The two properties below cast it with "as", so at
        /// most one of them is non-null, and both are null for any other wizard type.
        /// </summary>
        private Wizard Wizard;

        private QuickSetupWizard QuickSetupWizard
        {
            get { return Wizard as QuickSetupWizard; }
        }

        private CPUStrategyWizard.CPUStrategyWizard CPUStrategyWizard
        {
            get { return Wizard as CPUStrategyWizard.CPUStrategyWizard; }
        }

        public CPUStrategyPage(Wizard wizard)
        {
            this.Wizard = wizard;
            
            InitializeComponent();
        }

        public override void OnShow()
        {
            UpdateControls();
            
            base.OnShow();
        }

        public void UpdateControls()
        {
            var cpustrategy = cpuStrategiesControl1.CPUStrategyGenerator;

            // A null set means the host is neither wizard type; the method returns before the
            // control is touched, leaving whatever it already shows.
            var newCharacterSet = GenerateCharacterSet();
            if (newCharacterSet == null)
            {
                return;
            }
            // A null generator means the control has not been given one yet, so the defaults below
            // are applied only once per control.
            if (cpustrategy == null)
            {

                cpustrategy = new CPUStrategyGenerator(newCharacterSet);
                cpustrategy.BackgroundFPS = 30;
                cpustrategy.ForegroundFPS = 60;
                cpustrategy.DedicatedCPU = 1;
                cpustrategy.MasterSlot = 0;

                cpustrategy.UseHyperThreading = false;
                cpustrategy.Control = cpuStrategiesControl1;
                // Reads only the first Win32_Processor instance, since every path through the loop
                // body breaks. If its core count equals its logical processor count,
                // hyperthreading stays false. Otherwise it is set true only when the manufacturer
                // string is "GenuineIntel". A null property value throws on ToString or on
                // unboxing to uint, and that exception, like any other here, is swallowed, leaving
                // UseHyperThreading false.
                try
                {
                    using (ManagementClass mc = new ManagementClass("Win32_Processor"))
                    using (ManagementObjectCollection moc1 = mc.GetInstances())
                    foreach (ManagementObject mo in moc1)
                    using (mo)
                    {
                        var manuf = mo.Properties["Manufacturer"].Value.ToString();
                        var cores = (uint)mo.Properties["NumberOfCores"].Value;
                        var logical = (uint)mo.Properties["NumberOfLogicalProcessors"].Value;
                        if (cores == logical)
                        {
                            break;
                        }
                        if (manuf.Equals("GenuineIntel"))
                        {
                            cpustrategy.UseHyperThreading = true;
                        }
                        break;
                    }

                }
                catch { }
                {
                    // This block is not tied to the catch and runs after the query whether or not
                    // it failed. Example: 4 logical processors with hyperthreading gives 4 / 2 =
                    // 2, which is below 3, so MasterSlot becomes -1. With 8 logical processors it
                    // gives 4, so MasterSlot stays 0.
                    int procCount = Environment.ProcessorCount;
                    if ((cpustrategy.UseHyperThreading ?? false)) { procCount /= 2; }
                    if (procCount < 3) { cpustrategy.MasterSlot = -1; }
                }
            }
            else
            {
                // Only the character set is replaced, so frame rates and other values held by the
                // existing generator are kept.
                cpustrategy.CharacterSet = newCharacterSet;
            }
            // The generator is assigned before UpdateStrategies so the control rebuilds its list
            // from the current generator and set.
            cpuStrategiesControl1.CPUStrategyGenerator = cpustrategy;
            cpuStrategiesControl1.UpdateStrategies();
        }

        /// <summary>
        /// In quick setup, builds a fresh set with one slot per wizard character, in the wizard's
        /// order. A character already in the toolkit profile, found by display name, is reused and
        /// its actual name and account fields are overwritten in place. Otherwise a new Character
        /// is created, and its ActualName is set only when it differs from the display name. Each
        /// slot points back to the new set. Under the CPU strategy wizard, that wizard's existing
        /// set is returned as is; under any other host the result is null.
        /// </summary>
        private CharacterSet GenerateCharacterSet()
        {
            if (QuickSetupWizard != null)
            {
                CharacterSet cs = new CharacterSet();
                cs.Computer = QuickSetupWizard.Computer;

                cs.Name = QuickSetupWizard.pgCharacterSet.CharacterSetName;

                cs.Slots = new List<CharacterSet.Slot>();
                Character newtoon;
                CharacterSet.Slot newSlot;
                foreach (var character in QuickSetupWizard.Characters)
                {
                    newtoon = Program.ToolkitProfile.FindCharacter(character.DisplayName);
                    if (newtoon != null)
                    {
                        newtoon.ActualName = character.ActualName;
                        newtoon.AccountName = character.Account;
                        newtoon.SubAccountName = character.SubAccount;
                    }
                    else
                    {
                        newtoon = new Character();
                        newtoon.Name = character.DisplayName;
                        newtoon.AccountName = character.Account;
                        newtoon.SubAccountName = character.SubAccount;
                        if (!character.ActualName.Equals(character.DisplayName))
                        {
                            newtoon.ActualName = character.ActualName;
                        }
                    }
                    newSlot = new CharacterSet.Slot();
                    newSlot.CharacterSet = cs;
                    newSlot.Character = newtoon;
                    cs.Slots.Add(newSlot);

                }

                return cs;
            }
            else if (CPUStrategyWizard != null)
            {
                return CPUStrategyWizard.pgCharacterSet.CharacterSet;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// In quick setup, WoW goes to its own key map page and every other game goes to the
        /// general one. Under the CPU strategy wizard, null is returned, so no page follows this
        /// one.
        /// </summary>
        public override IWizardPage NextPage
        {
            get
            {
                if (QuickSetupWizard != null)
                {
                    KnownGameEnum kge = QuickSetupWizard.pgGame.KnownGame;
                    if (kge == KnownGameEnum.WoW)
                    {
                        return QuickSetupWizard.pgWoWKeyMaps;
                    }
                    return QuickSetupWizard.pgKeyMaps;
                }
                else if (CPUStrategyWizard != null)
                {
                    return null;
                }
                else
                {
                    return base.NextPage;
                }
            }
        }

        /// <summary>
        /// Returns the control's current selection, which starts as null from the designer setup.
        /// </summary>
        public CPUStrategyAndOptions GetStrategy()
        {
            return cpuStrategiesControl1.SelectedCPUStrategy;
        }
    }
}

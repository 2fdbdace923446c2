/*
 * Base class for generators that fill a KeyMap: each subclass supplies a name, a description and a
 * wizard options page, and its Generate method writes into a KeyMap using a wizard page as
 * options. Subclasses share a helper that adds cursor syncing to a step only for mouse-triggered
 * keys.
 */
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages;
using System.Windows.Forms;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard;

namespace ISBoxer_Toolkit
{
    public abstract class MappedKeyGenerator : INamed, IDescribable
    {
        /// <summary>
        /// Adds one SyncCursorAction to the step only when the combo's key name is a mouse button
        /// or wheel; any other key leaves the step unchanged.
        /// </summary>
        protected void GenerateCursorSync(ISKeyCombo combo, Step s, string target, bool roundrobin)
        {
            string cString = string.Empty;
            // Any exception while reading the key name, such as a null combo or Key, leaves
            // cString empty; empty matches no case, so nothing is added.
            try { cString = combo.Key.Key; }
            catch { };

            switch (cString)
            {
                case "MouseWheelUp":
                case "MouseWheelDown":
                case "Mouse1":
                case "Mouse2":
                case "Mouse3":
                case "Mouse4":
                case "Mouse5":
                    s.Actions.Add(new SyncCursorAction() { Target = target, RoundRobin = roundrobin });
                    break;
            }
        }

        /// <summary>
        /// Same mouse-key check as above, for FullISKeyCombo.
        /// </summary>
        protected void GenerateCursorSync(FullISKeyCombo combo, Step s, string target, bool roundrobin)
        {
            string cString = string.Empty;
            try { cString = combo.Key.Key; }
            catch { };
            switch (cString)
            {
                case "MouseWheelUp":
                case "MouseWheelDown":
                case "Mouse1":
                case "Mouse2":
                case "Mouse3":
                case "Mouse4":
                case "Mouse5":
                    s.Actions.Add(new SyncCursorAction() { Target = target, RoundRobin = roundrobin });
                    break;
            }
        }

        public abstract ISBoxer_Toolkit.Forms.IWizardPage GetOptionsPage(ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.MappedKeyWizard wizard);
        public abstract void Generate(KeyMap keymap, ISBoxer_Toolkit.Forms.IWizardPage options);

        public abstract string Name { get; }
        public abstract string Description { get; }
    } //End MappedKeyGenerator-Class
} //End namespace ISBoxer_Toolkit

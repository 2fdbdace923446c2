/*
 * Collects the settings for a mapped key that sends the key combination of a chosen WoW Macro: the
 * hotkey to re-map, the macro, a target, a hold flag, an activation mode and optional modifiers.
 * Picking a macro raises WoWMacroChanged, and the handler updates the allowed modifiers, the
 * read-only combination display and the description box together. The wizard reads the public
 * properties for the chosen values, and OnFinish blocks finishing until the required choices are
 * valid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Configs;
using System.ComponentModel.Design;

namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages {
    public partial class NamedWoWMacroPage : WizardPage {
        /// <summary>
        /// May be null; the constructor checks it before reaching into pgKeyMap.
        /// </summary>
        MappedKeyWizard Wizard;
        public NamedWoWMacroPage( MappedKeyWizard wizard ) {
            this.Wizard = wizard;
            InitializeComponent();
            labelWoWMacro.Text = Localizers.Terms.WoWMacro;
            labelDescription.Text = Localizers.Pages.DescriptionOfSelectedTerm( Localizers.Terms.WoWMacro );
            ftlPicker1.Text = "Add optional modifiers";
            // Subscribed after InitializeComponent so the control exists, and before any macro is
            // assigned, so a later WoWMacro set fires the handler.
            miniWoWMacroRefControl1.WoWMacroChanged += new EventHandler( miniWoWMacroRefControl1_WoWMacroChanged );
            // The Default mode is offered only when the wizard's key map is known, labelled with
            // that key map's own Mode; without one the page falls back to OnRelease.
            if( this.Wizard != null && this.Wizard.pgKeyMap != null && this.Wizard.pgKeyMap.KeyMap != null ) {
                this.comboBox1.AddDefaultOption( this.Wizard.pgKeyMap.KeyMap.Mode );
                this.MappedKeyMode = MappedKeyMode.Default;
            }else{
                this.MappedKeyMode = MappedKeyMode.OnRelease;
            }
            targetPicker1.RefreshTargets( "self", true );
        }

        /// <summary>
        /// Modifier availability is refreshed before the null check, so clearing the macro also
        /// resets the modifier choices. With no resolved macro, the description and combination are
        /// blanked so stale values from a previous macro don't remain.
        /// </summary>
        private void miniWoWMacroRefControl1_WoWMacroChanged( object sender, EventArgs e ) {
            ftlPicker1.FTLModifierAvailabilitySet = GetAllowedModifiers();
            WoWMacroLooseRef wowMacro = miniWoWMacroRefControl1.WoWMacro;
            if( wowMacro == null || wowMacro.WoWMacro == null ) {
                richDescription.Text = string.Empty;
                KeyCombination = null;
                return;
            }
            // The combination comes only from the macro; the display control is disabled in the
            // designer and this property's setter is private.
            KeyCombination = wowMacro.WoWMacro.Combo;
            richDescription.Text = wowMacro.Description;
        }

        /// <summary>
        /// Returns the macro's AllowCustomModifiers, or a freshly constructed FTLModifierSet when
        /// no macro is resolved.
        /// </summary>
        private FTLModifierSet GetAllowedModifiers() {
            WoWMacroLooseRef wowMacro = miniWoWMacroRefControl1.WoWMacro;
            if( wowMacro != null && wowMacro.WoWMacro != null ) {
                return wowMacro.WoWMacro.AllowCustomModifiers;
            }
            return new FTLModifierSet();
        }


        /// <summary>
        /// What the user picked in ftlPicker1, chosen from the availability set that
        /// GetAllowedModifiers supplies.
        /// </summary>
        public FTLModifierSet UseOptionalModifiers {
            get { return ftlPicker1.FTLModifierSet; }
        }
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public WoWMacroLooseRef WoWMacro {
            get { return miniWoWMacroRefControl1.WoWMacro; }
            set { miniWoWMacroRefControl1.WoWMacro = value; }
        }
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public ISKeyCombo Hotkey {
            get { return hotkeyControl1.Hotkey; }
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public FullISKeyCombo KeyCombination {
            get { return this.hotkeyKeyCombination.FullHotkey; }
            private set {
                this.hotkeyKeyCombination.FullHotkey = value;
            }
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool Hold {
            get { return this.checkHold.Checked; }
        }

        public string TargetForKeystrokesText {
            get { return labelTargetForKeystrokes.Text; }
            set { labelTargetForKeystrokes.Text = value; }
        }

        /// <summary>
        /// While Hold is checked, UpdateControls disables the picker, but this getter still returns
        /// its current value.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public MappedKeyMode MappedKeyMode {
            get { return comboBox1.SelectedValue; }
            set { comboBox1.SelectedValue = value; }
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public TargetPicker.Target SelectedTarget {
            get { return targetPicker1.SelectedTarget; }
            // A null value reloads the targets without naming a selection; otherwise the target is
            // reselected by its target string.
            set {
                if( value != null ) {
                    targetPicker1.RefreshTargets( value.ToTargetString(), true );
                } else {
                    targetPicker1.RefreshTargets( true );
                }
            }
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public string SelectedTargetString {
            get { return targetPicker1.SelectedTargetString; }
            set { targetPicker1.RefreshTargets( value, true ); }
        }

        private void checkHold_CheckedChanged( object sender, EventArgs e ) {
            UpdateControls();
        }

        /// <summary>
        /// Hold and the activation mode are exclusive in the UI: checking Hold greys out the mode
        /// picker.
        /// </summary>
        private void UpdateControls() {
            this.comboBox1.Enabled = !checkHold.Checked;
            return;
        }

        /// <summary>
        /// Checks run in order: hotkey, macro selected, macro has a valid combination, target
        /// chosen. The first failure shows a message, moves focus to the related control (except
        /// for the hotkey) and returns false so the page stays open; only when all checks pass does
        /// base.OnFinish decide.
        /// </summary>
        public override bool OnFinish() {
            if( ISKeyCombo.IsNullOrInvalid( this.Hotkey ) ) {
                MessageBox.Show( "You must pick a Hotkey to re-map!" );
                return false;
            }
            WoWMacroLooseRef macroRef = WoWMacro;
            if( macroRef.WoWMacro == null ) {
                MessageBox.Show( "You must select a WoW Macro with a Key Combination to be sent!" );
                miniWoWMacroRefControl1.Focus();
                return false;
            }
            if( FullISKeyCombo.IsNullOrInvalid( macroRef.WoWMacro.Combo ) ) {
                MessageBox.Show( "The selected WoW Macro, " + macroRef.ToString() + ", has no configured Key Combination and cannot be activated by an ISBoxer Hotkey!" );
                miniWoWMacroRefControl1.Focus();
                return false;
            }
            if( string.IsNullOrEmpty( targetPicker1.SelectedTargetString ) ) {
                MessageBox.Show( "You must select a Target for the keystrokes to be sent to!" );
                targetPicker1.Focus();
                return false;
            }
            return base.OnFinish();
        }
    }
}

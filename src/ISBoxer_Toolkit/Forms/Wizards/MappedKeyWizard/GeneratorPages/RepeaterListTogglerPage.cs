/*
 * Builds a mapped key that toggles a repeater key list, gathering a name, hotkey, activation mode,
 * target, popup text for the first and second press, a white or black list type and a set of keys.
 * The constructor fills the key list from scan code names, then sets defaults: white list, list
 * enabled on first press and target "all". Keys can be picked by clicking, by pressing a key in
 * the detection box or by copying an existing repeater profile, which also copies its list type.
 * SelectedKeys turns the chosen names back into ISKey objects for the wizard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages {
    public partial class RepeaterListTogglerPage : WizardPage {
        MappedKeyWizard Wizard;
        public RepeaterListTogglerPage( MappedKeyWizard wizard ) {
            this.Wizard = wizard;
            this.InitializeComponent();
            // Scan codes 0 through 511 are named; names that are empty, start with a control
            // character or are already listed are skipped, so a name shared by several codes
            // appears once.
            for( uint scancode = 0; scancode < 512; ++scancode ) {
                string SC = ISKey.GetScanCodeName( scancode );
                if( string.IsNullOrEmpty( SC )
                    || SC[0] < 32
                    || listKeys.Items.Contains( SC )
                    || Name[0] < 32
                    ) continue;
                listKeys.Items.Add( SC );
            }
            // The Default option appears only when the wizard's key map is known; otherwise the
            // picker keeps its own starting value.
            if( this.Wizard != null && this.Wizard.pgKeyMap != null && this.Wizard.pgKeyMap.KeyMap != null ) {
                this.mappedKeyModePicker1.AddDefaultOption( this.Wizard.pgKeyMap.KeyMap.Mode );
                this.MappedKeyMode = MappedKeyMode.Default;
            }
            repeaterProfileSelectCombo1.RefreshProfiles(null);
            targetPicker1.RefreshTargets( "all", true );
            // Set after the lists are filled so these defaults are what the user first sees.
            this.radioWhitelist.Checked = true;
            this.FirstPress = true;
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public string MappedKeyName {
            get { return textName.Text; }
            set { textName.Text = value; }
        }
        public ISKeyCombo KeyCombo {
            get { return hotkeyControl1.Hotkey; }
        }
        public bool FirstPress {
            get { return checkStep1Enable.Checked; }
            set { checkStep1Enable.Checked = value; }
        }
        public MappedKeyMode MappedKeyMode {
            get { return mappedKeyModePicker1.SelectedValue; }
            set { mappedKeyModePicker1.SelectedValue = value; }
        }
        public string SelectedTargetString {
            get { return targetPicker1.SelectedTargetString; }
        }
        public string PopupText1 {
            get { return textStep1.Text; }
        }
        public string PopupText2 {
            get { return textStep2.Text; }
        }
        /// <summary>
        /// The getter returns null only when the list has no items at all; with items but nothing
        /// selected it returns an empty list. Names that throw or give an invalid ISKey are
        /// dropped. The setter clears first, so it replaces the selection; keys whose ToString has
        /// no exact match in the list are ignored.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public List<ISKey> SelectedKeys {
            get {
                if( listKeys.Items.Count == 0 ) return null;
                List<ISKey> rv = new List<ISKey>();
                ISKey key;
                foreach( string s in listKeys.SelectedItems ) {
                    try {
                        key = new ISKey( s );
                        if( key.IsValid == false ) continue;
                        rv.Add( key );
                    } catch {
                        continue;
                    }
                }
                return rv;
            }
            set {
                listKeys.ClearSelected();
                if( value == null ) return;
                int index;
                foreach( ISKey k in value ) {
                    index = listKeys.FindStringExact( k.ToString() );
                    if( index >= 0 ) {
                        listKeys.SetSelected( index, true );
                    }
                }
            }
        }
        /// <summary>
        /// Ignore is returned when neither radio is checked; setting Ignore leaves the radios as
        /// they are.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public RepeaterProfile.ListType WhiteOrBlackListType {
            get {
                if( radioBlacklist.Checked ) return RepeaterProfile.ListType.BlackList;
                if( radioWhitelist.Checked ) return RepeaterProfile.ListType.WhiteList;
                return RepeaterProfile.ListType.Ignore;
            }
            set {
                switch( value ) {
                    case RepeaterProfile.ListType.WhiteList: radioWhitelist.Checked = true; break;
                    case RepeaterProfile.ListType.BlackList: radioBlacklist.Checked = true; break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Copying a profile replaces both the selected keys and the list type; a null profile
        /// leaves the page untouched.
        /// </summary>
        private void repeaterProfileSelectCombo1_SelectedProfileChanged( object sender, EventArgs e ) {
            var profile = repeaterProfileSelectCombo1.SelectedProfile;
            if( profile == null ) return;
            this.SelectedKeys = profile.WhiteOrBlackList;
            this.WhiteOrBlackListType = profile.WhiteOrBlackListType;
        }

        /// <summary>
        /// Only adds to the selection, never removes, and scrolls the key to the top, so pressing
        /// several keys in turn builds up the set.
        /// </summary>
        private void keyDetectionBox1_KeyChanged( object sender, EventArgs e ) {
            int index = listKeys.FindStringExact( keyDetectionBox1.Key );
            if( index >= 0 ) {
                listKeys.SetSelected( index, true );
                listKeys.TopIndex = index;
            }
        }
    }
}

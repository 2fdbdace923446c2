/*
 * Edits a RepeaterProfile through the page's controls. ResetChanges copies the profile's values
 * into the controls, and ApplyChanges writes the control values back into the same profile. Finish
 * and the page's context menu items (Undo and Apply) call these two methods, so edits stay only in
 * the controls until an apply. Undo throws away pending edits by reloading from the profile. The
 * private TransformMode, KeyboardLight and MouseLight properties convert between control state and
 * profile values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Forms;

namespace ISBoxer_Toolkit.Pages.Leaf {
    public partial class RepeaterProfilePage : ISBoxerPageBase {

        /// <summary>
        /// Hidden from designer serialization so the designer never writes this runtime object into
        /// generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RepeaterProfile RepeaterProfile { get; private set; }

        public RepeaterProfilePage(RepeaterProfile rprofile) {
            this.RepeaterProfile = rprofile;
            this.InitializeComponent();

            this.labelDescription.Text = Localizers.Pages.DescriptionOfTerm( Localizers.Terms.RepeaterProfile );

            ContextMenuStrip cms = new ContextMenuStrip();
            cms.Items.Add( Localizers.Menus.UndoPage, null, this.OnUndo );
            cms.Items.Add( Localizers.Menus.ApplyPage, null, this.OnApply );
            this.ContextMenuStrip = cms;

            this.comboTransform.Items.Add( new TransformComboData() { TransformMode = RepeaterProfile.MouseTransformModeEnum.None, Text = "From upper left corner (Default)" } );
            this.comboTransform.Items.Add( new TransformComboData() { TransformMode = RepeaterProfile.MouseTransformModeEnum.Center, Text = "From center" } );
            this.comboTransform.Items.Add( new TransformComboData() { TransformMode = RepeaterProfile.MouseTransformModeEnum.Scale, Text = "Scaled to fit, From upper left corner" } );
            this.comboTransform.Items.Add( new TransformComboData() { TransformMode = RepeaterProfile.MouseTransformModeEnum.CenterScale, Text = "Scaled to fit, From center" } );

            // Runs last because the TransformMode setter can only select among the four combo
            // items added above.
            this.ResetChanges();
        }

        public override void ResetChanges() {
            // The checkbox is the inverse of MuteCursorWhenForeground: checked means the cursor is
            // not muted. ApplyChanges inverts it back.
            this.checkAllowForegroundCursor.Checked = !this.RepeaterProfile.MuteCursorWhenForeground;
            this.checkKeyRepeat.Checked = this.RepeaterProfile.KeyRepeatEnabled;
            this.checkMouseRepeat.Checked = this.RepeaterProfile.MouseRepeatEnabled;
            this.KeyboardLight = this.RepeaterProfile.KeyboardLight;
            this.MouseLight = this.RepeaterProfile.MouseLight;
            this.checkFakeCursor.Checked = this.RepeaterProfile.FalseCursor;
            this.richDescription.Text = this.RepeaterProfile.Description;
            this.TransformMode = this.RepeaterProfile.MouseTransformMode;
            this.checkVideoFXAlwaysAffectsBroadcasting.Checked = this.RepeaterProfile.VideoFXAlwaysAffectsBroadcasting;
            // A missing mask is replaced with opaque white directly in the profile, even before
            // any apply. ApplyChanges writes through CursorColorMask.Color without a null check
            // and relies on this step.
            if( this.RepeaterProfile.CursorColorMask == null ) {
                this.RepeaterProfile.CursorColorMask = new ARGBColor() { Alpha = 255, Red = 255, Blue = 255, Green = 255 };
            }
            this.colorCursor.BackColor = this.RepeaterProfile.CursorColorMask.Color;
            // BlockLocal is loaded before the target picker because its checked state is passed to
            // RefreshTargets.
            this.checkBlock.Checked = this.RepeaterProfile.BlockLocal;
            // A null or empty target is shown as "all other".
            if( string.IsNullOrEmpty( this.RepeaterProfile.RepeaterTarget ) ) {
                this.targetRepeater.RefreshTargets( "all other", this.checkBlock.Checked );
            } else {
                this.targetRepeater.RefreshTargets( this.RepeaterProfile.RepeaterTarget, this.checkBlock.Checked );
            }
        }

        /// <summary>
        /// Maps the combo selection to a transform mode. With nothing selected, the getter returns
        /// None. The setter selects the item whose mode matches the value. If no item matches, the
        /// current selection is left as it is.
        /// </summary>
        RepeaterProfile.MouseTransformModeEnum TransformMode {
            get 
            {
                TransformComboData tcd = this.comboTransform.SelectedItem as TransformComboData;
                if( tcd == null ) {
                    return RepeaterProfile.MouseTransformModeEnum.None;
                } else {
                    return tcd.TransformMode;
                }
            }
            set {
                for( int i = 0; i < this.comboTransform.Items.Count; i++ ) {
                    TransformComboData tcd = this.comboTransform.Items[i] as TransformComboData;
                    if( tcd.TransformMode == value ) {
                        this.comboTransform.SelectedIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Each combo item carries a mode and its label. ComboBox shows the text from ToString,
        /// while the getter reads the mode.
        /// </summary>
        class TransformComboData {
            public RepeaterProfile.MouseTransformModeEnum TransformMode { get; set; }
            public string Text { get; set; }
            public override string ToString() {
                return this.Text;
            }
        }

        IndicatorLights KeyboardLight {
            get { return this.indicatorLightPickerKey.SelectedLight; }
            set { this.indicatorLightPickerKey.SelectedLight = value;  }
        }

        IndicatorLights MouseLight {
            get { return this.indicatorLightPickerMouse.SelectedLight; }
            set { this.indicatorLightPickerMouse.SelectedLight = value; }
        }

        public override void ApplyChanges() {
            this.RepeaterProfile.MuteCursorWhenForeground = !this.checkAllowForegroundCursor.Checked;
            this.RepeaterProfile.MouseRepeatEnabled = this.checkMouseRepeat.Checked;
            this.RepeaterProfile.KeyRepeatEnabled = this.checkKeyRepeat.Checked;
            this.RepeaterProfile.FalseCursor = this.checkFakeCursor.Checked;
            this.RepeaterProfile.KeyboardLight = this.KeyboardLight;
            this.RepeaterProfile.MouseLight = this.MouseLight;
            this.RepeaterProfile.MouseTransformMode = this.TransformMode;
            // Overwrites the color on the existing mask object instead of assigning a new one.
            this.RepeaterProfile.CursorColorMask.Color = this.colorCursor.BackColor;
            this.RepeaterProfile.VideoFXAlwaysAffectsBroadcasting = this.checkVideoFXAlwaysAffectsBroadcasting.Checked;
            // The target string comes from the picker's selection, not from the "all other"
            // default passed in on load.
            this.RepeaterProfile.RepeaterTarget = this.targetRepeater.SelectedTargetString;
            this.RepeaterProfile.BlockLocal = this.checkBlock.Checked;
            this.RepeaterProfile.Description = this.richDescription.Text;
        }

        /// <summary>
        /// Writes to the profile only when base.Finish succeeds. A false result leaves the profile
        /// unchanged.
        /// </summary>
        public override bool Finish() {
            if( !base.Finish() ) return false;
            this.ApplyChanges();
            return true;
        }

        void OnUndo( object sender, EventArgs e ) {
            this.ResetChanges();
        }

        void OnApply( object sender, EventArgs e ) {
            this.ApplyChanges();
        }

        /// <summary>
        /// Opens the color dialog starting from the profile's mask, or from opaque white if there
        /// is none. That white is only a starting colour and is never stored. OK updates just the
        /// swatch, and the profile gets the color on the next ApplyChanges. Any other dialog result
        /// leaves the swatch unchanged.
        /// </summary>
        private void colorCursor_MouseClick( object sender, MouseEventArgs e ) {
            ARGBColor argb = this.RepeaterProfile.CursorColorMask;
            if( argb == null ) {
                argb = new ARGBColor() { Alpha = 255, Red = 255, Green = 255, Blue = 255 };
            }
            using( ARGBColorPicker argpp = new ARGBColorPicker() { Color = argb.Color } ) {
                DialogResult dr = argpp.ShowDialog();
                if( dr != DialogResult.OK ) return;
                this.colorCursor.BackColor = argpp.Color;
            }
        }

    }
}

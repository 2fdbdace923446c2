/*
 * Edits one ScreenshotAction on a WinForms page. The constructor stores the action and its tree
 * node, builds an Undo/Apply context menu, and then calls ResetChanges to copy the action's fields
 * into the controls. ApplyChanges copies them back and relabels the node, and Finish applies only
 * after the base check passes. The capture-mode radios and the DirectX box all lead into
 * UpdateControls, which keeps dependent controls consistent and rebuilds the encoding list so that
 * JPG is offered only with DirectX capture. Region position and size are kept as text and parsed
 * on demand by RectPosition and RectSize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.TreeNodes;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
    public partial class ScreenshotActionPage : ISBoxerPageBase
    {
        /// <summary>
        /// Re-entry guard for UpdateControls. The radio and checkbox changes it makes raise
        /// CheckedChanged, whose handlers call back into it.
        /// </summary>
        private bool UpdatingControls = false;
        
        /// <summary>
        /// Hidden keeps the forms designer from serializing these runtime-only properties.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScreenshotAction ScreenshotAction { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }
        /// <summary>
        /// ResetChanges runs last, after the controls exist, so the page opens showing the action's
        /// stored values.
        /// </summary>
        public ScreenshotActionPage( ISBoxerTreeNode tn, ScreenshotAction action )
        {
            this.ISBoxerTreeNode = tn;
            this.ScreenshotAction = action;
            this.InitializeComponent();
            this.labelTimer.Text = Localizers.Terms.Timer;
            var cms = new ContextMenuStrip();
            cms.Items.Add( Localizers.Menus.UndoPage, null, this.OnUndo );
            cms.Items.Add( Localizers.Menus.ApplyPage, null, this.OnApply );
            this.ContextMenuStrip = cms;
            this.ResetChanges();
        }

        /// <summary>
        /// Combo box item that pairs an encoding with its display text. ToString supplies the text
        /// shown in the list, while equality and hashing use only the encoding.
        /// </summary>
        public class ScreenshotEncodingWrapper
        {

            public ScreenshotEncodingWrapper( ScreenshotAction.ScreenshotEncoding encoding, string text )
            {
                this.Text = text;
                this.Encoding = encoding;
            }
            public string Text { get; set; }
            public ScreenshotAction.ScreenshotEncoding Encoding { get; set; }

            public override bool Equals( object obj )
            {
                var o = obj as ScreenshotEncodingWrapper;
                if( o == null ) return false;
                return o.Encoding == this.Encoding;
            }
            public override int GetHashCode()
            {
                return this.Encoding.GetHashCode();
            }

            public override string ToString()
            {
                return this.Text;
            }
        }
        /// <summary>
        /// Rebuilds the list and selects select. BMP and PNG are always listed, and PNG is chosen
        /// when select is neither of them; JPG is added only when directX is true. Example: JPG
        /// with directX false ends on PNG, while JPG with directX true picks PNG first and then
        /// replaces it with JPG.
        /// </summary>
        public static void RefreshEncodings( ComboBox comboEncoding, bool directX, ScreenshotAction.ScreenshotEncoding select )
        {
            comboEncoding.SelectedIndex = -1;
            comboEncoding.Items.Clear();
            int i = comboEncoding.Items.Add( new ScreenshotEncodingWrapper( ScreenshotAction.ScreenshotEncoding.BMP, "BMP (Uncompressed, large file)" ) );
            if( select == ScreenshotAction.ScreenshotEncoding.BMP ) comboEncoding.SelectedIndex = i;
            i = comboEncoding.Items.Add( new ScreenshotEncodingWrapper( ScreenshotAction.ScreenshotEncoding.PNG, "PNG (Lossless, small file)" ) );
            if( select == ScreenshotAction.ScreenshotEncoding.PNG ) comboEncoding.SelectedIndex = i;
            if( comboEncoding.SelectedIndex == -1 ) comboEncoding.SelectedIndex = i;
            if( directX )
            {
                i = comboEncoding.Items.Add( new ScreenshotEncodingWrapper( ScreenshotAction.ScreenshotEncoding.JPG, "JPG (Lossy, possibly smallest file)" ) );
                if( select == ScreenshotAction.ScreenshotEncoding.JPG ) comboEncoding.SelectedIndex = i;
            }
        }
        /// <summary>
        /// Returns PNG when nothing is selected. Setting the property rebuilds the list for the
        /// current DirectX state, so a JPG value without DirectX ends up as PNG.
        /// </summary>
        public ScreenshotAction.ScreenshotEncoding SelectedEncoding
        {
            get
            {
                var texpair = comboEncoding.SelectedItem as ScreenshotEncodingWrapper;
                if( texpair == null ) return ScreenshotAction.ScreenshotEncoding.PNG;
                return texpair.Encoding;
            }
            set
            {
                ScreenshotActionPage.RefreshEncodings( comboEncoding, checkDirectX.Checked, value );
            }
        }
        /// <summary>
        /// The DirectX box is set before the encoding so that JPG is still offered when the stored
        /// action uses DirectX capture.
        /// </summary>
        public override void ResetChanges()
        {
            this.targetMapping.RefreshTargets( this.ScreenshotAction.Target, true );
            this.actionTimer.ActionTimer = this.ScreenshotAction.ActionTimer;
            this.checkDirectX.Checked = this.ScreenshotAction.DirectXCapture;
            this.checkClientCoordinates.Checked = this.ScreenshotAction.UseClientCoords;
            this.SelectedEncoding = this.ScreenshotAction.Encoding;
            this.textBox1.Text = this.ScreenshotAction.Filename;
            this.RectSize = ScreenshotAction.Rect.Size;
            this.RectPosition = ScreenshotAction.Rect.Location;

            // UseRect takes priority, UseClientCoords alone means the whole client area, and
            // neither means full desktop. Checking a radio runs UpdateControls, which forces the
            // client-coordinates box on when DirectX is checked.
            if( ScreenshotAction.UseRect )
            {
                radioRegion.Checked = true;
            }
            else if( ScreenshotAction.UseClientCoords )
            {
                radioGameWindowClient.Checked = true;
            }
            else
            {
                radioFullDesktop.Checked = true;
            }
        }
        public override void ApplyChanges()
        {
            this.ScreenshotAction.ActionTimer = this.actionTimer.ActionTimer;
            this.ScreenshotAction.Target = this.targetMapping.SelectedTargetString;
            this.ScreenshotAction.Encoding = SelectedEncoding;
            this.ScreenshotAction.Filename = this.textBox1.Text;
            this.ScreenshotAction.DirectXCapture = this.checkDirectX.Checked;
            // Full desktop clears both flags, game window client sets only UseClientCoords, and
            // region sets UseRect with UseClientCoords taken from the checkbox.
            if( radioFullDesktop.Checked )
            {
                this.ScreenshotAction.UseClientCoords = false;
                this.ScreenshotAction.UseRect = false;
            }
            else if( radioGameWindowClient.Checked )
            {
                this.ScreenshotAction.UseClientCoords = true;
                this.ScreenshotAction.UseRect = false;
            }
            else
            {
                this.ScreenshotAction.UseClientCoords = this.checkClientCoordinates.Checked;
                this.ScreenshotAction.UseRect = true;
            }
            // Rect is written in every mode, so a region typed earlier is kept even when another
            // mode is chosen.
            this.ScreenshotAction.Rect.Size = RectSize;
            this.ScreenshotAction.Rect.Location = RectPosition;
            this.ISBoxerTreeNode.Text = ScreenshotAction.ToString();
        }

        private void OnUndo( object sender, EventArgs e )
        {
            this.ResetChanges();
        }
        private void OnApply( object sender, EventArgs e )
        {
            this.ApplyChanges();
        }

        /// <summary>
        /// A false from the base check aborts without applying anything.
        /// </summary>
        public override bool Finish()
        {
            if( !base.Finish() ) return false;
            this.ApplyChanges();
            return true;
        }

        /// <summary>
        /// With DirectX on, full desktop is disabled and, if selected, replaced by game window
        /// client, and client coordinates are forced on. Otherwise the coordinates box is usable
        /// only for region capture. The encoding list is rebuilt keeping the current choice where
        /// it is still valid.
        /// </summary>
        private void UpdateControls()
        {
            if( UpdatingControls ) return;
            UpdatingControls = true;

            if( checkDirectX.Checked )
            {
                if( radioFullDesktop.Checked )
                    radioGameWindowClient.Checked = true;
                radioFullDesktop.Enabled = false;
                checkClientCoordinates.Checked = true;
                checkClientCoordinates.Enabled = false;
            }
            else
            {
                radioFullDesktop.Enabled = true;
                checkClientCoordinates.Enabled = radioRegion.Checked;
            }

            textPosition.Enabled = radioRegion.Checked;
            textSize.Enabled = radioRegion.Checked;


            RefreshEncodings( comboEncoding, checkDirectX.Checked, SelectedEncoding );

            UpdatingControls = false;
        }

        private void checkDirectX_CheckedChanged( object sender, EventArgs e )
        {
            UpdateControls();
        }

        private void radioFullDesktop_CheckedChanged( object sender, EventArgs e )
        {
            UpdateControls();
        }

        private void radioGameWindowClient_CheckedChanged( object sender, EventArgs e )
        {
            UpdateControls();
        }

        private void radioRegion_CheckedChanged( object sender, EventArgs e )
        {
            UpdateControls();
        }
        /// <summary>
        /// Only typing while the box has focus switches to region capture; programmatic text
        /// changes, as in ResetChanges, leave the radio alone.
        /// </summary>
        private void textPosition_TextChanged( object sender, EventArgs e )
        {
            if( textPosition.Focused )
                this.radioRegion.Checked = true;
        }
        /// <summary>
        /// Reparsing and writing back normalizes the text: " 10 , 20 " becomes "10,20", and
        /// unparsable text becomes "0,0".
        /// </summary>
        private void textPosition_Leave( object sender, EventArgs e )
        {
            var p = this.RectPosition;
            this.RectPosition = p;
        }
        private void textSize_TextChanged( object sender, EventArgs e )
        {
            if( textSize.Focused )
                this.radioRegion.Checked = true;
        }
        /// <summary>
        /// Same normalization for size: "800 x 600" becomes "800x600".
        /// </summary>
        private void textSize_Leave( object sender, EventArgs e )
        {
            var p = this.RectSize;
            this.RectSize = p;
        }
        /// <summary>
        /// Splits on a lowercase x and trims both parts; parts beyond the second are ignored. Any
        /// failure, such as a missing part, non-numeric text or "800X600" with a capital X, yields
        /// Size.Empty.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Size RectSize
        {
            get
            {
                try
                {
                    string[] s = textSize.Text.Split( 'x' );
                    return new Size( int.Parse( s[0].Trim() ), int.Parse( s[1].Trim() ) );
                }
                catch( Exception )
                {
                    return Size.Empty;
                }
            }
            set
            {
                textSize.Text = value.Width.ToString() + "x" + value.Height.ToString();
            }
        }
        /// <summary>
        /// Same parsing for "X,Y" split on a comma; a failed parse yields Point.Empty.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Point RectPosition
        {
            get
            {
                try
                {
                    string[] s = textPosition.Text.Split( ',' );
                    return new Point( int.Parse( s[0].Trim() ), int.Parse( s[1].Trim() ) );
                }
                catch( Exception )
                {
                    return Point.Empty;
                }
            }
            set
            {
                textPosition.Text = value.X.ToString() + "," + value.Y.ToString();
            }
        }
    }
}

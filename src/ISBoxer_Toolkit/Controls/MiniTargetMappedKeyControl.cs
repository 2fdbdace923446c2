/*
 * Displays one mapped-key execute action as read-only text. A picker dialog or a drag-and-drop of
 * a mapped-key reference can change it. Both paths write their values into the action object the
 * control already holds instead of swapping in a new one. Any code that holds that same object
 * therefore sees the change, and the text box is then refreshed from the action's ToString.
 */
using System;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Forms;

namespace ISBoxer_Toolkit.Controls
{
    public partial class MiniTargetMappedKeyControl : UserControl
    {
        private MappedKeyExecuteAction _MappedKeyExecuteAction = null;
        public MappedKeyExecuteAction MappedKeyExecuteAction
        {
            get
            {
                return _MappedKeyExecuteAction;
            }
            set
            {
                // A null value is replaced with a new default action, so later code can use the
                // field without a null check.
                if( value == null ) _MappedKeyExecuteAction = new MappedKeyExecuteAction();
                else _MappedKeyExecuteAction = value;
                textMappedKey.Text = _MappedKeyExecuteAction.ToString();
            }
        }

        /// <summary>
        /// Passing null to the other constructor means a default action exists as soon as the
        /// control is built.
        /// </summary>
        public MiniTargetMappedKeyControl() :
            this( null )
        {
        }

        public MiniTargetMappedKeyControl( MappedKeyExecuteAction action )
        {
            InitializeComponent();
            MappedKeyExecuteAction = action;
        }

        private void buttonPicker_Click( object sender, EventArgs e )
        {

            using( TargetedMappedKeyPicker form = new TargetedMappedKeyPicker() )
            {
                form.Action = this.MappedKeyExecuteAction;
                // On any result other than OK, the method returns before copying anything, so the
                // action and its text stay as they were.
                if( form.ShowDialog() != System.Windows.Forms.DialogResult.OK ) return;

                MappedKeyExecuteAction newAction = form.Action;
                MappedKeyExecuteAction.KeyMap = newAction.KeyMap;
                MappedKeyExecuteAction.MappedKey = newAction.MappedKey;
                MappedKeyExecuteAction.Target = newAction.Target;
            }

            textMappedKey.Text = MappedKeyExecuteAction.ToString();
        }

        private void textMappedKey_DragEnter( object sender, DragEventArgs e )
        {
            // Only MappedKeyLooseRef data is accepted; any other drag shows the no-drop effect.
            if( e.Data.GetDataPresent( typeof( MappedKeyLooseRef ) ) ) e.Effect = DragDropEffects.Copy;
            else e.Effect = DragDropEffects.None;
        }

        private void textMappedKey_DragDrop( object sender, DragEventArgs e )
        {
            if( e.Data.GetDataPresent( typeof( MappedKeyLooseRef ) ) )
            {
                MappedKeyLooseRef mappedKey = e.Data.GetData( typeof( MappedKeyLooseRef ) ) as MappedKeyLooseRef;
                _MappedKeyExecuteAction.KeyMap = mappedKey.KeyMap;
                _MappedKeyExecuteAction.MappedKey = mappedKey.MappedKey;
                // A dropped key never overwrites the target. The target is set to "self" only when
                // it is null or empty.
                if( string.IsNullOrEmpty( _MappedKeyExecuteAction.Target ) ) _MappedKeyExecuteAction.Target = "self";
                textMappedKey.Text = _MappedKeyExecuteAction.ToString();
            }
        }
    }
}

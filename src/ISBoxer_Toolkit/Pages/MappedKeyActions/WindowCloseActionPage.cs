/*
 * Edits a WindowCloseAction. The constructor stores the action and its tree node, localizes the
 * target label, adds an Undo/Apply context menu and loads the controls through ResetChanges.
 * ApplyChanges writes the target and close type back and relabels the node, and Finish applies
 * only after the base check passes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.TreeNodes;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
    public partial class WindowCloseActionPage : ISBoxerPageBase
    {
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public WindowCloseAction Action { get; private set; }
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }
        public WindowCloseActionPage( ISBoxerTreeNode tn, WindowCloseAction action )
        {
            this.ISBoxerTreeNode = tn;
            this.Action = action;
            this.InitializeComponent();
            this.labelTarget.Text = Localizers.Terms.Target;
            var cms = new ContextMenuStrip();
            cms.Items.Add( Localizers.Menus.UndoPage, null, this.OnUndo );
            cms.Items.Add( Localizers.Menus.ApplyPage, null, this.OnApply );
            this.ContextMenuStrip = cms;
            this.ResetChanges();
        }

        public override void ResetChanges()
        {
            this.targetPicker1.RefreshTargets( this.Action.Target, true );
            // The kill box is checked only for Terminate; any other stored type shows unchecked.
            this.checkKill.Checked = Action.Action == WindowCloseAction.WindowCloseType.Terminate;
        }
        public override void ApplyChanges()
        {
            this.Action.Target = this.targetPicker1.SelectedTargetString;
            // An unchecked box always writes Normal, so a stored type other than Terminate or
            // Normal becomes Normal on apply.
            if( this.checkKill.Checked )
            {
                this.Action.Action = WindowCloseAction.WindowCloseType.Terminate;
            }
            else
            {
                this.Action.Action= WindowCloseAction.WindowCloseType.Normal;
            }
            // Keeps the tree label in step with the edited action.
            this.ISBoxerTreeNode.Text = Action.ToString();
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
    }
}

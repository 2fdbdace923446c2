/*
 * Shows and edits an ordered list of steps in a list box, with buttons to edit, delete and move
 * the selected step up or down. The control keeps its own private list; the Steps property hands
 * out a new list and, when set, builds the private list from new Step instances. After each change
 * the list box is rebuilt from that private list, and a moved step stays selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Controls
{
    public partial class MappedKeyStepsControl : UserControl
    {
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public CharacterSet              CharacterSet { get; set; }

        private List<Step> _Steps = new List<Step>();
        /// <summary>
        /// The getter returns a new list holding the same Step objects, so adding to or removing
        /// from it leaves the control's order unchanged. The setter needs a non-null list, because
        /// foreach over null throws, and it redraws the list box.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public List<Step> Steps
        {
            get
            {
                List<Step> steps = new List<Step>();
                foreach( var a in _Steps ) steps.Add( a );
                return steps;
            }
            set
            {
                _Steps = new List<Step>();
                foreach( var a in value ) _Steps.Add( new Step( a ) );
                RefreshSteps();
            }
        }
       
        public MappedKeyStepsControl()
        {
            InitializeComponent();
        }

        private Step SelectedStep
        {
            get
            {
                return listSteps.SelectedItem as Step;
            }
        }
        
        private void EditSelectedStep()
        {
            Step step = SelectedStep;
            if( step == null ) return;

            RefreshSteps( step );
        }

        private void RefreshSteps()
        {
            RefreshSteps( null );
        }
        /// <summary>
        /// Clears and refills the list box in list order, so the box's indexes match the indexes in
        /// _Steps. The item matching select by == is selected; with null, nothing is selected.
        /// </summary>
        private void RefreshSteps( Step select )
        {
            listSteps.Items.Clear();
            foreach( var a in _Steps )
            {
                int index = listSteps.Items.Add( a );
                if( a == select ) listSteps.SelectedIndex = index;
            }
        }

        private void listSteps_DoubleClick( object sender, EventArgs e )
        {
            EditSelectedStep();
        }

        private void buttonEditStep_Click( object sender, EventArgs e )
        {
            EditSelectedStep();
        }

        private void buttonCreateStep_Click( object sender, EventArgs e )
        {
            
        }

        private void buttonDeleteStep_Click( object sender, EventArgs e )
        {
            Step step = SelectedStep;
            if( step == null ) return;

            // List.Remove drops only the first match. The redraw that follows leaves no step
            // selected.
            _Steps.Remove( step );
            RefreshSteps();
        }

        private void buttonMoveUp_Click( object sender, EventArgs e )
        {
            Step select = SelectedStep;
            if( select == null ) return;

            // The loop starts at 1, so the top step has nothing above it and the click does
            // nothing. For example, with [A, B, C] and C selected, i = 2 swaps to give [A, C, B].
            for( int i = 1; i < _Steps.Count; i++ ) if( _Steps[i] == select )
            {
                _Steps[i] = _Steps[i - 1];
                _Steps[i - 1] = select;
                RefreshSteps( select );
                return;
            }
        }

        private void buttonMoveDown_Click( object sender, EventArgs e )
        {
            Step select = SelectedStep;
            if( select == null ) return;

            // The loop stops one short of the end, so the last step is never moved. For example,
            // with [A, B, C] and A selected, i = 0 swaps to give [B, A, C].
            for( int i = 0; i < _Steps.Count - 1; i++ ) if( _Steps[i] == select )
            {
                _Steps[i] = _Steps[i + 1];
                _Steps[i + 1] = select;
                RefreshSteps( select );
                return;
            }
        }
    }
}

using System;
using System.ComponentModel;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs.KeyMaps;


namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages
{
	/// <summary>
	/// What the generator option pages share: the activation mode and the target of the new Mapped
	/// Key. The page's own InitializeComponent makes comboBox1 and targetPicker1, then the page
	/// calls SetUpModeAndTarget.
	/// </summary>
	public class MappedKeyPage : WizardPage
	{
		protected MappedKeyWizard Wizard;
		protected System.ComponentModel.IContainer components = null;
		protected ISBoxer_Toolkit.Controls.MappedKeyModePicker comboBox1;
		protected ISBoxer_Toolkit.Controls.TargetPicker targetPicker1;

		/// <summary>
		/// The "Default" mode is offered only when the wizard has a key map to inherit the mode
		/// from; otherwise the page starts on OnRelease. The target picker starts on target.
		/// </summary>
		protected void SetUpModeAndTarget(string target)
		{
			if (this.Wizard != null && this.Wizard.pgKeyMap != null && this.Wizard.pgKeyMap.KeyMap != null)
			{
				comboBox1.AddDefaultOption(this.Wizard.pgKeyMap.KeyMap.Mode);
				MappedKeyMode = MappedKeyMode.Default;
			}
			else
			{
				MappedKeyMode = MappedKeyMode.OnRelease;
			}
			targetPicker1.RefreshTargets(target, true);
		}

		#region Accessible Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MappedKeyMode MappedKeyMode
		{
			get { return comboBox1.SelectedValue; }
			set { comboBox1.SelectedValue = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedTargetString
		{
			get { return targetPicker1.SelectedTargetString; }
			set { targetPicker1.RefreshTargets(value, true); }
		}
		#endregion

		/// <summary>
		/// For OnFinish: false, after showing message, when no target is selected.
		/// </summary>
		protected bool TargetSelected(string message)
		{
			if (string.IsNullOrEmpty(targetPicker1.SelectedTargetString))
			{
				MessageBox.Show(message);
				targetPicker1.Focus();
				return false;
			}
			return true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}

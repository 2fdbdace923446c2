/*
 * A dialog for choosing a macro set and then one macro from that set. Assigning WoWMacro fills the
 * set picker and the macro list and preselects the macro whose name matches the reference's macro
 * string. Reading WoWMacro builds a new reference from the current selections. Changing the set
 * refills the macro list and keeps the macro selected if the new set has one with the same name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;


namespace ISBoxer_Toolkit.Forms
{
	public partial class WoWMacroPicker : Form
	{
		#region Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WoWMacroLooseRef WoWMacro
		{
			// Each read returns a new object. Its WoWMacro is null when nothing in the list is
			// selected.
			get
			{
				var ret = new WoWMacroLooseRef();
				ret.WoWMacroSet = WoWMacroSetPicker1.SelectedWoWMacroSet;
				ret.WoWMacro = comboWoWMacro.SelectedItem as WoWMacro;
				return ret;
			}
			set
			{
				// Null clears both pickers: a null set leaves the macro list empty.
				if (value == null)
				{
					WoWMacroSetPicker1.RefreshWoWMacroSets(null);
					this.RefreshWoWMacros(string.Empty);
				}
				else
				{
					WoWMacroSetPicker1.RefreshWoWMacroSets(value.WoWMacroSet);
					this.RefreshWoWMacros(value.WoWMacroString);
				}
			}
		}

		#endregion

		#region Constructors

		public WoWMacroPicker()
		{
			InitializeComponent();
			WoWMacroSetPicker1.SelectedWoWMacroSetChanged += new EventHandler(WoWMacroSetPicker1_SelectedWoWMacroSetChanged);
		}

		#endregion

		#region Event Handling

		/// <summary>
		/// Carries the selection across sets by name. Example: if "Assist" was selected and the new
		/// set also has a macro named "Assist", that macro is selected; otherwise nothing is.
		/// </summary>
		private void WoWMacroSetPicker1_SelectedWoWMacroSetChanged(object sender, EventArgs e)
		{
			var selected = comboWoWMacro.SelectedItem as WoWMacro;
			if (selected != null)
			{
				RefreshWoWMacros(selected.Name);
			}
			else
			{
				RefreshWoWMacros(string.Empty);
			}
		}

		#endregion

		#region Control Handling

		/// <summary>
		/// The list is cleared before the set check, so a null set leaves it empty. If several
		/// macros share the requested name, the last one added stays selected.
		/// </summary>
		private void RefreshWoWMacros(string select)
		{
			comboWoWMacro.Items.Clear();
			var set = WoWMacroSetPicker1.SelectedWoWMacroSet;
			if (set == null)
			{
				return;
			}
			int i;
			foreach (var WoWMacro in set.WoWMacros)
			{
				i = comboWoWMacro.Items.Add(WoWMacro);
				if (WoWMacro.Name == select)
				{
					comboWoWMacro.SelectedIndex = i;
				}
			}
		}

		#endregion

		private void buttonOk_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}

/*
 * Lets the user split the toolkit profile's key maps into two lists: the maps in use and the rest,
 * which stay available. Maps move between the lists with the arrow buttons or by double-clicking.
 * KeyMaps reads the in-use list and replaces it, and every replace rebuilds the available list
 * from Program.ToolkitProfile, leaving out any map already in use. AddSelection and
 * RemoveSelection move the selected maps across, so a map that lands in one list leaves the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Controls
{
	public partial class KeyMapsPicker : UserControl
	{
		#region Fields
		#endregion Fields

		//-------------------------------------------------------------------

		#region Constructors
			public KeyMapsPicker()
			{
				InitializeComponent();

				// The in-use list is still empty here, so every map in the profile goes into the
				// available list; the list stays empty when ToolkitProfile is null.
				this.RefreshKeyMaps();
			}
		#endregion Constructors

		//-------------------------------------------------------------------

		#region Private Properties
		#endregion Private Properties

		//-------------------------------------------------------------------

		#region Public Properties
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public CharacterSet CharacterSet { get; set; }

			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public List<KeyMap> KeyMaps
			{
				// Copies the in-use items into a new list on each read, so changing the returned
				// list leaves the control untouched.
				get
				{
					List<KeyMap> ret = new List<KeyMap>();

					foreach (KeyMap km in this.listUseKeyMaps.Items)
					{
						ret.Add(km);
					}

					return ret;
				}
				set
				{
					// Clears the selection before the items, then fills the list again; a null
					// value just leaves the in-use list empty.
					this.listUseKeyMaps.ClearSelected();
					this.listUseKeyMaps.Items.Clear();
					if (value != null)
						foreach (KeyMap km in value)
						    this.listUseKeyMaps.Items.Add(km);
					// Rebuilding the available list drops maps that are now in use and brings back
					// maps that no longer are.
					this.RefreshKeyMaps();
				}
			}
		#endregion Public Properties

		//-------------------------------------------------------------------

		#region Events
		#endregion Events

		//-------------------------------------------------------------------

		#region Private Methods

			private void RefreshKeyMaps()
			{
				// Rebuilt from scratch; maps are checked against the in-use items through ListBox
				// Contains, that is by their Equals, so a map already in use is not offered again.
				this.listAvailableKeyMaps.Items.Clear();	

				if (Program.ToolkitProfile != null)
					foreach (KeyMap km in Program.ToolkitProfile.KeyMaps)
						if (!listUseKeyMaps.Items.Contains(km))
							this.listAvailableKeyMaps.Items.Add(km);
			}

			private void AddSelection()
			{
				// Moved maps are queued and removed from the available list only after the loop,
				// because removing them while enumerating that list's SelectedItems would change
				// the collection being walked. A map already in use is not added a second time.
				Queue<KeyMap> q = new Queue<KeyMap>();
				foreach (KeyMap km in this.listAvailableKeyMaps.SelectedItems)
				{
					if (!this.listUseKeyMaps.Items.Contains(km))
				    {
						this.listUseKeyMaps.Items.Add(km);
						q.Enqueue(km);
					}
				}
				while (q.Count > 0)
				    this.listAvailableKeyMaps.Items.Remove(q.Dequeue());


			}

			private void RemoveSelection()
			{
				// Does the same as AddSelection in the other direction, with the same deferred
				// removal.
				Queue<KeyMap> q = new Queue<KeyMap>();
				foreach (KeyMap km in this.listUseKeyMaps.SelectedItems)
				{
					if (!this.listAvailableKeyMaps.Items.Contains(km))
				    {
						this.listAvailableKeyMaps.Items.Add(km);
						q.Enqueue(km);
				    }
				}
				while (q.Count > 0)
				    this.listUseKeyMaps.Items.Remove(q.Dequeue());
			}

		#endregion Private Methods

		//-------------------------------------------------------------------

		#region Private Event Handlers
			private void buttonAdd_Click(object sender, EventArgs e)
			{
				AddSelection();
			}

			private void buttonRemove_Click(object sender, EventArgs e)
			{
				RemoveSelection();
			}

			private void buttonCreate_Click(object sender, EventArgs e)
			{
				// Only rebuilds the available list from the profile, so maps added to the profile
				// elsewhere show up.
				this.RefreshKeyMaps();
			}

			private void buttonEdit_Click(object sender, EventArgs e)
			{
				// Rejects a selection in both lists, or more than one item in either list; for
				// example, one map chosen on each side shows the message.
				if ( (this.listUseKeyMaps.SelectedItems.Count > 0 && this.listAvailableKeyMaps.SelectedItems.Count > 0)  ||
						this.listUseKeyMaps.SelectedItems.Count > 1 || this.listAvailableKeyMaps.SelectedItems.Count > 1)
				{
					MessageBox.Show("Please select only one item in one list to use the Edit button.");
					return;
				}
				// Takes the available list's selection first and falls back to the in-use list; km
				// stays null when nothing is selected.
				KeyMap km = this.listAvailableKeyMaps.SelectedItem as KeyMap;
				if (km == null)
					km = this.listUseKeyMaps.SelectedItem as KeyMap;
			}

			private void listUseKeyMaps_DoubleClick(object sender, EventArgs e)
			{
				RemoveSelection();
			}

			private void listAvailableKeyMaps_DoubleClick(object sender, EventArgs e)
			{
				AddSelection();
			}

		#endregion Private Event Handlers
	}
}

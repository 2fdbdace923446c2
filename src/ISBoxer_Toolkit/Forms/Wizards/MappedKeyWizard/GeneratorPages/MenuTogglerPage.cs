/*
 * Collects the settings for a menu toggle on one wizard page: its name, hotkey, hotkey mode,
 * target, the menus turned OFF and turned ON on the first press, and a popup text for each press.
 * The constructor fills the menu picker from the toolkit profile's menus, and the two Add buttons
 * place the picked menu into one list, dropping any equal entry from the other list. OnFinish
 * checks the input before handing off to the base page. Read-only properties expose the collected
 * values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Controls;

namespace ISBoxer_Toolkit.Forms.Wizards.MappedKeyWizard.GeneratorPages
{
	public partial class MenuTogglerPage : WizardPage
	{

		private MappedKeyWizard Wizard;

		public MenuTogglerPage(MappedKeyWizard wizard)
		{
			this.Wizard = wizard;
			this.InitializeComponent();

			// The mode picker gets its default option only when the wizard's key map page already
			// holds a key map, and only then is the mode preset to Default.
			if (this.Wizard != null && this.Wizard.pgKeyMap != null && this.Wizard.pgKeyMap.KeyMap != null)
			{
				this.mappedKeyModePicker1.AddDefaultOption(this.Wizard.pgKeyMap.KeyMap.Mode);
				this.MappedKeyMode = MappedKeyMode.Default;
			}

			// Setup Menus to pick 
			if (Program.ToolkitProfile.Menus != null)
			{
				foreach (ISBoxer_Toolkit.Configs.MenuMan.Menu menu in Program.ToolkitProfile.Menus)
				{
					menuPicker.Items.Add(new MenuLooseRef() { Menu = menu });
				}
			}
			
			

			this.targetPicker1.RefreshTargets("all",true);
		}

		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public String MappedKeyName
		{
			get { return this.textName.Text; }
			set { this.textName.Text = value; }
		}

		public ISKeyCombo KeyCombo
		{
			get { return this.hotkeyControl1.Hotkey; }
		}

		public MappedKeyMode MappedKeyMode
		{
			get { return this.mappedKeyModePicker1.SelectedValue; }
			set { this.mappedKeyModePicker1.SelectedValue = value; }
		}

		public String SelectedTargetString 
		{ 
			get 
			{
				return targetPicker1.SelectedTargetString;
			} 
		}

		/// <summary>
		/// Builds a new list on each read, so changing the returned list does not change the list
		/// box.
		/// </summary>
		public List<MenuLooseRef> TurnOnFirst
		{
			get
			{
				List<MenuLooseRef> items = new List<MenuLooseRef>();
				foreach (MenuLooseRef control in this.listTurnOnFirst.Items)
				{
					items.Add(control);
				}
				return items;
			}
		}

		public List<MenuLooseRef> TurnOffFirst
		{
			get
			{
				List<MenuLooseRef> items = new List<MenuLooseRef>();
				foreach (MenuLooseRef control in this.listTurnOffFirst.Items)
				{
					items.Add(control);
				}
				return items;
			}
		}

		public String PopupText1
		{
			get
			{
				return this.textStep1.Text;
			}
		}
		public String PopupText2
		{
			get
			{
				return this.textStep2.Text;
			}
		}

		/// <summary>
		/// Does nothing if no menu is picked or if it is already in the OFF list. Otherwise it
		/// moves it there. For example, a menu sitting in ON is removed from ON and then added to
		/// OFF.
		/// </summary>
		private void buttonAddOff_Click(object sender, EventArgs e)
		{
			MenuLooseRef newMenu = this.menuPicker.SelectedItem as MenuLooseRef;
			if (newMenu == null)
			{
				return;
			}

			//Already exists?
			foreach (MenuLooseRef exMenu in this.listTurnOffFirst.Items)
			{
				if (newMenu.Equals(exMenu))
				{
					return;
				}
			}

			//Move between lists
			for (int i = 0; i < this.listTurnOnFirst.Items.Count; i++)
			{
				MenuLooseRef other = this.listTurnOnFirst.Items[i] as MenuLooseRef;
				if (newMenu.Equals(other))
				{
					this.listTurnOnFirst.Items.RemoveAt(i);
				}
			}

			this.listTurnOffFirst.Items.Add(newMenu);

			return;
		}

		/// <summary>
		/// Mirrors buttonAddOff_Click with the two lists swapped.
		/// </summary>
		private void buttonAddON_Click(object sender, EventArgs e)
		{
			MenuLooseRef newMenu = this.menuPicker.SelectedItem as MenuLooseRef;
			if (newMenu == null)
			{
				return;
			}

			//Already exists?
			foreach (MenuLooseRef exMenu in this.listTurnOnFirst.Items)
			{
				if (newMenu.Equals(exMenu))
				{
					return;
				}
			}

			//Move between lists
			for (int i = 0; i < this.listTurnOffFirst.Items.Count; i++)
			{
				MenuLooseRef other = this.listTurnOffFirst.Items[i] as MenuLooseRef;
				if (newMenu.Equals(other))
				{
					this.listTurnOffFirst.Items.RemoveAt(i);
				}
			}

			this.listTurnOnFirst.Items.Add(newMenu);

			return;
		}

		/// <summary>
		/// Runs the checks in order (name, target, menus) and stops at the first failure with a
		/// message, returning false. A single menu in either list is enough to pass.
		/// </summary>
		public override bool OnFinish()
		{

			if (String.IsNullOrEmpty(this.MappedKeyName))
			{
				MessageBox.Show(this, "Please a name for your toggle!");
				return false;
			}

			if (String.IsNullOrEmpty(this.SelectedTargetString))
			{
				MessageBox.Show(this, "Please select a Target for the toggle!");
				return false;
			}

			if (this.listTurnOnFirst.Items.Count == 0 && this.listTurnOffFirst.Items.Count == 0)
			{
				MessageBox.Show(this, "Please select one or more Menus to toggle!");
				return false;
			}

			return base.OnFinish();
		}

		private void keyMapPicker1_SelectedKeyMapChanged(object sender, EventArgs e)
		{

		}
	}
}

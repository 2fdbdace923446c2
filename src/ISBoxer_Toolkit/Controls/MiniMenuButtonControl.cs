using System;
using System.ComponentModel;
using System.Windows.Forms;

using MenuMan = ISBoxer_Toolkit.Configs.MenuMan;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Shows a Menu Button reference. The "&lt;" button lists the profile's Menu Button Sets and
	/// Menus with their buttons to pick from (and "all buttons" of each when AllowAllButtons is
	/// set); a reference can also be dropped on the box.
	/// </summary>
	public class MiniMenuButtonControl : MiniPickerControl
	{
		/// <summary>
		/// NumButton value that stands for every button of the Menu or Button Set.
		/// </summary>
		const int AllButtons = -2;

		public MiniMenuButtonControl()
		{
			this.MenuButton = null;
		}

		/// <summary>
		/// When true, "all buttons" of a Menu or Button Set can be picked.
		/// </summary>
		public bool AllowAllButtons { get; set; }

		private MenuMan.MenuButtonLooseRef _MenuButton;
		/// <summary>
		/// The reference shown. It is never null: a null value becomes an empty reference.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MenuMan.MenuButtonLooseRef MenuButton
		{
			get { return this._MenuButton; }
			set
			{
				this._MenuButton = value ?? new MenuMan.MenuButtonLooseRef();
				this.UpdateText();
			}
		}

		/// <summary>
		/// Raised when the user picks or drops a reference.
		/// </summary>
		public event EventHandler MenuButtonChanged;

		private void UpdateText()
		{
			if (string.IsNullOrEmpty(this._MenuButton.MenuButtonSetString) && string.IsNullOrEmpty(this._MenuButton.MenuString))
				this.textValue.Text = string.Empty;
			else
				this.textValue.Text = this._MenuButton.ToString();
		}

		private void Pick(MenuMan.MenuButtonLooseRef picked)
		{
			this._MenuButton = picked;
			this.UpdateText();
			if (this.MenuButtonChanged != null)
				this.MenuButtonChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Adds the button choices of one Menu or Button Set under item.
		/// </summary>
		private void AddButtons(ToolStripMenuItem item, string menu, string buttonSet, int numButtons)
		{
			if (this.AllowAllButtons)
			{
				item.DropDownItems.Add("<ALL BUTTONS>", null, delegate { this.Pick(new MenuMan.MenuButtonLooseRef() { MenuString = menu, MenuButtonSetString = buttonSet, NumButton = AllButtons }); });
				item.DropDownItems.Add(new ToolStripSeparator());
			}
			for (int i = 0; i < numButtons; i++)
			{
				int n = i;
				item.DropDownItems.Add("Button " + (n + 1).ToString(), null, delegate { this.Pick(new MenuMan.MenuButtonLooseRef() { MenuString = menu, MenuButtonSetString = buttonSet, NumButton = n }); });
			}
		}

		protected override void FillMenu(ToolStripItemCollection items)
		{
			if (Program.ToolkitProfile != null)
			{
				ToolStripMenuItem sets = new ToolStripMenuItem("Menu Button Sets");
				if (Program.ToolkitProfile.MenuButtonSets != null)
				{
					foreach (MenuMan.ButtonSet bs in Program.ToolkitProfile.MenuButtonSets)
					{
						ToolStripMenuItem item = new ToolStripMenuItem(bs.Name);
						this.AddButtons(item, null, bs.Name, bs.Buttons == null ? 0 : bs.Buttons.Count);
						sets.DropDownItems.Add(item);
					}
				}
				items.Add(sets);

				ToolStripMenuItem menus = new ToolStripMenuItem("Menus");
				if (Program.ToolkitProfile.Menus != null)
				{
					foreach (MenuMan.Menu m in Program.ToolkitProfile.Menus)
					{
						// A Menu has as many buttons as its Template, or else as its Button Set.
						int numButtons = 0;
						MenuMan.Template t = Program.ToolkitProfile.FindMenuTemplate(m.Template);
						if (t != null)
							numButtons = t.NumButtons;
						else
						{
							MenuMan.ButtonSet bs = Program.ToolkitProfile.FindMenuButtonSet(m.ButtonLayout);
							if (bs != null && bs.Buttons != null)
								numButtons = bs.Buttons.Count;
						}
						ToolStripMenuItem item = new ToolStripMenuItem(m.Name);
						this.AddButtons(item, m.Name, null, numButtons);
						menus.DropDownItems.Add(item);
					}
				}
				items.Add(menus);
			}
		}

		protected override Type DropType
		{
			get { return typeof(MenuMan.MenuButtonLooseRef); }
		}

		protected override void OnDropped(object dropped)
		{
			this.Pick(new MenuMan.MenuButtonLooseRef((MenuMan.MenuButtonLooseRef)dropped));
		}
	}
}

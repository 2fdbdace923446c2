using System;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.TreeNodes;
using Menu = ISBoxer_Toolkit.Configs.MenuMan.Menu;

namespace ISBoxer_Toolkit.Pages.Root
{
	/// <summary>
	/// Edits one Menu: the Menu node opens its own options, and one node each opens the Menu
	/// Template, Button Set and Hotkey Set the Menu names. A part the Menu does not name yet can be
	/// created from its node's menu.
	/// </summary>
	public class MenuRootPage : BottomSplitterRootPage
	{
		public enum MenuPart
		{
			Template,
			ButtonSet,
			HotkeySet,
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Menu Menu { get; private set; }

		public MenuRootPage(Menu menu)
		{
			Menu = menu;

			MenuRoot = new PageTreeNode(this, Menu.Name, "Menu", () => new MenuLeafPage(Menu));
			Tree.Nodes.Add(MenuRoot);
			TemplateNode = new MenuPartTreeNode(this, MenuPart.Template);
			ButtonSetNode = new MenuPartTreeNode(this, MenuPart.ButtonSet);
			HotkeySetNode = new MenuPartTreeNode(this, MenuPart.HotkeySet);
			MenuRoot.Nodes.Add(TemplateNode);
			MenuRoot.Nodes.Add(ButtonSetNode);
			MenuRoot.Nodes.Add(HotkeySetNode);
			Tree.ExpandAll();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PageTreeNode MenuRoot { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MenuPartTreeNode TemplateNode { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MenuPartTreeNode ButtonSetNode { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MenuPartTreeNode HotkeySetNode { get; private set; }

		public override void OnLabelEdit(string newtext)
		{
			MenuRoot.Text = newtext;
		}

		public class MenuPartTreeNode : BasicTreeNode
		{
			public MenuRootPage MenuRootPage { get; private set; }
			public MenuPart Part { get; private set; }

			public MenuPartTreeNode(MenuRootPage panel, MenuPart part)
				: base(panel, string.Empty)
			{
				MenuRootPage = panel;
				Part = part;
				WikiHelpURL = "Menu";
				UpdateText();
			}

			string Term
			{
				get
				{
					switch (Part)
					{
						case MenuPart.Template: return Localizers.Terms.MenuTemplate;
						case MenuPart.ButtonSet: return Localizers.Terms.ButtonSet;
						default: return Localizers.Terms.HotkeySet;
					}
				}
			}

			/// <summary>
			/// The name the Menu holds for this part, or null.
			/// </summary>
			string PartName
			{
				get
				{
					Menu menu = MenuRootPage.Menu;
					switch (Part)
					{
						case MenuPart.Template: return menu.Template;
						case MenuPart.ButtonSet: return menu.ButtonLayout;
						default: return menu.HotkeyLayout;
					}
				}
				set
				{
					Menu menu = MenuRootPage.Menu;
					switch (Part)
					{
						case MenuPart.Template: menu.Template = value; break;
						case MenuPart.ButtonSet: menu.ButtonLayout = value; break;
						default: menu.HotkeyLayout = value; break;
					}
				}
			}

			/// <summary>
			/// The profile's object of this part with the Menu's name for it, or null.
			/// </summary>
			object FindPart()
			{
				string name = PartName;
				if (string.IsNullOrEmpty(name)) return null;
				switch (Part)
				{
					case MenuPart.Template: return Program.ToolkitProfile.FindMenuTemplate(name);
					case MenuPart.ButtonSet: return Program.ToolkitProfile.FindMenuButtonSet(name);
					default: return Program.ToolkitProfile.FindMenuHotkeySet(name);
				}
			}

			public void UpdateText()
			{
				string name = PartName;
				Text = Term + ": " + (string.IsNullOrEmpty(name) ? "<NONE>" : name);
			}

			public override object GetObject()
			{
				return FindPart();
			}

			public override ISBoxerPageBase GetPage()
			{
				UpdateText();
				object part = FindPart();
				if (part is Template) return new MenuTemplateLeafPage((Template)part);
				if (part is ButtonSet) return new MenuButtonSetLeafPage((ButtonSet)part);
				if (part is HotkeySet) return new MenuHotkeySetLeafPage((HotkeySet)part);
				return new DefaultPage()
				{
					Message = "This " + Localizers.Terms.Menu + " has no " + Term + ". Right click here to create one, or pick one on the " + Localizers.Terms.Menu + "'s own page.",
				};
			}

			public override ContextMenuStrip ContextMenuStrip
			{
				get
				{
					ContextMenuStrip menu = new ContextMenuStrip();
					if (FindPart() == null)
						menu.Items.Add(Localizers.Menus.CreateTerm(Term), null, OnCreatePart);
					return menu;
				}
				set
				{
					base.ContextMenuStrip = value;
				}
			}

			/// <summary>
			/// Creates the part under the name the Menu holds for it, or the Menu's own name, adds it
			/// to the profile and makes the Menu name it.
			/// </summary>
			void OnCreatePart(object sender, EventArgs e)
			{
				if (!MenuRootPage.FinishCurrentPage())
				{
					MessageBox.Show(Localizers.Messages.FinishFirst);
					return;
				}
				string name = PartName;
				if (string.IsNullOrEmpty(name))
					name = MenuRootPage.Menu.Name;
				switch (Part)
				{
					case MenuPart.Template:
						if (Program.ToolkitProfile.FindMenuTemplate(name) == null)
							Program.ToolkitProfile.MenuTemplates.Add(new Template() { Name = name });
						break;
					case MenuPart.ButtonSet:
						if (Program.ToolkitProfile.FindMenuButtonSet(name) == null)
							Program.ToolkitProfile.MenuButtonSets.Add(new ButtonSet() { Name = name });
						break;
					default:
						if (Program.ToolkitProfile.FindMenuHotkeySet(name) == null)
							Program.ToolkitProfile.MenuHotkeySets.Add(new HotkeySet() { Name = name });
						break;
				}
				PartName = name;
				UpdateText();
				// Selecting the node opens the new part's page.
				if (TreeView != null)
				{
					TreeView.SelectedNode = null;
					TreeView.SelectedNode = this;
				}
			}
		}
	}
}

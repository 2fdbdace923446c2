/*
 * Keeps a page-local tree that mirrors one Character Set: a root node with five group nodes, whose
 * child nodes carry a Slot, Key Map, Menu Instance, Click Bar or Virtual File target in their Tag.
 * That tree is the working copy. Each list property reads its objects back from the Tags in tree
 * order, and each setter rebuilds the group's nodes, so moving or deleting nodes changes what gets
 * stored. ResetChanges pushes the set's lists into the tree, and ApplyChanges copies them back.
 * Drops from the main tree are routed to the Add methods, which ignore nulls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.TreeNodes;
using Menu = ISBoxer_Toolkit.Configs.MenuMan.Menu;

namespace ISBoxer_Toolkit.Pages.Root
{
	/// <summary>
	/// Edits one Character Set: its own options, its Slots, and the Key Maps, Menus, Click Bars and
	/// Virtual Files it loads. Characters, Key Maps, Menus, Click Bars and Virtual Files are added by
	/// dragging them from the main tree and removed by deleting them here. The lists are written to
	/// the Character Set only by ApplyChanges or Finish.
	/// </summary>
	public class CharacterSetRootPage : BottomSplitterRootPage
	{
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CharacterSet CharacterSet { get; private set; }

		public CharacterSetRootPage(CharacterSet cset)
		{
			CharacterSet = cset;
			// Needed for the DragEnter and DragDrop overrides below to receive anything.
			Tree.AllowDrop = true;

			// The leaf page is passed as a factory, so no CharacterSetLeafPage is created here.
			CharacterSetRoot = new PageTreeNode(this, CharacterSet.Name, "Character_Set", () => new CharacterSetLeafPage(CharacterSet));
			Tree.Nodes.Add(CharacterSetRoot);
			// This group node has no properties of its own, so its Message tells the user how
			// Slots are added.
			SlotsRoot = new BasicTreeNode(this, Localizers.Terms.Slots)
			{
				Message = DefaultPage.NoProperties + " Drag a " + Localizers.Terms.Character + " from the main tree to add a Slot for it to this " + Localizers.Terms.CharacterSet + ".",
				WikiHelpURL = "Character_Set",
			};
			// The Key Maps node opens the page for the set's Key Map white or black list.
			KeyMapsRoot = new PageTreeNode(this, Localizers.Terms.KeyMaps, "Key_Map", () => new KeyMapsListPage(CharacterSet));
			MenusRoot = new BasicTreeNode(this, Localizers.Terms.Menus)
			{
				Message = DefaultPage.NoProperties + " Drag a " + Localizers.Terms.Menu + " from the main tree to add it to this " + Localizers.Terms.CharacterSet + ".",
				WikiHelpURL = "Menu",
			};
			ClickBarsRoot = new BasicTreeNode(this, Localizers.Terms.ClickBars)
			{
				Message = DefaultPage.NoProperties + " Drag a " + Localizers.Terms.ClickBar + " from the main tree to add it to this " + Localizers.Terms.CharacterSet + ".",
				WikiHelpURL = "Click_Bar",
			};
			VirtualFilesRoot = new BasicTreeNode(this, Localizers.Terms.VirtualFiles)
			{
				Message = DefaultPage.NoProperties + " Drag a " + Localizers.Terms.VirtualFile + " from the main tree to add it to this " + Localizers.Terms.CharacterSet + ". Once added, select the file here to set the new file name.",
				WikiHelpURL = "Virtual_File",
			};
			// The order of these Adds is the order the groups appear under the root.
			CharacterSetRoot.Nodes.Add(SlotsRoot);
			CharacterSetRoot.Nodes.Add(KeyMapsRoot);
			CharacterSetRoot.Nodes.Add(MenusRoot);
			CharacterSetRoot.Nodes.Add(ClickBarsRoot);
			CharacterSetRoot.Nodes.Add(VirtualFilesRoot);

			// Runs only after every group field is assigned, because each list setter clears and
			// fills one of them. ExpandAll then shows the filled groups.
			ResetChanges();
			Tree.ExpandAll();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PageTreeNode CharacterSetRoot { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode SlotsRoot { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PageTreeNode KeyMapsRoot { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode MenusRoot { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode ClickBarsRoot { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode VirtualFilesRoot { get; private set; }

		/// <summary>
		/// The objects held (as Tag) by the nodes under a root, in tree order.
		/// </summary>
		static List<T> NodeObjects<T>(TreeNode root) where T : class
		{
			// Nodes whose Tag is null or of another type are skipped, so only T objects come back,
			// in the order the nodes stand.
			List<T> list = new List<T>();
			foreach (TreeNode node in root.Nodes)
			{
				T o = node.Tag as T;
				if (o != null) list.Add(o);
			}
			return list;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<CharacterSet.Slot> Slots
		{
			// Each read builds a new list, so editing the returned list does not touch the tree.
			get { return NodeObjects<CharacterSet.Slot>(SlotsRoot); }
			set
			{
				// Clearing first means assigning a list replaces the group instead of appending to
				// it. A null list leaves the group empty.
				SlotsRoot.Nodes.Clear();
				if (value == null) return;
				foreach (CharacterSet.Slot slot in value)
				{
					// Unlike the other setters, Slots are added directly with no duplicate check.
					SlotsRoot.Nodes.Add(new SlotTreeNode(this, slot));
				}
				// Numbering is done once, after all nodes are in place.
				RenumberSlots();
			}
		}

		/// <summary>
		/// Slot nodes are labelled by position, so they are relabelled after any change of order.
		/// </summary>
		public void RenumberSlots()
		{
			// Non-Slot nodes are skipped without using a number. For example, three Slot nodes get
			// 0, 1 and 2, and are labelled from 1 to 3.
			int n = 0;
			foreach (TreeNode node in SlotsRoot.Nodes)
			{
				SlotTreeNode slotnode = node as SlotTreeNode;
				if (slotnode == null) continue;
				slotnode.SlotNumber = n++;
			}
		}

		public void AddCharacter(Character c)
		{
			if (c == null) return;
			// Each call makes a new Slot bound to this set, so dropping the same Character twice
			// gives two Slots.
			CharacterSet.Slot slot = new CharacterSet.Slot(CharacterSet) { Character = c };
			SlotsRoot.Nodes.Add(new SlotTreeNode(this, slot));
			// The new node has an empty label until it is numbered here.
			RenumberSlots();
			SlotsRoot.Expand();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<KeyMap> KeyMaps
		{
			get { return NodeObjects<KeyMap>(KeyMapsRoot); }
			set
			{
				KeyMapsRoot.Nodes.Clear();
				if (value == null) return;
				foreach (KeyMap km in value)
				{
					// Going through AddKeyMap means null entries and repeats in the incoming list
					// are dropped. The Menu, Click Bar and Virtual File setters do the same
					// through their Add methods.
					AddKeyMap(km);
				}
			}
		}

		public void AddKeyMap(KeyMap keymap)
		{
			// KeyMaps is rebuilt from the tree on every call, so this check scans the whole group
			// once per add.
			if (keymap == null || KeyMaps.Contains(keymap)) return;
			// Tag must be set for NodeObjects to find the Key Map. Reorderable lets the user
			// change the order that ApplyChanges stores.
			KeyMapsRoot.Nodes.Add(new DeletableTreeNode(this, keymap.Name, keymap)
			{
				Reorderable = true,
				Tag = keymap,
				Message = DefaultPage.NoProperties + " You can remove this Key Map from this Character Set by deleting it here.",
				WikiHelpURL = "Key_Map",
			});
			KeyMapsRoot.Expand();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<MenuInstance> MenuInstances
		{
			get { return NodeObjects<MenuInstance>(MenusRoot); }
			set
			{
				MenusRoot.Nodes.Clear();
				if (value == null) return;
				foreach (MenuInstance mi in value)
				{
					AddMenu(mi);
				}
			}
		}

		public void AddMenu(MenuInstance menu)
		{
			// Contains uses the list's default equality for MenuInstance.
			if (menu == null || MenuInstances.Contains(menu)) return;
			MenusRoot.Nodes.Add(new MenuInstanceTreeNode(this, menu));
			MenusRoot.Expand();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<ClickBar> ClickBars
		{
			get { return NodeObjects<ClickBar>(ClickBarsRoot); }
			set
			{
				ClickBarsRoot.Nodes.Clear();
				if (value == null) return;
				foreach (ClickBar cb in value)
				{
					AddClickBar(cb);
				}
			}
		}

		public void AddClickBar(ClickBar clickbar)
		{
			if (clickbar == null || ClickBars.Contains(clickbar)) return;
			ClickBarsRoot.Nodes.Add(new DeletableTreeNode(this, clickbar.Name, clickbar)
			{
				Reorderable = true,
				Tag = clickbar,
				Message = DefaultPage.NoProperties + " You can remove this Click Bar from this Character Set by deleting it here.",
				WikiHelpURL = "Click_Bar",
			});
			ClickBarsRoot.Expand();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<VirtualFileTarget> VirtualFileTargets
		{
			get { return NodeObjects<VirtualFileTarget>(VirtualFilesRoot); }
			set
			{
				VirtualFilesRoot.Nodes.Clear();
				if (value == null) return;
				foreach (VirtualFileTarget vft in value)
				{
					AddVirtualFileTarget(vft);
				}
			}
		}

		public void AddVirtualFile(VirtualFile vfile)
		{
			if (vfile == null) return;
			// Duplicates are judged by the wrapped VirtualFile and not by the target object. A
			// file that is already targeted is skipped, whatever name its entry gives it.
			foreach (VirtualFileTarget existing in VirtualFileTargets)
			{
				if (existing.VirtualFile == vfile) return;
			}
			// The target starts with the file's own name. The user sets the new name on the
			// target's node page.
			AddVirtualFileTarget(new VirtualFileTarget(vfile, CharacterSet, vfile.Name));
		}

		public void AddVirtualFileTarget(VirtualFileTarget vft)
		{
			if (vft == null || VirtualFileTargets.Contains(vft)) return;
			VirtualFilesRoot.Nodes.Add(new VirtualFileTargetTreeNode(this, vft));
			VirtualFilesRoot.Expand();
		}

		/// <summary>
		/// The page works on the Character Set's own Slot, Menu and Virtual File target objects;
		/// only which of them the set holds, and in what order, waits for ApplyChanges.
		/// </summary>
		public override void ResetChanges()
		{
			// Each setter replaces its whole group, so earlier unsaved node changes are discarded.
			Slots = CharacterSet.Slots;
			KeyMaps = CharacterSet.KeyMaps;
			MenuInstances = CharacterSet.MenuInstances;
			ClickBars = CharacterSet.ClickBars;
			VirtualFileTargets = CharacterSet.VirtualFileTargets;
		}

		public override void ApplyChanges()
		{
			// Slots is read once, so the same list is both adjusted and stored.
			List<CharacterSet.Slot> slots = Slots;
			foreach (CharacterSet.Slot slot in slots)
			{
				// Every stored Slot is pointed at this Character Set before the list is assigned.
				slot.CharacterSet = CharacterSet;
			}
			CharacterSet.Slots = slots;
			CharacterSet.KeyMaps = KeyMaps;
			CharacterSet.MenuInstances = MenuInstances;
			CharacterSet.ClickBars = ClickBars;
			CharacterSet.VirtualFileTargets = VirtualFileTargets;
		}

		public override bool Finish()
		{
			// When the base refuses to finish, nothing is written to the Character Set.
			if (!base.Finish()) return false;
			ApplyChanges();
			return true;
		}

		public override void OnLabelEdit(string newtext)
		{
			// A rename only relabels the root node here. The Character Set's name is not set by
			// this method.
			CharacterSetRoot.Text = newtext;
		}

		protected override void treeView1_DragEnter(object sender, DragEventArgs e)
		{
			// Only these five payload types show the Copy cursor. Anything else gets None, so the
			// drop is not offered.
			if (e.Data.GetDataPresent(typeof(Character)) || e.Data.GetDataPresent(typeof(KeyMap)) || e.Data.GetDataPresent(typeof(Menu))
				|| e.Data.GetDataPresent(typeof(ClickBar)) || e.Data.GetDataPresent(typeof(VirtualFile)))
			{
				e.Effect = DragDropEffects.Copy;
				return;
			}
			e.Effect = DragDropEffects.None;
		}

		protected override void treeView1_DragDrop(object sender, DragEventArgs e)
		{
			// The checks run in a fixed order and only the first match is handled. A payload that
			// carries several types adds only one object.
			if (e.Data.GetDataPresent(typeof(Character)))
			{
				AddCharacter(e.Data.GetData(typeof(Character)) as Character);
				return;
			}
			if (e.Data.GetDataPresent(typeof(KeyMap)))
			{
				AddKeyMap(e.Data.GetData(typeof(KeyMap)) as KeyMap);
				return;
			}
			if (e.Data.GetDataPresent(typeof(Menu)))
			{
				// A dropped Menu is wrapped in a new MenuInstance before AddMenu runs its
				// duplicate check.
				AddMenu(new MenuInstance() { Menu = e.Data.GetData(typeof(Menu)) as Menu });
				return;
			}
			if (e.Data.GetDataPresent(typeof(ClickBar)))
			{
				AddClickBar(e.Data.GetData(typeof(ClickBar)) as ClickBar);
				return;
			}
			if (e.Data.GetDataPresent(typeof(VirtualFile)))
			{
				AddVirtualFile(e.Data.GetData(typeof(VirtualFile)) as VirtualFile);
			}
		}

		/// <summary>
		/// A Slot node whose label and page depend on its current position under SlotsRoot.
		/// </summary>
		public class SlotTreeNode : DeletableTreeNode
		{
			public CharacterSetRootPage CharacterSetRootPage { get; private set; }
			public CharacterSet.Slot Slot { get; private set; }
			private int _SlotNumber;

			public SlotTreeNode(CharacterSetRootPage panel, CharacterSet.Slot slot)
				: base(panel, string.Empty, slot)
			{
				CharacterSetRootPage = panel;
				Slot = slot;
				Tag = slot;
				Reorderable = true;
				WikiHelpURL = "Character_Set";
			}

			/// <summary>
			/// The zero-based position of the Slot; the label shows it from 1.
			/// </summary>
			public int SlotNumber
			{
				get { return _SlotNumber; }
				set
				{
					_SlotNumber = value;
					// For example, value 2 gives the Slot term, then 3, then a colon and the
					// character string, or nothing after the colon when that string is null.
					Text = Localizers.Terms.Slot + " " + (value + 1) + ": " + (Slot.CharacterString ?? string.Empty);
				}
			}

			public override void OnOrderChanged()
			{
				// After a move, every Slot is relabelled, because each label depends on position.
				CharacterSetRootPage.RenumberSlots();
			}

			public override ISBoxerPageBase GetPage()
			{
				// The page gets the zero-based number that is current when it is opened.
				return new CharacterSlotPage(CharacterSetRootPage.CharacterSet, SlotNumber, Slot);
			}
		}

		public class MenuInstanceTreeNode : DeletableTreeNode
		{
			public MenuInstance MenuInstance { get; private set; }

			public MenuInstanceTreeNode(CharacterSetRootPage panel, MenuInstance menu)
				: base(panel, menu.MenuString, menu)
			{
				MenuInstance = menu;
				// Tag is what NodeObjects reads when MenuInstances is collected.
				Tag = menu;
				Reorderable = true;
				WikiHelpURL = "Menu";
			}

			public override ISBoxerPageBase GetPage()
			{
				return new MenuInstanceLeafPage(MenuInstance);
			}
		}
	}
}

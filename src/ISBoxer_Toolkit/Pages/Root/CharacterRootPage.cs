/*
 * A property page for one Character that shows a tree whose branches mirror the Character's lists
 * of action target groups, menus, key maps, click bars, virtual files, character sets and WoW and
 * Cryptic macro sets. The constructor builds the fixed branch nodes and then calls ResetChanges,
 * whose list setters clear each branch and refill it through Add methods that skip items already
 * present. Each list getter rebuilds a list from the Tags of a branch's child nodes, in tree
 * order. Items dragged in from the main tree enter through the drag handlers and the same Add
 * methods, and ApplyChanges copies the branch contents back onto the Character. The bottom
 * splitter position is kept in the global settings.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;
using ISBoxer_Toolkit.TreeNodes;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Configs.MenuMan;
using Menu = ISBoxer_Toolkit.Configs.MenuMan.Menu;

namespace ISBoxer_Toolkit.Pages.Root
{
	/// <summary>
	/// Editing panel for a single Character; the tree nodes themselves hold the edited lists until
	/// ApplyChanges writes them back.
	/// </summary>
	public class CharacterRootPage : ISBoxer_Toolkit.Controls.PropertyTreePanel
	{
		private System.ComponentModel.IContainer components;

		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public ISBoxer_Toolkit.Configs.Character Character { get; private set; }
		/// <summary>
		/// Every branch root must exist before ResetChanges runs, because its list setters clear
		/// and add to those roots; ExpandAll comes last so the nodes added by ResetChanges are
		/// expanded too.
		/// </summary>
		public CharacterRootPage(ISBoxer_Toolkit.Configs.Character character)
		{
			this.Character = character;

			// Starting distance only; OnLayout replaces it with the saved value whenever one
			// greater than zero is stored.
			this.SplitterDistance = 100;
			// Subscribed so that a splitter the user drags is remembered in the global settings
			// for later pages.
			this.splitContainer1.SplitterMoved += new SplitterEventHandler(splitContainer1_SplitterMoved);

			// Top node labelled with the Character's name; every other branch is added beneath it.
			this.CharacterRoot = new CharacterTreeNode(this);
			this.RelayGroupsRoot = new HighlightObjectsTreeNode(this, Localizers.Terms.ActionTargetGroups, new CharacterRelayGroupsContainer(this))
			{
				Message = "Drag an Action Target Group from the main tree to add this Character to it.",
				WikiHelpURL = "Action_Target_Group",
			};
			this.MenusRoot = new HighlightObjectsTreeNode(this, Localizers.Terms.Menus, new CharacterMenusContainer(this))
			{
				Message = "Drag a Menu from the main tree to add it to this Character.",
				WikiHelpURL = "Menu",
			};
			this.KeyMapsRoot = new HighlightObjectsTreeNode(this, Localizers.Terms.KeyMaps, new CharacterKeyMapsContainer(this))
			{
				Message = "Drag a Key Map from the main tree to add it to this Character.",
				WikiHelpURL = "Key_Map",
			};
			this.ClickBarsRoot = new HighlightObjectsTreeNode(this, Localizers.Terms.ClickBars, new CharacterClickBarsContainer(this))
			{
				Message = "Drag a Click Bar from the main tree to add it to this Character.",
				WikiHelpURL = "Click_Bar",
			};
			this.VirtualFilesRoot = new HighlightObjectsTreeNode(this, Localizers.Terms.VirtualFiles, new CharacterVirtualFilesContainer(this))
			{
				Message = "Drag a Virtual File from the main tree to add it to this Character. Once added, select the file here to set the new file name.",
				WikiHelpURL = "Virtual_File",
			};
			// Plain grouping node filled from the Character's character sets; unlike the other
			// branches it gets no container object.
			this.CharacterSetsRoot = new BasicTreeNode(this, Localizers.Terms.CharacterSets)
			{
				Message = DefaultPage.NoProperties,
				WikiHelpURL = "Character_Sets",
			};

			// Added before the other branches, so it appears as the first child of the Character
			// node.
			this.CharacterRoot.Nodes.Add(this.CharacterSetsRoot);

			// Needed for the DragEnter and DragDrop overrides below to receive items dragged from
			// the main tree.
			this.Tree.AllowDrop = true;
			this.Tree.Nodes.Add(this.CharacterRoot);
			this.CharacterRoot.Nodes.Add(this.RelayGroupsRoot);
			this.CharacterRoot.Nodes.Add(this.MenusRoot);
			this.CharacterRoot.Nodes.Add(this.KeyMapsRoot);
			this.CharacterRoot.Nodes.Add(this.ClickBarsRoot);
			this.CharacterRoot.Nodes.Add(this.VirtualFilesRoot);

			// Grouping node whose only children are the WoW and Cryptic macro set branches created
			// next.
			this.GameHelpersRoot = new BasicTreeNode(this, Localizers.Terms.GameHelpers)
			{
				Message = DefaultPage.NoProperties,
				WikiHelpURL = "Game_Helpers",
			};
			this.CharacterRoot.Nodes.Add(this.GameHelpersRoot);
			this.WoWMacroSetsRoot = new HighlightObjectsTreeNode(this, Localizers.Terms.WoWMacroSets, new CharacterWoWMacroSetsContainer(this))
			{
				Message = "Drag a WoW Macro Set from the main tree to the tree on the left to add it to this Character.",
				WikiHelpURL = "World_of_Warcraft_Macro_Library",
			};
			this.GameHelpersRoot.Nodes.Add(this.WoWMacroSetsRoot);
			this.CrypticMacroSetsRoot = new HighlightObjectsTreeNode(this, Localizers.Terms.CrypticMacroSets, new CharacterCrypticMacroSetsContainer(this))
			{
				Message = "Drag a Cryptic Macro Set from the main tree to the tree on the left to add it to this Character.",
				WikiHelpURL = "Cryptic_Macro_Library",
			};
			this.GameHelpersRoot.Nodes.Add(this.CrypticMacroSetsRoot);

			this.ResetChanges();
			this.CharacterRoot.ExpandAll();
		}

		/// <summary>
		/// Runs after every base layout pass, so the saved distance is reapplied each time; a
		/// stored value of zero or less leaves the current distance, 100 at first, in place.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (Program.GlobalSettings.LastBottomSplitter > 0)
			{
				this.SplitterDistance = Program.GlobalSettings.LastBottomSplitter;
			}
		}
		/// <summary>
		/// Moves that occur while LayoutChanging is set are not saved, so only moves outside a
		/// layout pass update the shared setting.
		/// </summary>
		private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			if (!this.LayoutChanging)
			{
				Program.GlobalSettings.LastBottomSplitter = this.SplitterDistance;
			}
		}

		/// <summary>
		/// Only the Character node's label changes here; the Character object itself is not touched
		/// by this method.
		/// </summary>
		public override void OnLabelEdit(string newtext)
		{
			this.CharacterRoot.Text = newtext;
		}

		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public CharacterTreeNode CharacterRoot { get; private set; }
		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode RelayGroupsRoot { get; private set; }
		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode MenusRoot { get; private set; }
		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode KeyMapsRoot { get; private set; }
		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode ClickBarsRoot { get; private set; }
		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode VirtualFilesRoot { get; private set; }
		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public VirtualMappedKeysTreeNode VirtualMappedKeysRoot { get; private set; }
		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public VariableKeystrokesTreeNode VariableKeystrokesRoot { get; private set; }
		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode GameHelpersRoot { get; private set; }
		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode WoWMacroSetsRoot { get; private set; }
		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode CrypticMacroSetsRoot { get; private set; }
		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode CharacterSetsRoot { get; private set; }

		/// <summary>
		/// The getter returns a new list on every call, holding each node's Tag in tree order; a
		/// node whose Tag is not a RelayGroup contributes null. The setter clears the branch first,
		/// stops there for null, and otherwise re-adds each item, so duplicates in the input
		/// collapse to one node.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public List<RelayGroup> RelayGroups
		{
			get
			{
				List<RelayGroup> x = new List<RelayGroup>();
				foreach (TreeNode node in this.RelayGroupsRoot.Nodes)
				{
					x.Add(node.Tag as RelayGroup);
				}
				return x;
			}
			set
			{
				this.ClearRelayGroups();
				if (value == null) return;
				foreach (RelayGroup rg in value)
				{
					this.AddRelayGroup(rg);
				}
			}
		}
		/// <summary>
		/// Same pattern as RelayGroups; private because it is only filled by ResetChanges and
		/// AddCharacterSet.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		private List<CharacterSet> CharacterSets
		{
			get
			{
				List<CharacterSet> x = new List<CharacterSet>();
				foreach (TreeNode node in this.CharacterSetsRoot.Nodes)
				{
					x.Add(node.Tag as CharacterSet);
				}
				return x;
			}
			set
			{
				this.CharacterSetsRoot.Nodes.Clear();
				if (value == null) return;
				foreach (CharacterSet characterSet in value)
				{
					this.AddCharacterSet(characterSet);
				}
			}
		}

		/// <summary>
		/// Duplicate check builds a fresh list from the branch, so loading n sets costs about n
		/// squared comparisons. For example, setting the list [A, B, A] yields two nodes, A then B,
		/// because the second A is found and skipped.
		/// </summary>
		public void AddCharacterSet(CharacterSet characterSet)
		{
			if (this.CharacterSets.Contains(characterSet)) return;
			// The Tag must hold the CharacterSet, because the CharacterSets getter reads items
			// back from node Tags.
			BasicTreeNode node = new BasicTreeNode(this, characterSet.Name, characterSet) 
			{
				Tag = characterSet,
				Message = DefaultPage.NoProperties + " You can remove this Character from the Character Set by deleting it here.",
			};
			this.CharacterSetsRoot.Nodes.Add(node);
			this.CharacterSetsRoot.Expand();
		}

		/// <summary>
		/// Skips a group already in the branch, so dropping the same group twice adds one node.
		/// </summary>
		public void AddRelayGroup(RelayGroup rgroup)
		{
			if (this.RelayGroups.Contains(rgroup)) return;
			// Reorderable nodes let the user change the order, and the getter returns groups in
			// node order, which is the order ApplyChanges stores.
			DeletableTreeNode node = new DeletableTreeNode(this, rgroup.Name, rgroup)
			{
				Reorderable = true,
				Tag = rgroup,
				Message = DefaultPage.NoProperties + " You can remove this Character from the Action Target Group by deleting it here.",
				WikiHelpURL = "Action_Target_Group",
			};
			this.RelayGroupsRoot.Nodes.Add(node);
			this.RelayGroupsRoot.Expand();
		}

		void ClearRelayGroups()
		{
			this.RelayGroupsRoot.Nodes.Clear();
		}

		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public List<KeyMap> KeyMaps
		{
			get
			{
				List<KeyMap> x = new List<KeyMap>();
				foreach (TreeNode node in this.KeyMapsRoot.Nodes)
				{
					x.Add(node.Tag as KeyMap);
				}
				return x;
			}
			set
			{
				this.ClearKeyMaps();
				if (value == null) return;
				foreach (KeyMap km in value)
				{
					this.AddKeyMap(km);
				}
			}
		}
		void ClearKeyMaps()
		{
			this.KeyMapsRoot.Nodes.Clear();
		}
		/// <summary>
		/// Same duplicate check and node setup as AddRelayGroup; the Tag is what the KeyMaps getter
		/// reads back.
		/// </summary>
		public void AddKeyMap(KeyMap keymap)
		{
			if (this.KeyMaps.Contains(keymap)) return;
			DeletableTreeNode node = new DeletableTreeNode(this, keymap.Name, keymap)
			{
				Reorderable = true,
				Tag = keymap,
				Message = DefaultPage.NoProperties + " You can remove this Key Map from this Character by deleting it here.",
				WikiHelpURL = "Key_Map",
			};
			this.KeyMapsRoot.Nodes.Add(node);
			this.KeyMapsRoot.Expand();
		}

		/// <summary>
		/// Reads each node's Tag as a MenuInstance; MenuInstanceTreeNode sets that Tag in its
		/// constructor.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public List<MenuInstance> MenuInstances
		{
			get
			{
				List<MenuInstance> x = new List<MenuInstance>();
				MenuInstance minst;
				foreach (TreeNode node in this.MenusRoot.Nodes)
				{
					minst = node.Tag as MenuInstance;
					x.Add(minst);
				}
				return x;
			}
			set
			{
				this.ClearMenus();
				if (value == null) return;
				foreach (MenuInstance ms in value)
				{
					this.AddMenu(ms);
				}
			}
		}
		void ClearMenus()
		{
			this.MenusRoot.Nodes.Clear();
		}
		/// <summary>
		/// Drag and drop wraps each dropped Menu in a new MenuInstance, so whether Contains finds a
		/// match depends on how MenuInstance compares instances.
		/// </summary>
		public void AddMenu(MenuInstance menu)
		{
			if (this.MenuInstances.Contains(menu)) return;

			MenuInstanceTreeNode node = new MenuInstanceTreeNode(this, menu);
			this.MenusRoot.Nodes.Add(node);
			this.MenusRoot.Expand();
		}

		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public List<ClickBar> ClickBars
		{
			get
			{
				List<ClickBar> x = new List<ClickBar>();
				foreach (TreeNode node in this.ClickBarsRoot.Nodes)
				{
					x.Add(node.Tag as ClickBar);
				}
				return x;
			}
			set
			{
				this.ClearClickBars();
				if (value == null) return;
				foreach (ClickBar cb in value)
				{
					this.AddClickBar(cb);
				}
			}
		}
		void ClearClickBars()
		{
			this.ClickBarsRoot.Nodes.Clear();
		}
		/// <summary>
		/// Same duplicate check and node setup as AddKeyMap, applied to click bars.
		/// </summary>
		public void AddClickBar(ClickBar clickbar)
		{
			if (this.ClickBars.Contains(clickbar)) return;
			DeletableTreeNode node = new DeletableTreeNode(this, clickbar.Name, clickbar)
			{
				Reorderable = true,
				Tag = clickbar,
				Message = DefaultPage.NoProperties + " You can remove this Click Bar from this Character by deleting it here.",
				WikiHelpURL = "Click_Bar",
			};
			this.ClickBarsRoot.Nodes.Add(node);
			this.ClickBarsRoot.Expand();
		}

		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public List<VirtualFileTarget> VirtualFileTargets
		{
			get
			{
				List<VirtualFileTarget> x = new List<VirtualFileTarget>();
				foreach (TreeNode node in this.VirtualFilesRoot.Nodes)
				{
					x.Add(node.Tag as VirtualFileTarget);
				}
				return x;
			}
			set
			{
				this.ClearVirtualFileTargets();
				if (value == null) return;
				foreach (VirtualFileTarget vft in value)
				{
					this.AddVirtualFileTarget(vft);
				}
			}
		}
		void ClearVirtualFileTargets()
		{
			this.VirtualFilesRoot.Nodes.Clear();
		}
		/// <summary>
		/// Deduplicates by the underlying VirtualFile rather than by target, so a file already
		/// linked through any target is not added again. A new target is built from the file, this
		/// page's Character and the file's Name.
		/// </summary>
		public void AddVirtualFile(VirtualFile vfile)
		{
			foreach (VirtualFileTarget vfexisting in this.VirtualFileTargets)
			{
				if (vfexisting.VirtualFile == vfile) return;
			}

			VirtualFileTarget vf = new VirtualFileTarget(vfile, this.Character, vfile.Name);

			this.AddVirtualFileTarget(vf);
		}
		/// <summary>
		/// Checks for the exact target object, then wraps it in a node whose page lets the user
		/// edit that target.
		/// </summary>
		public void AddVirtualFileTarget(VirtualFileTarget VirtualFileTarget)
		{
			if (this.VirtualFileTargets.Contains(VirtualFileTarget)) return;
			VirtualFileTargetTreeNode node = new VirtualFileTargetTreeNode(this, VirtualFileTarget);
			this.VirtualFilesRoot.Nodes.Add(node);
			this.VirtualFilesRoot.Expand();
		}

		/// <summary>
		/// Each setter clears its branch before adding, so calling this again replaces the tree
		/// contents with the Character's current lists instead of appending. Character sets come
		/// from GetCharacterSets.
		/// </summary>
		public override void ResetChanges()
		{
			this.RelayGroups = this.Character.RelayGroups;
			this.KeyMaps = this.Character.KeyMaps;
			this.ClickBars = this.Character.ClickBars;
			this.VirtualFileTargets = this.Character.VirtualFileTargets;
			this.WoWMacroSets = this.Character.WoWMacroSets;
			this.CrypticMacroSets = this.Character.CrypticMacroSets;
			this.CharacterSets = this.Character.GetCharacterSets();
			this.MenuInstances = this.Character.MenuInstances;
		}
		/// <summary>
		/// Copies the node-backed list properties onto the Character; each getter builds a new
		/// list, so the Character receives lists separate from the tree.
		/// </summary>
		public override void ApplyChanges()
		{
			this.Character.RelayGroups = this.RelayGroups;
			this.Character.KeyMaps = this.KeyMaps;
			this.Character.VirtualFileTargets = this.VirtualFileTargets;
			this.Character.ClickBars = this.ClickBars;
			this.Character.WoWMacroSets = this.WoWMacroSets;
			this.Character.CrypticMacroSets = this.CrypticMacroSets;
			this.Character.MenuInstances = this.MenuInstances;
		}

		/// <summary>
		/// Nothing is written back if the base check fails; the page reports false and the
		/// Character keeps its previous lists.
		/// </summary>
		public override bool Finish()
		{
			if (!base.Finish()) return false;
			this.ApplyChanges();
			return true;
		}

		/// <summary>
		/// Unlike most of the getters above, this one skips nodes whose Tag is not a
		/// WoWMacroSetLooseRef instead of adding null.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public List<WoWMacroSetLooseRef> WoWMacroSets
		{
			get
			{
				List<WoWMacroSetLooseRef> x = new List<WoWMacroSetLooseRef>();
				WoWMacroSetLooseRef wref;
				foreach (TreeNode node in this.WoWMacroSetsRoot.Nodes)
				{
					wref = node.Tag as WoWMacroSetLooseRef;
					if (wref == null) continue;
					x.Add(wref);
				}
				return x;
			}
			set
			{
				this.WoWMacroSetsRoot.Nodes.Clear();
				if (value != null)
				{
					foreach (WoWMacroSetLooseRef wms in value) {
						this.AddWoWMacroSet(wms);
					}
				}
			}
		}
		/// <summary>
		/// Nodes are labelled with WoWMacroSetString; the branch is not expanded here, since the
		/// constructor's ExpandAll handles the initial load.
		/// </summary>
		void AddWoWMacroSet(WoWMacroSetLooseRef wms)
		{
			if (this.WoWMacroSets.Contains(wms)) return;
			this.WoWMacroSetsRoot.Nodes.Add(new DeletableTreeNode(this, wms.WoWMacroSetString, wms)
			{
				Reorderable = true,
				Tag = wms,
				Message = DefaultPage.NoProperties + " You can remove this WoW Macro Set from this Character Set by deleting it here.",
				WikiHelpURL = "World_of_Warcraft_Macro_Library",
			});
		}

		/// <summary>
		/// Same null-skipping rule as WoWMacroSets, applied to Cryptic macro set references.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility
		(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public List<CrypticMacroSetLooseRef> CrypticMacroSets
		{
			get
			{
				List<CrypticMacroSetLooseRef> x = new List<CrypticMacroSetLooseRef>();
				CrypticMacroSetLooseRef macroSetRef;
				foreach (TreeNode node in this.CrypticMacroSetsRoot.Nodes)
				{
					macroSetRef = node.Tag as CrypticMacroSetLooseRef;
					if (macroSetRef == null) continue;
					x.Add(macroSetRef);
				}
				return x;
			}
			set
			{
				this.CrypticMacroSetsRoot.Nodes.Clear();
				if (value != null)
				{
					foreach (CrypticMacroSetLooseRef macroSetRef in value)
					{
						this.AddCrypticMacroSet(macroSetRef);
					}
				}
			}
		}
		/// <summary>
		/// Mirrors AddWoWMacroSet, labelling the node with CrypticMacroSetString.
		/// </summary>
		void AddCrypticMacroSet(CrypticMacroSetLooseRef macroSetRef)
		{
			if (this.CrypticMacroSets.Contains(macroSetRef)) return;
			this.CrypticMacroSetsRoot.Nodes.Add(new DeletableTreeNode(this, macroSetRef.CrypticMacroSetString, macroSetRef)
			{
				Reorderable = true,
				Tag = macroSetRef,
				Message = DefaultPage.NoProperties + " You can remove this Cryptic Macro Set from this Character Set by deleting it here.",
				WikiHelpURL = "Cryptic_Macro_Library",
			});
		}

		/// <summary>
		/// Accepts only the types DragDrop can handle, each as a Copy; any other data gets None, so
		/// no drop event follows for it.
		/// </summary>
		protected override void treeView1_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(RelayGroup)))
			{
				e.Effect = DragDropEffects.Copy; // Move encounters obvious problems if you loop back in on yourself
				return;
			}
			if (e.Data.GetDataPresent(typeof(KeyMap)))
			{
				e.Effect = DragDropEffects.Copy; // Move encounters obvious problems if you loop back in on yourself
				return;
			}
			if (e.Data.GetDataPresent(typeof(Menu)))
			{
				e.Effect = DragDropEffects.Copy; // Move encounters obvious problems if you loop back in on yourself
				return;
			}
			if (e.Data.GetDataPresent(typeof(ClickBar)))
			{
				e.Effect = DragDropEffects.Copy; // Move encounters obvious problems if you loop back in on yourself
				return;
			}
			if (e.Data.GetDataPresent(typeof(VirtualFile)))
			{
				e.Effect = DragDropEffects.Copy; // Move encounters obvious problems if you loop back in on yourself
				return;
			}
			// Both macro set types share one check because each gets the same Copy effect.
			if (e.Data.GetDataPresent(typeof(WoWMacroSet)) || e.Data.GetDataPresent(typeof(CrypticMacroSet)))
			{
				e.Effect = DragDropEffects.Copy;
				return;
			}
			e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Formats are tested in the same order as in DragEnter and only the first match is added.
		/// Dropped Menus and macro sets are wrapped in new instance or reference objects, while a
		/// VirtualFile goes through AddVirtualFile so one target is created per file.
		/// </summary>
		protected override void treeView1_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(RelayGroup)))
			{
				this.AddRelayGroup(e.Data.GetData(typeof(RelayGroup)) as RelayGroup);
				return;
			}
			if (e.Data.GetDataPresent(typeof(KeyMap)))
			{
				this.AddKeyMap(e.Data.GetData(typeof(KeyMap)) as KeyMap);
				return;
			}
			if (e.Data.GetDataPresent(typeof(Menu)))
			{
				this.AddMenu(new MenuInstance() { Menu = e.Data.GetData(typeof(Menu)) as Menu });
				return;
			}
			if (e.Data.GetDataPresent(typeof(ClickBar)))
			{
				this.AddClickBar(e.Data.GetData(typeof(ClickBar)) as ClickBar);
				return;
			}
			if (e.Data.GetDataPresent(typeof(VirtualFile)))
			{
				this.AddVirtualFile(e.Data.GetData(typeof(VirtualFile)) as VirtualFile);
				return;
			}
			if (e.Data.GetDataPresent(typeof(WoWMacroSet)))
			{
				this.AddWoWMacroSet(new WoWMacroSetLooseRef() { WoWMacroSet = e.Data.GetData(typeof(WoWMacroSet)) as WoWMacroSet });
				return;
			}
			if (e.Data.GetDataPresent(typeof(CrypticMacroSet)))
			{
				this.AddCrypticMacroSet(new CrypticMacroSetLooseRef() { CrypticMacroSet = e.Data.GetData(typeof(CrypticMacroSet)) as CrypticMacroSet });
				return;
			}
		}

		/// <summary>
		/// Releases the designer container when present before the base panel disposes its own
		/// resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the container that Dispose releases.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Root node of the page; its label is taken from the Character's name when the node is
		/// created, and selecting it opens the Character's own leaf page.
		/// </summary>
		public class CharacterTreeNode : BasicTreeNode
		{
			public CharacterRootPage CharacterRootPage { get; private set; }
			public CharacterTreeNode(CharacterRootPage panel)
				: base(panel, panel.Character.Name)
			{
				this.CharacterRootPage = panel;
				this.WikiHelpURL = "Character";
			}
			public override ISBoxerPageBase GetPage()
			{
				return new CharacterLeafPage(this.CharacterRootPage.Character);
			}
		}

		/// <summary>
		/// Node for one menu assigned to the Character; it stores the instance both as a property
		/// and as the Tag that MenuInstances reads back.
		/// </summary>
		public class MenuInstanceTreeNode : DeletableTreeNode
		{
			public CharacterRootPage CharacterRootPage { get; private set; }
			public ISBoxer_Toolkit.Configs.MenuMan.MenuInstance MenuInstance { get; private set; }
			public MenuInstanceTreeNode(CharacterRootPage panel, ISBoxer_Toolkit.Configs.MenuMan.MenuInstance menu)
				: base(panel, menu.MenuString, menu)
			{
				this.MenuInstance = menu;
				this.Reorderable = true;
				this.Tag = menu;
				this.CharacterRootPage = panel;
				this.WikiHelpURL = "Menu";
			}
			public override ISBoxerPageBase GetPage()
			{
				return new MenuInstanceLeafPage(this.MenuInstance);
			}
		}

		/// <summary>
		/// Node whose page edits the Character's variable keystrokes, found through the owning
		/// panel.
		/// </summary>
		public class VariableKeystrokesTreeNode : BasicTreeNode
		{
			public CharacterRootPage CharacterRootPage { get; private set; }
			public VariableKeystrokesTreeNode(CharacterRootPage panel)
				: base(panel, Localizers.Terms.VariableKeystrokes)
			{
				this.CharacterRootPage = panel;
				this.WikiHelpURL = "Variable_Keystrokes";
			}
			public override ISBoxerPageBase GetPage()
			{
				return new VariableKeystrokeInstancesLeafPage(this.CharacterRootPage.Character);
			}
		}

		/// <summary>
		/// Node whose page edits the Character's virtual mapped keys, found through the owning
		/// panel.
		/// </summary>
		public class VirtualMappedKeysTreeNode : BasicTreeNode
		{
			public CharacterRootPage CharacterRootPage { get; private set; }
			public VirtualMappedKeysTreeNode(CharacterRootPage panel)
				: base(panel, Localizers.Terms.VirtualMappedKeys)
			{
				this.CharacterRootPage = panel;
				this.WikiHelpURL = "Virtual_Mapped_Key";
			}
			public override ISBoxerPageBase GetPage()
			{
				return new VirtualMappedKeysLeafPage(this.CharacterRootPage.Character);
			}
		}
	}

	
}

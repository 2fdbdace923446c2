/*
 * Edits the Action list of a single Mapped Key step through a property tree. ResetChanges loads
 * the step's Actions into the root node, whose setter clears the tree and adds one node per deep
 * copy. ApplyChanges writes a freshly copied list back, read in tree order, so reordering nodes
 * reorders the Actions. Menus built by CreateAddActionItems create new Actions and pass them to
 * AddAction, which appends a node and selects it. Without SetStep, a reset empties the tree and an
 * apply does nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	/// <summary>
	/// The Actions of one Mapped Key Step, as a tree beside the page of the selected Action. New
	/// Actions are added from the Actions node's menu. The tree holds copies of the Actions; the
	/// Step gets them only in ApplyChanges.
	/// </summary>
	public class MappedKeyStepLeafPanel : PropertyTreePanel
	{
		private System.ComponentModel.IContainer components;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Step Step { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int NumStep { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KeyMap KeyMap { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MappedKey MappedKey { get; private set; }

		public MappedKeyStepLeafPanel()
		{
			InitializeComponent();
			// The root node is created once and stays for the panel's life; ResetChanges only
			// replaces its children.
			ActionsRoot = new ActionsTreeNode(this, Localizers.Terms.Actions);
			Tree.Nodes.Add(ActionsRoot);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ActionsTreeNode ActionsRoot { get; private set; }

		/// <summary>
		/// This only records the references. The tree is not refreshed until ResetChanges runs.
		/// </summary>
		public void SetStep(Step step, int numStep, KeyMap keymap, MappedKey mappedkey)
		{
			Step = step;
			NumStep = numStep;
			KeyMap = keymap;
			MappedKey = mappedkey;
		}

		public override void ResetChanges()
		{
			// Any node edits not yet applied are discarded. A null Step clears the tree, because
			// the setter clears Nodes before its null check.
			ActionsRoot.Actions = Step == null ? null : Step.Actions;
			ActionsRoot.Expand();
		}

		/// <summary>
		/// The open Action page is finished first, so its edits are in the copies handed over.
		/// </summary>
		public override void ApplyChanges()
		{
			if (Step == null) return;
			FinishCurrentPage();
			// The getter copies again, so the Step and the tree never share Action objects. Later
			// edits in the tree reach the Step only on the next apply.
			Step.Actions = ActionsRoot.Actions;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// The Action types that can be added, grouped as in the Actions menus, each under its
		/// localized name.
		/// </summary>
		public static ToolStripItem[] CreateAddActionItems(System.Action<MappedKeyAction> add)
		{
			// The create delegate runs on every click, so two clicks add two separate Actions
			// rather than one shared instance.
			Func<string, Func<MappedKeyAction>, ToolStripItem> item = (text, create) => new ToolStripMenuItem(text, null, (s, e) => add(create()));
			// Wraps the given items in a submenu under the given caption.
			Func<string, ToolStripItem[], ToolStripItem> group = (text, items) =>
			{
				ToolStripMenuItem g = new ToolStripMenuItem(text);
				g.DropDownItems.AddRange(items);
				return g;
			};
			// Eight grouped submenus come first, then five Actions sit directly on the top level.
			// Each call builds new item instances, so every menu gets its own.
			return new ToolStripItem[]
			{
				group(Localizers.Menus.KeystrokeActions, new ToolStripItem[]
				{
					item(Localizers.Actions.KeystrokeAction, () => new Keystroke()),
					item(Localizers.Actions.VariableKeystrokeAction, () => new VariableKeystrokeAction()),
					item(Localizers.Actions.SetVariableKeystrokeAction, () => new SetVariableKeystrokeAction()),
					item(Localizers.Actions.KeyStringAction, () => new KeyStringAction()),
					item(Localizers.Actions.NamedWoWMacroAction, () => new WoWMacroRefAction()),
					item(Localizers.Actions.WoWMacroAction, () => new WoWMacroAction()),
				}),
				group(Localizers.Menus.ClickBarActions, new ToolStripItem[]
				{
					item(Localizers.Actions.ClickBarButtonAction, () => new ClickBarButtonAction()),
					item(Localizers.Actions.ClickBarStateAction, () => new ClickBarStateAction()),
				}),
				group(Localizers.Menus.InputDeviceActions, new ToolStripItem[]
				{
					item(Localizers.Actions.InputDeviceKeySetAction, () => new InputDeviceKeySetAction()),
				}),
				group(Localizers.Menus.KeyMapActions, new ToolStripItem[]
				{
					item(Localizers.Actions.DoMappedKeyAction, () => new MappedKeyExecuteAction()),
					item(Localizers.Actions.KeyMapStateAction, () => new KeyMapAction()),
					item(Localizers.Actions.MappedKeyStateAction, () => new MappedKeyStateAction()),
					item(Localizers.Actions.MappedKeyStepAction, () => new MappedKeyStepAction()),
					item(Localizers.Actions.MappedKeyStepStateAction, () => new MappedKeyStepStateAction()),
					item(Localizers.Actions.MappedKeyVirtualizationAction, () => new MappedKeyRewriteAction()),
				}),
				group(Localizers.Menus.MenuActions, new ToolStripItem[]
				{
					item(Localizers.Actions.DoMenuButtonAction, () => new DoMenuButtonAction()),
					item(Localizers.Actions.MenuButtonAction, () => new MenuButtonAction()),
					item(Localizers.Actions.MenuStateAction, () => new MenuStateAction()),
					item(Localizers.Actions.MenuStyleAction, () => new MenuStyleAction()),
					item(Localizers.Actions.HotkeySetAction, () => new HotkeySetAction()),
				}),
				group(Localizers.Menus.RepeaterActions, new ToolStripItem[]
				{
					item(Localizers.Actions.RepeaterListAction, () => new RepeaterListAction()),
					item(Localizers.Actions.RepeaterRegionsAction, () => new RepeaterRegionsAction()),
					item(Localizers.Actions.RepeaterStateAction, () => new RepeaterStateAction()),
					item(Localizers.Actions.RepeaterTargetAction, () => new RepeaterTargetAction()),
					item(Localizers.Actions.VideoFXAction, () => new VideoFeedsAction()),
				}),
				group(Localizers.Menus.SoundActions, new ToolStripItem[]
				{
					item(Localizers.Actions.SoundAction, () => new SoundAction()),
					item(Localizers.Actions.VolumeAction, () => new VolumeAction()),
				}),
				group(Localizers.Menus.WindowActions, new ToolStripItem[]
				{
					item(Localizers.Actions.WindowCloseAction, () => new WindowCloseAction()),
					item(Localizers.Actions.WindowFocusAction, () => new WindowFocusAction()),
					item(Localizers.Actions.WindowStateAction, () => new WindowStateAction()),
					item(Localizers.Actions.WindowStyleAction, () => new WindowStyleAction()),
					item(Localizers.Actions.WindowZoomAction, () => new WindowSnapperZoomAction()),
					item(Localizers.Actions.ScreenshotAction, () => new ScreenshotAction()),
					item(Localizers.Actions.SyncCursorAction, () => new SyncCursorAction()),
					item(Localizers.Actions.SendNextClickAction, () => new SendNextClickAction()),
				}),
				item(Localizers.Actions.LightAction, () => new LightAction()),
				item(Localizers.Actions.PopupTextAction, () => new PopupTextAction()),
				item(Localizers.Actions.TargetGroupAction, () => new TargetGroupAction()),
				item(Localizers.Actions.TimerGroupAction, () => new TimerPoolAction()),
				item(Localizers.Actions.TwitchAction, () => new TwitchAction()),
			};
		}

		/// <summary>
		/// Holds Action nodes. Its menu adds a new Action at the end and selects it.
		/// </summary>
		public class ActionsTreeNode : ISBoxerTreeNode
		{
			public ActionsTreeNode(IPropertyTreePanel panel, string text)
				: base(panel)
			{
				Text = text;
				WikiHelpURL = "Actions";
			}

			/// <summary>
			/// Copies of the Actions under this node, in tree order; setting it shows copies of the
			/// given Actions.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public List<MappedKeyAction> Actions
			{
				get
				{
					// A new list is built on every read. Child nodes that are not Action nodes are
					// skipped.
					List<MappedKeyAction> list = new List<MappedKeyAction>();
					foreach (TreeNode node in Nodes)
					{
						MappedKeyActionTreeNode an = node as MappedKeyActionTreeNode;
						// Because of the copy, callers can change the returned Actions without
						// touching the nodes or their open pages.
						if (an != null) list.Add(an.Action.DeepCopy());
					}
					return list;
				}
				set
				{
					// Clearing first means each assignment replaces every node. A null value
					// leaves the node empty instead of throwing.
					Nodes.Clear();
					if (value == null) return;
					foreach (MappedKeyAction action in value)
					{
						// The nodes never hold the caller's objects, such as the Step's own list
						// passed in by ResetChanges.
						Nodes.Add(new MappedKeyActionTreeNode(PropertyTreePanel, action.DeepCopy()));
					}
				}
			}

			public void AddAction(MappedKeyAction action)
			{
				// If the open page cannot finish, the new Action is dropped and the tree stays as
				// it was. Finishing first keeps that page's edits before the selection moves.
				if (!PropertyTreePanel.FinishCurrentPage()) return;
				// The action is used as given, not copied, since the menu item created it fresh
				// for this click.
				MappedKeyActionTreeNode node = new MappedKeyActionTreeNode(PropertyTreePanel, action);
				Nodes.Add(node);
				Expand();
				// Selecting the node opens the new Action's page. This is skipped when the node is
				// not in a TreeView.
				if (TreeView != null) TreeView.SelectedNode = node;
			}

			public override ISBoxerPageBase GetPage()
			{
				return new DefaultPage() { Message = DefaultPage.NoProperties + " Right click here to add an Action." };
			}

			public override ContextMenuStrip ContextMenuStrip
			{
				get
				{
					// A new menu is built on each read, with fresh items wired to this node's
					// AddAction.
					ContextMenuStrip menu = new ContextMenuStrip();
					menu.Items.AddRange(CreateAddActionItems(AddAction));
					return menu;
				}
				set
				{
					base.ContextMenuStrip = value;
				}
			}
		}

		/// <summary>
		/// One Action; its page is the Action's own page, which keeps the label up to date.
		/// </summary>
		public class MappedKeyActionTreeNode : DeletableTreeNode
		{
			public MappedKeyAction Action { get; private set; }

			/// <summary>
			/// The label starts as action.ToString(). Tag holds the same object as Action, so code
			/// reading node tags finds it.
			/// </summary>
			public MappedKeyActionTreeNode(IPropertyTreePanel panel, MappedKeyAction action)
				: base(panel, action.ToString(), action)
			{
				Action = action;
				Tag = action;
				WikiHelpURL = "Actions";
			}

			/// <summary>
			/// Always true, and assignments are ignored. Moving a node matters because the Actions
			/// getter follows tree order.
			/// </summary>
			public override bool Reorderable
			{
				get { return true; }
				set { }
			}

			public override ISBoxerPageBase GetPage()
			{
				// The page edits this node's Action in place. Those edits reach the Step only
				// through the copy taken on apply.
				return Action.GetPage(this);
			}
		}
	}
}

/*
 * Builds a property tree panel whose single top-level node opens the toolkit options page and
 * whose child branch holds a glossary of fixed help entries. Every node is created and added in
 * the constructor, which expands the whole tree once all of them are in place. Each entry carries
 * a Message with its help text and usually a WikiHelpURL page name. The nested node classes build
 * a fresh page object each time GetPage is called, so any page constructed this way starts from
 * whatever state its constructor sets up. The panel itself keeps no editable state, so
 * ResetChanges and ApplyChanges do nothing, and Finish only defers to the base class check.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;
using ISBoxer_Toolkit.Forms;

namespace ISBoxer_Toolkit.Pages
{
	public partial class ToolkitProfilePage : PropertyTreePanel
	{
		/// <summary>
		/// Hidden keeps the forms designer from trying to serialize this runtime-built node into
		/// InitializeComponent.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolkitOptionsRoot ToolkitProfileRoot { get; private set; }

		/// <summary>
		/// Hidden for the same reason, since the glossary branch is also built at run time.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BasicTreeNode GlossaryRoot { get; private set; }

		public ToolkitProfilePage()
		{
			InitializeComponent();

			// The root is created with this panel as its owner and is the only node placed
			// directly in Tree. Every other node hangs below it.
			ToolkitProfileRoot = new ToolkitOptionsRoot(this);
			Tree.Nodes.Add(ToolkitProfileRoot);

			// The glossary node itself has only a short Message and no WikiHelpURL.
			GlossaryRoot = new BasicTreeNode(this, "Glossary")
			{
				Message = "Don't know what something means? Look no further!",
			};
			ToolkitProfileRoot.Nodes.Add(GlossaryRoot);
			// Entries are added in alphabetical order of their titles. They appear in that order
			// unless the tree sorts its nodes.
			GlossaryRoot.Nodes.Add(
				new BasicTreeNode(this, "Action Target Group")
				{
					Message = @"An Action Target Group is a group of Characters, usually within a Character Set, that should perform identical actions in a particular situation. Any number of Characters can be in an Action Target Group in any combination, and any number of Action Target Groups can exist. So, for example, it may be useful in various circumstances to group all of a particular class together, or all of a particular character build (talents, abilities, gear, etc) together, and so on."
					,
					WikiHelpURL = "Action_Target_Group",
				});
			// WikiHelpURL holds a short page name, not a full address. Words in the name are
			// joined with underscores, as in "Action_Target_Group" above.
			GlossaryRoot.Nodes.Add(
				new BasicTreeNode(this, "Character")
				{
					Message = @"A Character represents your in-game avatar. You should name your Character the same as your in-game avatar, so as to avoid confusion. ;) You must at least select a Game and Game Profile from your Inner Space configuration in order to use a given Character. Characters can be assigned to a Slot in a Character Set, and can be placed in any number of Action Target Groups. Characters can also have Key Maps assigned directly to them (as opposed to being assigned to the Character Set) if desired.",
					WikiHelpURL = "Character",
				});
			// Each entry is a plain BasicTreeNode with only its title, Message and WikiHelpURL
			// set. No entry in this branch overrides GetPage.
			GlossaryRoot.Nodes.Add(
				new BasicTreeNode(this, "Character Set")
				{
					Message = @"A Character Set represents a team of Characters to be played simultaneously. It has as many or as few Slots as you wish, to be filled with Characters. It can have a Window Layout assigned, as well as a Repeater Profile and any number of Key Maps.",
					WikiHelpURL = "Character_Set",
				});
			// This page name carries a "WoW:" prefix, unlike the others, and is stored exactly as
			// written.
			GlossaryRoot.Nodes.Add(
				new BasicTreeNode(this, "FTL")
				{
					Message = @"FTL is short for Focusless, Targetless, Leaderless. This is the phrase used to describe configurations, particularly in World of Warcraft, where specifying the Hot Character is done by different combinations of shift, alt, and control keys. In-game macros (built with the game's macro system) check which keys are pressed and depending on the combination, the 'slave' windows will, for example, cast a spell on that character's target. Alternative methods include using Focus target to point to the Hot Character (you can set up a Hot Character switching key to broadcast per Slot in a Character Set), or to always use the group's leader as the assist.",
					WikiHelpURL = "WoW:FTL",
				});
			// Its page name does not match the node title, so the title and WikiHelpURL have to be
			// kept in step by hand when either one changes.
			GlossaryRoot.Nodes.Add(
				new BasicTreeNode(this, "G15/G11")
				{
					Message = @"The G15 and G11 are keyboards available from Logitech. Inner Space natively supports the 6 or 18 G-keys (newer G15s have 6 keys) and 4 M-keys on these keyboards. If you considered purchasing one of these, our recommendation is the G11, as the LCD on the G15 is rarely useful. When a G11 or G15 keyboard is installed, ISBoxer Toolkit will recognize the additional buttons by reading Inner Space's configuration, and will allow assigning Mapped Keys or other hotkeys to these buttons. To properly configure a G11 or G15 keyboard for use with Inner Space, you will need to open the Logitech Keyboard Profiler, remove all behavior from all buttons, save, and shut down the Logitech Keyboard Profiler. If it is not closed, the MR key will have special behavior from the software, and may cause undesirable problems.",
					WikiHelpURL = "Logitech_G-series",
				});
			// No WikiHelpURL is set here, so this entry keeps whatever default BasicTreeNode gives
			// it.
			GlossaryRoot.Nodes.Add(
				new BasicTreeNode(this, "Hot Character")
				{
					Message = @"Hot Character means the Character currently being played (the active, focused, foreground, etc window).",
				});
			// The Message strings are verbatim literals, so any line break typed inside one would
			// become part of the shown text.
			GlossaryRoot.Nodes.Add(
				new BasicTreeNode(this, "Key Map")
				{
					Message = @"A Key Map is a collection of Mapped Keys. Key Maps can be assigned to Character Sets or individual Characters, and can also be turned on or off by a Mapped Key.",
					WikiHelpURL = "Key_Map",
				});
			// This Message refers to Steps, which have their own entry further down.
			GlossaryRoot.Nodes.Add(
				new BasicTreeNode(this, "Mapped Key")
				{
					Message = @"A Mapped Key is a set of actions bound to a specific key or key combination (as in a hotkey). Actions may currently include keystrokes to send to one or more Characters, Key Maps to turn on or off, or G15/G11 lights to turn on or off. The same actions don't necessarily have to happen each time the Mapped Key is pressed -- a Mapped Key can have as many Steps as you want, with each press advancing to the next Step.",
					WikiHelpURL = "Mapped_Key",
				});
			// The text here only describes a feature and sets nothing in the program.
			GlossaryRoot.Nodes.Add(
				new BasicTreeNode(this, "Repeater")
				{
					Message = @"Repeater is a script for Inner Space which can distribute keystrokes, mouse movements and clicks to other Characters. When enabled, any mouse movement is duplicated on other Characters, any keys pressed are duplicated on other characters, and so on. Best practice is to use Key Maps, and use Repeater to fill in the gaps or to perform mouse movements. For example, rarely used abilities may not even cross your mind when making your Key Maps, but may come in handy in a pinch. Flipping on Repeater can help you access those abilities. It can also help you accept and turn in quests quicker, and so on.",
					WikiHelpURL = "Repeater",
				});
			// The title's parenthesised context differs from the page name "Slot". Renaming the
			// node does not change the help link.
			GlossaryRoot.Nodes.Add(
				new BasicTreeNode(this, "Slot (Character Set)")
				{
					Message = @"A Slot represents an opening for a Character to fill, and therefore also corresponds to a game window. A Slot can be a target for an action in a Mapped Key, and can have behaviors assigned by a Window Layout selected for the Character Set.",
					WikiHelpURL = "Slot",
				});
			// Like the Slot entry, the title has a parenthesised qualifier that the page name does
			// not have.
			GlossaryRoot.Nodes.Add(
				new BasicTreeNode(this, "Step (Mapped Key)")
				{
					Message = @"A Step is a collection of actions to be taken when a Mapped Key is pressed. If multiple Steps exist for a Mapped Key, each time the Mapped Key is pressed the next Step will be used. This can, for example, act as a round-robin tool for sending the same keystroke to different Characters per press of the Mapped Key. Or, a multi-step Character formation can be used to move Characters in different patterns by pressing the Mapped Key multiple times (example: Flying V can be accomplished by having Steps move different numbers of Characters).",
					WikiHelpURL = "Step",
				});
			// This is the last glossary entry. New entries placed after it stay in alphabetical
			// order only if their titles sort later.
			GlossaryRoot.Nodes.Add(
				new BasicTreeNode(this, "Virtual File")
				{
					Message = @"A Virtual File is a way to direct the game to access a different file instead of the original. This is commonly used for configuration files, such as World of Warcraft's Config.WTF.",
					WikiHelpURL = "Virtual_File",
				});

			// ExpandAll runs after every node is added. Nodes added after this call would start
			// collapsed.
			Tree.ExpandAll();
		}

		/// <summary>
		/// A fresh ToolkitOptionsPage is built on every GetPage call, so its constructor re-reads
		/// the current settings each time this node is opened.
		/// </summary>
		public class ToolkitOptionsRoot : BasicTreeNode
		{
			public ToolkitProfilePage ToolkitProfilePage { get; private set; }
			public ToolkitOptionsRoot(ToolkitProfilePage panel)
				: base(panel, "ISBoxer Toolkit")
			{
				ToolkitProfilePage = panel;
			}

			public override ISBoxerPageBase GetPage()
			{
				return new Pages.ToolkitOptionsPage();
			}
		}

		public class InnerSpaceTreeNode : BasicTreeNode
		{
			/// <summary>
			/// GetPage builds a new InnerSpacePage on each call and keeps no reference to it.
			/// </summary>
			public InnerSpaceTreeNode(ToolkitProfilePage panel)
				: base(panel, "Inner Space")
			{
			}

			public override ISBoxerPageBase GetPage()
			{
				return new ISBoxer_Toolkit.Pages.Leaf.InnerSpacePage();
			}
		}

		/// <summary>
		/// Nothing to reset, because every node here is fixed and built in the constructor.
		/// </summary>
		public override void ResetChanges()
		{

		}

		public override void ApplyChanges()
		{
		}

		/// <summary>
		/// Returns false and skips ApplyChanges whenever the base class refuses to finish.
		/// </summary>
		public override bool Finish()
		{
			if (!base.Finish())
			{
				return false;
			}
			this.ApplyChanges();
			return true;
		}
	}
}

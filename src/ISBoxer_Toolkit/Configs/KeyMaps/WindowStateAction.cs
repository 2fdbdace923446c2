/*
 * Holds an action that moves a Target's window into a region of the window layout. The region type
 * goes out as the setting's Value and the change mode as Action, both by enum name, with
 * DeactivateOthers as a flag. A new action targets "self" and the Foreground region, and Action
 * starts at Fast, the enum's first member.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Pages.MappedKeyActions;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	/// <summary>
	/// Moves the Target's window into its Foreground, Background or Reset region of the Window Layout.
	/// </summary>
	public class WindowStateAction : MappedKeyAction, IHasATarget
	{
		/// <summary>
		/// How the window changes: Fast emulates the swap instantly, Full is a normal swap, Auto is
		/// instant unless the region's size does not match the game resolution.
		/// </summary>
		public enum WindowStateChange
		{
			Fast,
			Full,
			Auto,
		}

		public class WindowStateActionSetting : Setting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public string Action;
			[XmlAttribute]
			public bool DeactivateOthers;
			[XmlAttribute]
			public string ActionType = "WindowState";
			public WindowStateActionSetting()
			{
			}
			public WindowStateActionSetting(WindowStateAction wsa)
			{
				Target = wsa.Target;
				// RegionType and Action are written by their enum names, so renaming a member
				// changes the exported text.
				Value = wsa.RegionType.ToString();
				Action = wsa.Action.ToString();
				// The flag is written for every region, though ToString mentions it only for
				// Foreground.
				DeactivateOthers = wsa.DeactivateOthers;
			}
		}

		public WindowStateAction() : base()
		{
			Target = "self";
			RegionType = WindowSnapperProfile.RegionType.Foreground;
		}
		public WindowStateAction(WindowStateAction copyfrom)
			: base()
		{
			Target = copyfrom.Target;
			Action = copyfrom.Action;
			RegionType = copyfrom.RegionType;
			DeactivateOthers = copyfrom.DeactivateOthers;
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Window_State_Action");
		}

		[DefaultValue("self")]
		public string Target { get; set; }

		public WindowStateChange Action { get; set; }

		public WindowSnapperProfile.RegionType RegionType { get; set; }

		[DefaultValue(false)]
		public bool DeactivateOthers { get; set; }

		public override MappedKeyAction DeepCopy()
		{
			return new WindowStateAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new WindowStateActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new WindowStateActionSetting(this);
		}

		public override string ToString()
		{
			string s = "Window " + RegionType.ToString();
			// Example: Foreground with DeactivateOthers and mode Full, targeting "self", gives
			// "Window Foreground (others Background) (Full) -> self".
			if (RegionType == WindowSnapperProfile.RegionType.Foreground && DeactivateOthers)
				s += " (others Background)";
			s += " (" + Action.ToString() + ") -> ";
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s;
		}
	}
}

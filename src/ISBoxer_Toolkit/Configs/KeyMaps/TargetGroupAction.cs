/*
 * Holds an action that makes a Target join or leave a named group. The group name lives in
 * RelayGroupString and is exported as the setting's Value, next to the Target and the Join/Leave
 * choice, which is written as its enum name. The copy constructor copies three values that are
 * strings or an enum, so copies share nothing that can change.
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
	/// Makes the Target join or leave an Action Target Group (relay group).
	/// </summary>
	public class TargetGroupAction : MappedKeyAction, IHasATarget
	{
		/// <summary>
		/// The members are exported by name, so renaming one changes the "Join" or "Leave" text
		/// that gets written.
		/// </summary>
		public enum GroupAction
		{
			Join,
			Leave,
		}

		public class TargetGroupActionSetting : Setting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public string Action;
			[XmlAttribute]
			public string ActionType = "TargetGroup";
			public TargetGroupActionSetting()
			{
			}
			public TargetGroupActionSetting(TargetGroupAction tga)
			{
				Target = tga.Target;
				Value = tga.RelayGroupString;
				// Enum ToString yields "Join" or "Leave".
				Action = tga.Action.ToString();
			}
		}

		public TargetGroupAction() : base()
		{
			Target = "self";
		}
		public TargetGroupAction(TargetGroupAction copyfrom)
			: base()
		{
			Target = copyfrom.Target;
			RelayGroupString = copyfrom.RelayGroupString;
			Action = copyfrom.Action;
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Target_Group_Action");
		}

		[DefaultValue("self")]
		public string Target { get; set; }

		[DefaultValue(null)]
		public string RelayGroupString { get; set; }

		/// <summary>
		/// The constructor sets no value here, so a new action starts at Join, the enum's first
		/// member.
		/// </summary>
		public GroupAction Action { get; set; }

		public override MappedKeyAction DeepCopy()
		{
			return new TargetGroupAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new TargetGroupActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new TargetGroupActionSetting(this);
		}

		public override string ToString()
		{
			// Example: Join with group "healers" and Target "self" gives "Join Action Target Group
			// 'healers' -> self"; a null or empty group shows "<NO GROUP>".
			string s = Action.ToString() + " Action Target Group ";
			if (string.IsNullOrEmpty(RelayGroupString)) s += "<NO GROUP>";
			else s += "'" + RelayGroupString + "'";
			s += " -> ";
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s;
		}
	}
}

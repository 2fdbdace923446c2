/*
 * Describes an action that turns a named Click Bar on, off or toggles it in a Target. The Click
 * Bar is held as a loose reference resolved by DelayedLoad, and the on/off/toggle choice is in
 * Value. The nested setting writes the bar name into its own Value and the choice into Action.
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
	/// Turns a Click Bar on, off, or toggles it, in the Target.
	/// </summary>
	public class ClickBarStateAction : MappedKeyAction, IHasATarget
	{
		public class ClickBarStateActionSetting : Setting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public string Action;
			[XmlAttribute]
			public string ActionType = "ClickBarState";
			public ClickBarStateActionSetting()
			{
			}
			public ClickBarStateActionSetting(ClickBarStateAction cbsa)
			{
				Target = cbsa.Target;
				// Two different Values: the setting's Value gets the bar's name, while the
				// action's Value, an OnOffToggle, becomes the Action attribute as its enum name.
				if (cbsa.ClickBar != null)
					Value = cbsa.ClickBar.ClickBarString;
				Action = cbsa.Value.ToString();
			}
		}

		public ClickBarStateAction() : base()
		{
			Target = "self";
			ClickBar = new ClickBarLooseRef();
		}
		public ClickBarStateAction(ClickBarStateAction copyfrom)
			: base()
		{
			Target = copyfrom.Target;
			// Only the bar name is carried into a new reference; Value is an enum and is copied by
			// assignment.
			if (copyfrom.ClickBar != null)
				ClickBar = new ClickBarLooseRef() { ClickBarString = copyfrom.ClickBar.ClickBarString };
			Value = copyfrom.Value;
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Click_Bar_State_Action");
		}

		[DefaultValue("self")]
		public string Target { get; set; }

		public ClickBarLooseRef ClickBar { get; set; }

		public OnOffToggle Value { get; set; }

		public override void DelayedLoad()
		{
			if (ClickBar != null) ClickBar.Resolve();
		}

		public override MappedKeyAction DeepCopy()
		{
			return new ClickBarStateAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			// Uses the shared TargetStateActionPage rather than a page named for this class.
			return new TargetStateActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new ClickBarStateActionSetting(this);
		}

		public override string ToString()
		{
			string s = "Click Bar ";
			if (ClickBar != null && !string.IsNullOrEmpty(ClickBar.ClickBarString)) s += "'" + ClickBar.ClickBarString + "'";
			else s += "<NO CLICK BAR>";
			s += " " + Value.ToString() + " -> ";
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s;
		}
	}
}

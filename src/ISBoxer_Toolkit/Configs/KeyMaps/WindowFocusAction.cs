/*
 * Holds a focus action made of a window name and an optional filter target. It has no Target of
 * its own and does not implement IHasATarget. Export puts the window name into Value and the
 * filter into the FilterTarget attribute, and ToString shows both.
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
	/// Gives focus to a window: Window names it (or is "-next" / "-previous"), FilterTarget limits
	/// which windows count.
	/// </summary>
	public class WindowFocusAction : MappedKeyAction
	{
		public class WindowFocusActionSetting : Setting
		{
			[XmlAttribute]
			public string FilterTarget;
			[XmlAttribute]
			public string ActionType = "WindowFocus";
			public WindowFocusActionSetting()
			{
			}
			public WindowFocusActionSetting(WindowFocusAction wfa)
			{
				Value = wfa.Window;
				FilterTarget = wfa.FilterTarget;
			}
		}

		/// <summary>
		/// Window and FilterTarget start null, which matches their DefaultValue.
		/// </summary>
		public WindowFocusAction() : base()
		{
		}
		public WindowFocusAction(WindowFocusAction copyfrom)
			: base()
		{
			Window = copyfrom.Window;
			FilterTarget = copyfrom.FilterTarget;
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Window_Focus_Action");
		}

		[DefaultValue(null)]
		public string Window { get; set; }

		[DefaultValue(null)]
		public string FilterTarget { get; set; }

		public override MappedKeyAction DeepCopy()
		{
			return new WindowFocusAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new WindowFocusActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new WindowFocusActionSetting(this);
		}

		public override string ToString()
		{
			string s = "Focus ";
			// Example: Window "-next" with FilterTarget "all" gives "Focus -next within all";
			// without a filter the "within" part is left out.
			if (string.IsNullOrEmpty(Window)) s += "<NO WINDOW>";
			else s += Window;
			if (!string.IsNullOrEmpty(FilterTarget))
				s += " within " + FilterTarget;
			return s;
		}
	}
}

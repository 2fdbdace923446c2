/*
 * Holds an action whose only option is the Target, which defaults to "self". Export writes just
 * the Target with ActionType "WindowStyle". The editor is the generic TargetActionPage, with no
 * page of its own.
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
	/// Applies a window style to the Target's window.
	/// </summary>
	public class WindowStyleAction : MappedKeyAction, IHasATarget
	{
		public class WindowStyleActionSetting : Setting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public string ActionType = "WindowStyle";
			public WindowStyleActionSetting()
			{
			}
			/// <summary>
			/// Only the Target is exported; Value is left unset.
			/// </summary>
			public WindowStyleActionSetting(WindowStyleAction wsa)
			{
				Target = wsa.Target;
			}
		}

		public WindowStyleAction() : base()
		{
			Target = "self";
		}
		public WindowStyleAction(WindowStyleAction copyfrom)
			: base()
		{
			Target = copyfrom.Target;
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Window_Style_Action");
		}

		[DefaultValue("self")]
		public string Target { get; set; }

		public override MappedKeyAction DeepCopy()
		{
			return new WindowStyleAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			// The generic target page is enough because Target is the only option.
			return new TargetActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new WindowStyleActionSetting(this);
		}

		public override string ToString()
		{
			// A null or empty Target shows "<NO TARGET>".
			if (string.IsNullOrEmpty(Target))
				return "Window Style -> <NO TARGET>";
			return "Window Style -> " + Target;
		}
	}
}

/*
 * Describes changing the keyboard and mouse repeater states in a Target, and turns that into an
 * XML-serializable setting. Each state pairs an OnOffToggle with a Use flag. The flag decides
 * whether that state is written and shown at all.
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
	/// Turns keyboard and/or mouse repeating (broadcasting) on, off, or toggles it, in the Target.
	/// Each state is changed only when its Use... flag is set.
	/// </summary>
	public class RepeaterStateAction : MappedKeyAction, IHasATarget
	{
		public class RepeaterStateActionSetting : Setting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public string KeyboardState;
			[XmlAttribute]
			public string MouseState;
			[XmlAttribute]
			public string ActionType = "RepeaterState";
			public RepeaterStateActionSetting()
			{
			}
			/// <summary>
			/// A state whose Use flag is false leaves its attribute null. XmlSerializer omits null
			/// string attributes, so only the chosen states are written.
			/// </summary>
			public RepeaterStateActionSetting(RepeaterStateAction rsa)
			{
				Target = rsa.Target;
				if (rsa.UseKeyboardState)
					KeyboardState = rsa.KeyboardState.ToString();
				if (rsa.UseMouseState)
					MouseState = rsa.MouseState.ToString();
			}
		}

		public RepeaterStateAction() : base()
		{
			Target = "self";
		}
		/// <summary>
		/// Copies both states even when they are unused, so the copy still has them if a Use flag
		/// is turned back on.
		/// </summary>
		public RepeaterStateAction(RepeaterStateAction copyfrom)
			: base()
		{
			Target = copyfrom.Target;
			KeyboardState = copyfrom.KeyboardState;
			MouseState = copyfrom.MouseState;
			UseKeyboardState = copyfrom.UseKeyboardState;
			UseMouseState = copyfrom.UseMouseState;
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Repeater_State_Action");
		}

		[DefaultValue("self")]
		public string Target { get; set; }

		[DefaultValue(false)]
		public bool UseKeyboardState { get; set; }

		public OnOffToggle KeyboardState { get; set; }

		[DefaultValue(false)]
		public bool UseMouseState { get; set; }

		public OnOffToggle MouseState { get; set; }

		public override MappedKeyAction DeepCopy()
		{
			return new RepeaterStateAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new RepeaterStateActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new RepeaterStateActionSetting(this);
		}

		/// <summary>
		/// Example: keyboard used and On, mouse unused, Target self gives "Repeater Keyboard On
		/// -&gt; self". With neither state used the result is "Repeater &lt;NO CHANGE&gt; -&gt;
		/// self".
		/// </summary>
		public override string ToString()
		{
			string s = "Repeater";
			if (UseKeyboardState)
				s += " Keyboard " + KeyboardState.ToString();
			if (UseMouseState)
				s += " Mouse " + MouseState.ToString();
			if (!UseKeyboardState && !UseMouseState)
				s += " <NO CHANGE>";
			s += " -> ";
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s;
		}
	}
}

/*
 * Describes popping up a text in a Target with a display time, a fade time and a colour, and turns
 * it into an XML-serializable setting. It holds only plain values and no references, and it does
 * not override DelayedLoad. Copying is a field-by-field copy.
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
	/// Shows a line of text in the Target's window for DurationMS, then fades it out over
	/// FadeDurationMS. Red, Green and Blue (0-255) give its colour.
	/// </summary>
	public class PopupTextAction : MappedKeyAction, IHasATarget
	{
		public class PopupTextActionSetting : Setting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public uint DurationMS;
			[XmlAttribute]
			public uint FadeDurationMS;
			[XmlAttribute]
			public string Color;
			[XmlAttribute]
			public string ActionType = "PopupText";
			public PopupTextActionSetting()
			{
			}
			/// <summary>
			/// The text goes in the inherited Value. RGBColor combines the three colour channels
			/// into one Hex string in Color. The durations stay numbers.
			/// </summary>
			public PopupTextActionSetting(PopupTextAction pta)
			{
				Target = pta.Target;
				Value = pta.Text;
				DurationMS = pta.DurationMS;
				FadeDurationMS = pta.FadeDurationMS;
				Color = new RGBColor() { Red = pta.Red, Green = pta.Green, Blue = pta.Blue }.Hex;
			}
		}

		public PopupTextAction() : base()
		{
			Target = "self";
		}
		public PopupTextAction(PopupTextAction copyfrom)
			: base()
		{
			Target = copyfrom.Target;
			Text = copyfrom.Text;
			DurationMS = copyfrom.DurationMS;
			FadeDurationMS = copyfrom.FadeDurationMS;
			Red = copyfrom.Red;
			Green = copyfrom.Green;
			Blue = copyfrom.Blue;
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Popup_Text_Action");
		}

		[DefaultValue("self")]
		public string Target { get; set; }

		[DefaultValue(null)]
		public string Text { get; set; }

		/// <summary>
		/// Both durations are unsigned, start at 0 in a new action, and are written unchanged by
		/// the setting.
		/// </summary>
		public uint DurationMS { get; set; }

		public uint FadeDurationMS { get; set; }

		public uint Red { get; set; }

		public uint Green { get; set; }

		public uint Blue { get; set; }

		public override MappedKeyAction DeepCopy()
		{
			return new PopupTextAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new PopupTextActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new PopupTextActionSetting(this);
		}

		/// <summary>
		/// Example: Text "Pull" with Target self gives "Popup Text 'Pull' -&gt; self". Timing and
		/// colour are not shown.
		/// </summary>
		public override string ToString()
		{
			string s = "Popup Text ";
			if (string.IsNullOrEmpty(Text)) s += "<NO TEXT>";
			else s += "'" + Text + "'";
			s += " -> ";
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s;
		}
	}
}

/*
 * Describes an action that sends one key combination to a Target, either as given or round-robin.
 * The combination is a FullISKeyCombo, written for the key mapper as its NumericCombo in the
 * setting's Value. MappedKey's reader parses that text back and rebuilds a Keystroke from Value,
 * Target and RoundRobin.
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
	/// Sends a key combination to the Target.
	/// </summary>
	public class Keystroke : MappedKeyAction, IHasATarget
	{
		public class KeystrokeSetting : Setting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public bool RoundRobin;
			[XmlAttribute]
			public bool UseFTLModifiers;
			/// <summary>
			/// Kept only in memory (XmlIgnore); every setting built from a Keystroke has it set to
			/// true.
			/// </summary>
			[XmlIgnore]
			public bool Mergeable;
			[XmlAttribute]
			public string ActionType = "Keystroke";
			public KeystrokeSetting()
			{
			}
			public KeystrokeSetting(Keystroke ks)
			{
				// A null or invalid combination leaves Value unset.
				if (!FullISKeyCombo.IsNullOrInvalid(ks.Combo))
					Value = ks.Combo.NumericCombo;
				Target = ks.Target;
				RoundRobin = ks.RoundRobin;
				Mergeable = true;
			}
		}

		public Keystroke() : base()
		{
			Target = "self";
		}
		public Keystroke(Keystroke copyfrom)
			: base()
		{
			// A null Combo stays null in the copy; otherwise the combination is copied into a new
			// object, so editing one does not change the other.
			if (copyfrom.Combo != null) Combo = new FullISKeyCombo(copyfrom.Combo);
			Target = copyfrom.Target;
			RoundRobin = copyfrom.RoundRobin;
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Keystroke_Action");
		}

		[DefaultValue(null)]
		public FullISKeyCombo Combo { get; set; }

		[DefaultValue("self")]
		public string Target { get; set; }

		[DefaultValue(false)]
		public bool RoundRobin { get; set; }

		/// <summary>
		/// Round-robin alone makes the key need a formal Step; a plain keystroke does not.
		/// </summary>
		public override bool RequireFormalStep
		{
			get
			{
				return RoundRobin;
			}
		}

		public override MappedKeyAction DeepCopy()
		{
			return new Keystroke(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new KeystrokeActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new KeystrokeSetting(this);
		}

		/// <summary>
		/// Example: a valid combo, RoundRobin on and Target "all" give "&lt;combo text&gt; -&gt;
		/// round-robin: all"; a null or invalid combo prints &lt;NO KEY&gt;.
		/// </summary>
		public override string ToString()
		{
			string s = string.Empty;
			if (!FullISKeyCombo.IsNullOrInvalid(Combo))
				s += Combo.ToString();
			else
				s += "<NO KEY>";
			s += " -> ";
			if (RoundRobin)
				s += "round-robin: ";
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s;
		}
	}
}

/*
 * Holds a macro together with the key combination it is placed on, a Target, an optional short
 * name and a round-robin flag. Export does not write the macro text: GetSetting emits a Keystroke
 * setting that presses Combo on the Target, so a valid Combo is required. The copy constructor
 * builds new Combo and WoWMacro objects, so a copy can be edited apart from its source.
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
	/// A World of Warcraft macro kept inside the action itself. The macro is placed in the game on the
	/// key combination Combo, and the action sends that key combination to the Target.
	/// </summary>
	public class WoWMacroAction : MappedKeyAction, IHasATarget
	{
		public WoWMacroAction() : base()
		{
			Target = "self";
		}
		public WoWMacroAction(WoWMacroAction copyfrom)
			: base()
		{
			// A null source leaves only the base defaults, and Target stays unset too.
			if (copyfrom == null) return;
			Target = copyfrom.Target;
			ShortName = copyfrom.ShortName;
			RoundRobin = copyfrom.RoundRobin;
			if (copyfrom.Combo != null) Combo = new FullISKeyCombo(copyfrom.Combo);
			if (copyfrom.WoWMacro != null) WoWMacro = new WoWMacro(copyfrom.WoWMacro);
		}

		public override string GetHelpURL()
		{
			return WikiHelp("World_of_Warcraft_Macro_Action");
		}

		[DefaultValue("self")]
		public string Target { get; set; }

		[DefaultValue(null)]
		public string ShortName { get; set; }

		[DefaultValue(false)]
		public bool RoundRobin { get; set; }

		[DefaultValue(null)]
		public FullISKeyCombo Combo { get; set; }

		[DefaultValue(null)]
		public WoWMacro WoWMacro { get; set; }

		/// <summary>
		/// True exactly when RoundRobin is set.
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
			return new WoWMacroAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new WoWMacroActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			// When the mapped key and key map are known, the error names both along with the step.
			// Callers that pass null for them, such as menu buttons, get the generic message.
			if (FullISKeyCombo.IsNullOrInvalid(Combo))
			{
				if (mappedkey != null && keymap != null)
					throw new InnerSpaceExportException("WoW Macro Action in Mapped Key '" + mappedkey.Name + "' Step " + nStep.ToString() + " in Key Map '" + keymap.Name + "' has no Key Combination. An Action cannot perform a WoW Macro without a Key Combination!");
				throw new InnerSpaceExportException("A WoW Macro Action has no Key Combination. An Action cannot perform a WoW Macro without a Key Combination!");
			}
			// The Mapped Key's own FTL setting, when set, overrides the Key Map's.
			bool useftl = false;
			if (mappedkey != null && mappedkey.UseFTLModifiers != null)
				useftl = mappedkey.UseFTLModifiers.Value;
			else if (keymap != null)
				useftl = keymap.UseFTLModifiers;
			// Mergeable is false. Step.GenerateInnerSpaceSettings leaves this UseFTLModifiers
			// alone, because it overrides the value only for Keystroke actions. Example: key map
			// FTL on but the mapped key's UseFTLModifiers false gives false; both null gives
			// false.
			return new Keystroke.KeystrokeSetting()
			{
				Target = Target,
				RoundRobin = RoundRobin,
				Value = Combo.NumericCombo,
				UseFTLModifiers = useftl,
				Mergeable = false,
			};
		}

		public override string ToString()
		{
			// The label prefers ShortName, then the trimmed first line of the macro text. Example:
			// commands "/cast X\n/say hi" with no short name show "WoW macro '/cast X' on ...".
			string s = "WoW macro ";
			if (!string.IsNullOrEmpty(ShortName))
				s += "'" + ShortName + "'";
			else if (WoWMacro != null && !string.IsNullOrEmpty(WoWMacro.MacroCommands))
				s += "'" + WoWMacro.MacroCommands.Split('\n')[0].Trim() + "'";
			else
				s += "<NO MACRO>";
			s += " on ";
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

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	/// <summary>
	/// A hotkey (or a key done by actions) in a Key Map, with its Steps. Hold, Mode and
	/// UseFTLModifiers left unset (null, Default) take the Key Map's.
	/// </summary>
	public class MappedKey : IDescribable
	{
		public MappedKey()
		{
			Description = string.Empty;
			Mode = MappedKeyMode.Default;
			ResetType = MappedKeyResetType.Never;
			Steps = new List<Step>();
		}

		public MappedKey(MappedKey copyfrom) : this()
		{
			Copy(copyfrom);
		}

		/// <summary>
		/// Reads a mapped key from the key mapper settings written by GenerateInnerSpaceSettings.
		/// Settings equal to the Key Map's are left to inherit it. Of the Actions, Keystrokes are
		/// read back; other Action settings are not.
		/// </summary>
		internal MappedKey(Set set, KeyMap keymap) : this()
		{
			Name = set.Name;
			Setting s;
			bool b;
			if ((s = set.FindSetting("Description")) != null)
				Description = s.Value;
			if ((s = set.FindSetting("Hotkey")) != null)
			{
				FullISKeyCombo combo = ParseNumericCombo(s.Value);
				if (combo != null)
					Combo = new ISKeyCombo(combo);
			}
			if ((s = set.FindSetting("Hold")) != null && s.GetValue(out b) && b != keymap.Hold)
				Hold = new NullableBool { Value = b };
			MappedKeyMode mode;
			if ((s = set.FindSetting("Mode")) != null && Enum.TryParse(s.Value, true, out mode) && mode != keymap.Mode)
				Mode = mode;
			if ((s = set.FindSetting("Use FTL Modifiers")) != null && s.GetValue(out b) && b != keymap.UseFTLModifiers)
				UseFTLModifiers = new NullableBool { Value = b };
			MappedKeyResetType resetType;
			if ((s = set.FindSetting("Reset Type")) != null && Enum.TryParse(s.Value, true, out resetType))
				ResetType = resetType;
			if ((s = set.FindSetting("Reset Timer")) != null)
				ResetTimer = float.Parse(s.Value, System.Globalization.NumberFormatInfo.InvariantInfo);
			if ((s = set.FindSetting("Manual Load")) != null && s.GetValue(out b))
				ManualLoad = b;
			if ((s = set.FindSetting("Send Next Click")) != null)
				SendNextClick = s.Value;
			if ((s = set.FindSetting("Send Next Click Block Local")) != null && s.GetValue(out b))
				SendNextClickBlockLocal = b;

			foreach (Set stepSet in set.Sets)
			{
				Step step = new Step();
				if ((s = stepSet.FindSetting("Disabled")) != null && s.GetValue(out b))
					step.Disabled = b;
				if ((s = stepSet.FindSetting("Sticky")) != null && s.GetValue(out b))
					step.Stop = b;
				if ((s = stepSet.FindSetting("Sticky Time")) != null)
					step.Stick = float.Parse(s.Value, System.Globalization.NumberFormatInfo.InvariantInfo);
				if ((s = stepSet.FindSetting("Trigger Once")) != null && s.GetValue(out b))
					step.Stump = b;
				foreach (Setting action in stepSet.Settings)
				{
					Keystroke.KeystrokeSetting ks = action as Keystroke.KeystrokeSetting;
					if (ks != null)
						step.Actions.Add(new Keystroke() { Combo = ParseNumericCombo(ks.Value), Target = ks.Target, RoundRobin = ks.RoundRobin });
				}
				Steps.Add(step);
			}
		}

		/// <summary>
		/// Reads a combination written as ISKeyCombo/FullISKeyCombo.NumericCombo (modifiers as the
		/// virtual key numbers 162/163 Ctrl, 160/161 Shift, 164/165 Alt, a key named or given by its
		/// virtual key number); a combination by names is parsed as such.
		/// </summary>
		static FullISKeyCombo ParseNumericCombo(string value)
		{
			if (string.IsNullOrEmpty(value)) return null;
			string[] parts = value.Split('+');
			bool ctrl = false, shift = false, alt = false, rctrl = false, rshift = false, ralt = false;
			for (int i = 0; i < parts.Length - 1; i++)
			{
				switch (parts[i])
				{
					case "162": ctrl = true; break;
					case "160": shift = true; break;
					case "164": alt = true; break;
					case "163": rctrl = true; break;
					case "161": rshift = true; break;
					case "165": ralt = true; break;
					default: return new FullISKeyCombo(value);
				}
			}
			string key = parts[parts.Length - 1];
			uint vkey;
			if (key.Length > 1 && uint.TryParse(key, out vkey))
				return new FullISKeyCombo(ctrl, shift, alt, rctrl, rshift, ralt, new ISKey((VirtualKeys)vkey));
			return new FullISKeyCombo(ctrl, shift, alt, rctrl, rshift, ralt, key);
		}

		internal void Copy(MappedKey copyfrom)
		{
			if (copyfrom == null) return;
			Name = copyfrom.Name;
			Description = copyfrom.Description;
			Combo = copyfrom.Combo != null ? new ISKeyCombo(copyfrom.Combo) : null;
			Hold = copyfrom.Hold != null ? new NullableBool(copyfrom.Hold) : null;
			UseFTLModifiers = copyfrom.UseFTLModifiers != null ? new NullableBool(copyfrom.UseFTLModifiers) : null;
			Mode = copyfrom.Mode;
			ResetType = copyfrom.ResetType;
			ResetTimer = copyfrom.ResetTimer;
			ManualLoad = copyfrom.ManualLoad;
			SendNextClick = copyfrom.SendNextClick;
			SendNextClickBlockLocal = copyfrom.SendNextClickBlockLocal;
			Steps = new List<Step>();
			if (copyfrom.Steps != null)
				foreach (Step step in copyfrom.Steps)
					Steps.Add(new Step(step));
		}

		public string Name { get; set; }

		[DefaultValue("")]
		public string Description { get; set; }

		[DefaultValue(null)]
		public ISKeyCombo Combo { get; set; }

		/// <summary>
		/// Whether the key's Actions are also done on release (null: the Key Map's Hold).
		/// </summary>
		[DefaultValue(null)]
		public NullableBool Hold { get; set; }

		/// <summary>
		/// Whether Keystrokes get the FTL modifiers added (null: the Key Map's).
		/// </summary>
		[DefaultValue(null)]
		public NullableBool UseFTLModifiers { get; set; }

		[DefaultValue(MappedKeyMode.Default)]
		public MappedKeyMode Mode { get; set; }

		[DefaultValue(MappedKeyResetType.Never)]
		public MappedKeyResetType ResetType { get; set; }

		/// <summary>
		/// Seconds after which the key goes back to Step 1 (see ResetType).
		/// </summary>
		[DefaultValue(0f)]
		public float ResetTimer { get; set; }

		/// <summary>
		/// The key is not bound to its hotkey until loaded by an action.
		/// </summary>
		[DefaultValue(false)]
		public bool ManualLoad { get; set; }

		/// <summary>
		/// Target that the next mouse click is sent to after this key (null: none).
		/// </summary>
		[DefaultValue(null)]
		public string SendNextClick { get; set; }

		[DefaultValue(false)]
		public bool SendNextClickBlockLocal { get; set; }

		public List<Step> Steps { get; set; }

		/// <summary>
		/// Gives every step a new StepID (for a copy, so that it does not share IDs with the original).
		/// </summary>
		public void ResetStepGuids()
		{
			if (Steps == null) return;
			foreach (Step step in Steps)
				step.StepID = Guid.NewGuid();
		}

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// The Set of this mapped key for the key mapper, with the values it takes from the Key Map
		/// already resolved, and one Set per Step ("Step 1", ...).
		/// </summary>
		internal Set GenerateInnerSpaceSettings(KeyMap keymap)
		{
			Set set = new Set(Name);
			if (!string.IsNullOrEmpty(Description))
				set.Add(new Setting("Description", Description));
			if (!ISKeyCombo.IsNullOrInvalid(Combo))
				set.Add(new Setting("Hotkey", Combo.NumericCombo));
			set.Add(new Setting("Hold", Hold != null ? Hold.Value : keymap.Hold));
			set.Add(new Setting("Mode", (Mode == MappedKeyMode.Default ? keymap.Mode : Mode).ToString()));
			bool useFTLModifiers = UseFTLModifiers != null ? UseFTLModifiers.Value : keymap.UseFTLModifiers;
			set.Add(new Setting("Use FTL Modifiers", useFTLModifiers));
			if (ResetType != MappedKeyResetType.Never)
			{
				set.Add(new Setting("Reset Type", ResetType.ToString()));
				set.Add(new Setting("Reset Timer", ResetTimer));
			}
			if (ManualLoad)
				set.Add(new Setting("Manual Load", true));
			if (!string.IsNullOrEmpty(SendNextClick))
			{
				set.Add(new Setting("Send Next Click", SendNextClick));
				set.Add(new Setting("Send Next Click Block Local", SendNextClickBlockLocal));
			}

			if (Steps != null)
			{
				int nStep = 0;
				foreach (Step step in Steps)
				{
					nStep++;
					set.Add(step.GenerateInnerSpaceSettings(nStep, this, keymap, useFTLModifiers));
				}
			}
			return set;
		}
	}
}

/*
 * Holds one game macro definition and turns it into a Lua call that registers it, expanding a
 * small preprocessing language on the way. GenerateLua calls the instance GetWoWMacroText, which
 * first runs PreProcessor.PreProcessMacro over MacroCommands line by line. That pass replaces
 * brace placeholders from the CharacterSet and keeps or drops lines starting with !if, !elseif,
 * !else, !also or !rem, using conditions compiled to postfix queues and evaluated on a stack. The
 * processed text is then wrapped with assist or target lines and, with TargetLastTarget, a closing
 * /targetlasttarget, using either focus targeting or modifier conditionals that the
 * GenerateConditionals methods build from each slot's FTLModifiers. A PreProcessor.Exception
 * raised during preprocessing leaves GenerateLua as an InnerSpaceExportException that carries the
 * macro text.
 */
namespace ISBoxer_Toolkit.Configs
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using ISBoxer_Toolkit.Configs.KeyMaps;

	/// <summary>
	/// The DefaultValue attributes mark property values that the XML serializer may leave out of
	/// the saved file.
	/// </summary>
	public class WoWMacro : IDescribable, INamed
	{
		#region Constructor

		/// <summary>
		/// Only this constructor sets Description to empty. The conversion constructor leaves it
		/// null.
		/// </summary>
		public WoWMacro()
		{
			this.Description = string.Empty;
		}

		/// <summary>
		/// Folds the action's pre-command and TargetLastTarget into plain text through
		/// GetWoWMacroConversionText, so the new object keeps PreCommand None and TargetLastTarget
		/// false. Name, ClickName and the modifier settings are not taken over. With useftl the
		/// text carries {FTL} and {MYFTL} placeholders, which PreProcessCommand expands at export
		/// time.
		/// </summary>
		public WoWMacro(WoWMacroAction copyfrom, bool useftl)
		{
			if (copyfrom == null)
				return;

			WoWMacro copy_wow_macro = copyfrom.WoWMacro;
			if (copy_wow_macro != null)
				MacroCommands = GetWoWMacroConversionText(copy_wow_macro.PreCommand, copy_wow_macro.MacroCommands, copy_wow_macro.TargetLastTarget, useftl);

			if (copyfrom.Combo != null)
				this.Combo = new FullISKeyCombo(copyfrom.Combo);

			// Makes MacroCommands non-null, because GenerateLua and PreProcessMacro split it
			// without checking. A null copyfrom returns earlier, so in that case MacroCommands
			// stays null.
			if (MacroCommands == null)
				MacroCommands = string.Empty;
		}

		public WoWMacro(WoWMacro copyfrom)
		{
			Copy(copyfrom);
		}

		/// <summary>
		/// Copies every persisted property. The combo and the modifier set are built as new objects
		/// instead of being assigned by reference. A null source leaves everything at its default,
		/// including a null Description.
		/// </summary>
		private void Copy(WoWMacro copyfrom)
		{
			if (copyfrom == null)
				return;

			PreCommand = copyfrom.PreCommand;
			MacroCommands = copyfrom.MacroCommands;
			TargetLastTarget = copyfrom.TargetLastTarget;
			ClickName = copyfrom.ClickName;
			Name = copyfrom.Name;
			Description = copyfrom.Description;

			AllowCustomModifiers = new FTLModifierSet(copyfrom.AllowCustomModifiers);
			UseFTLModifiers = copyfrom.UseFTLModifiers;
			if (copyfrom.Combo != null)
				Combo = new FullISKeyCombo(copyfrom.Combo);
		}

		#endregion

		#region To String

		/// <summary>
		/// Returns the colloquial Name, which may be null.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Chooses the line placed before the macro body. The exact text of that line depends on
		/// whether FTL modifiers are used.
		/// </summary>
		public enum PreCommandType
		{
			None = 0,
			Assist = 1,
			Target = 2
		}

		[DefaultValue(PreCommandType.None)]
		public PreCommandType PreCommand { get; set; }

		[DefaultValue(null)]
		public string MacroCommands { get; set; }

		[DefaultValue(false)]
		public bool TargetLastTarget { get; set; }

		/// <summary>
		/// Serialized under the XML element Name, while the Name property below is serialized as
		/// ColloquialName. This is the identifier GenerateLua passes first to SetMacro.
		/// </summary>
		[DefaultValue(null)]
		[XmlElement(ElementName = "Name")]
		public string ClickName { get; set; }

		[XmlElement(ElementName = "ColloquialName")]
		public string Name { get; set; }

		/// <summary>
		/// May be null or invalid. In that case GenerateLua replaces it with a NONE combo when a
		/// ClickName exists.
		/// </summary>
		[DefaultValue(null)]
		public FullISKeyCombo Combo { get; set; }

		/// <summary>
		/// Modifiers GenerateLua reports as allowed whatever UseFTLModifiers says. A null value is
		/// treated as an empty set.
		/// </summary>
		public FTLModifierSet AllowCustomModifiers { get; set; }

		/// <summary>
		/// When true, GetWoWMacroText uses FTL conditionals instead of focus targeting, and
		/// GenerateLua also admits the modifiers found in conditionalmods.
		/// </summary>
		[DefaultValue(false)]
		public bool UseFTLModifiers { get; set; }

		[DefaultValue("")]
		public string Description { get; set; }

		#endregion

		#region Lua Output

		/// <summary>
		/// Returns one Lua statement calling SetMacro with the click name, the combo, the macro
		/// text, three flags for Shift, Alt and Ctrl and a final 1, followed by a newline. Each
		/// flag is 1 when the modifier is in AllowCustomModifiers or, with UseFTLModifiers, in
		/// conditionalmods, and nil otherwise. Example: with no allowed modifiers, UseFTLModifiers
		/// true and only Shift in conditionalmods, the call ends 1,nil,nil,1. The result is empty
		/// when there is neither a usable combo nor a ClickName.
		/// </summary>
		public string GenerateLua(string exception_identifier, CharacterSet CharacterSet, int Slot, string conditionals, FTLModifierSet conditionalmods)
		{
			try
			{
				if (conditionalmods == null)
					conditionalmods = new FTLModifierSet();
				FTLModifierSet allowedmods = AllowCustomModifiers;
				if (allowedmods == null)
					allowedmods = new FTLModifierSet();

				// A macro with an invalid combo can still be exported by its click name. Combo is
				// overwritten with NONE, which changes this object and not just the output.
				if (FullISKeyCombo.IsNullOrInvalid(Combo))
				{
					if (string.IsNullOrEmpty(ClickName))
						return string.Empty;
					Combo = new FullISKeyCombo("NONE");
				}

				string combo = Combo.WoWCombo;
				// With a ClickName the macro is still registered under an empty combo string.
				// Without one there is nothing to bind, so nothing is emitted.
				if (string.IsNullOrEmpty(combo))
				{
					if (string.IsNullOrEmpty(ClickName))
						return string.Empty;
					else
						combo = string.Empty;
				}
				// Backslashes are escaped before quotes. The other order would double the
				// backslashes just added for the quotes and break the Lua string literal.
				combo = combo.Replace("\\", "\\\\");
				combo = combo.Replace("\"", "\\\"");
				string s = string.Empty;
				string n = ClickName;
				if (n == null)
					n = string.Empty;
				else
				{
					n = n.Replace("\\", "\\\\");
					n = n.Replace("\"", "\\\"");
				}
				s = "isboxer.SetMacro(\"" + n + "\",\"" + combo + "\",\"";
				// Preprocessing happens inside this call, so every PreProcessor.Exception from
				// conditions, slot numbers or placeholders reaches the catch below.
				string macrocommands = GetWoWMacroText(exception_identifier, CharacterSet, Slot, UseFTLModifiers, conditionals);
				macrocommands = macrocommands.Replace("\\", "\\\\");
				// Real newlines become \n escapes so the whole macro fits in one Lua string
				// literal. This step comes after the backslash escape so the added backslashes are
				// not doubled.
				macrocommands = macrocommands.Replace("\n", "\\n");
				macrocommands = macrocommands.Replace("\"", "\\\"");
				s += macrocommands;
				s += "\"";
				s += ",";
				if (allowedmods.Shift || (UseFTLModifiers && conditionalmods.Shift))
					s += "1";
				else
					s += "nil";
				s += ",";
				if (allowedmods.Alt || (UseFTLModifiers && conditionalmods.Alt))
					s += "1";
				else
					s += "nil";
				s += ",";
				if (allowedmods.Ctrl || (UseFTLModifiers && conditionalmods.Ctrl))
					s += "1";
				else
					s += "nil";
				s += ",1";

				s += ");\n";

				return s;
			}
			catch (PreProcessor.Exception e)
			{
				// Rewraps the error with exception_identifier and the unprocessed MacroCommands,
				// so the export error names the failing macro. Exceptions of other types pass
				// through unchanged.
				throw new InnerSpaceExportException("There's a problem \"" + e.Message + "\" in the following WoW Macro commands" + exception_identifier + ":\n" + MacroCommands);
			}
		}

		/// <summary>
		/// Merges, through ApplyMods, the FTLModifiers of every slot that has a character and a
		/// non-empty modifier list. This gives a combined set of the kind GenerateLua takes as
		/// conditionalmods. A null set yields an empty result.
		/// </summary>
		public static FTLModifierSet GenerateCompoundFTLModifierSet(CharacterSet CharacterSet)
		{
			FTLModifierSet result = new FTLModifierSet();

			if (CharacterSet == null)
				return result;

			foreach (CharacterSet.Slot slot in CharacterSet.Slots)
			{
				if (slot.FTLModifiers == null || slot.FTLModifiers.Count == 0 || slot.Character == null)
					continue;

				result.ApplyMods(slot.FTLModifiers);
			}
			return result;
		}

		/// <summary>
		/// Produces one entry per linked slot, each a bracketed modifier condition followed by the
		/// character name, joined by semicolons. Example:
		/// [nomod:alt,mod:lshift,nomod:ctrl]Bob;[mod:lalt,nomod:shift,nomod:ctrl]Ann. Names may
		/// also carry a -Server suffix.
		/// </summary>
		public static string GenerateConditionalsFor(CharacterSet CharacterSet, int ForSlot)
		{
			if (CharacterSet == null)
				return string.Empty;
			if (CharacterSet.Slots == null)
				return string.Empty;
			if (ForSlot < 0 || ForSlot >= CharacterSet.Slots.Count)
				return string.Empty;

			string s = string.Empty;
			string my_server_name = null;

			// Server suffixes are all or nothing. A single linked FTL slot whose character has no
			// server name turns them off for every entry.
			bool IncludeServers = true;
			foreach (CharacterSet.Slot slot in CharacterSet.LinkedCharacterSetSlots)
			{
				if (slot.FTLModifiers == null || slot.FTLModifiers.Count == 0 || slot.Character == null)
					continue;
				if (string.IsNullOrEmpty(slot.Character.ServerName))
				{
					IncludeServers = false;
					break;
				}
			}

			if (IncludeServers)
			{
				// ForSlot indexes this set's own Slots, while both loops walk
				// LinkedCharacterSetSlots. The range check above covers only Slots.
				Character my_character = CharacterSet.Slots[ForSlot].Character;
				if (my_character != null)
					my_server_name = my_character.ServerName;
			}

			foreach (CharacterSet.Slot slot in CharacterSet.LinkedCharacterSetSlots)
			{
				if (slot.FTLModifiers == null || slot.FTLModifiers.Count == 0 || slot.Character == null)
					continue;

				string mods = "[";

				FTLModifierSet FTLMods = new FTLModifierSet(slot.FTLModifiers);

				// For each key, a false combined flag gives nomod. Otherwise one mod entry is
				// written for each side flag that is set, so only the side flags decide whether
				// lalt, ralt or both appear.
				if (FTLMods.Alt == false)
					mods += "nomod:alt,";
				else
				{
					if (FTLMods.LAlt)
						mods += "mod:lalt,";
					if (FTLMods.RAlt)
						mods += "mod:ralt,";
				}
				if (FTLMods.Shift == false)
					mods += "nomod:shift,";
				else
				{
					if (FTLMods.LShift)
						mods += "mod:lshift,";
					if (FTLMods.RShift)
						mods += "mod:rshift,";
				}
				if (FTLMods.Ctrl == false)
					mods += "nomod:ctrl";
				else
				{
					if (FTLMods.LCtrl)
						mods += "mod:lctrl";
					if (FTLMods.RCtrl)
						mods += "mod:rctrl";
				}

				mods += "]" + slot.Character.ActualNameAutoFill;

				// if we've got a different server name, include it too
				if (!string.IsNullOrEmpty(my_server_name) && !string.IsNullOrEmpty(slot.Character.ServerName) && !slot.Character.ServerName.Equals(my_server_name, StringComparison.InvariantCultureIgnoreCase))
				{
					// Spaces are stripped from the server name, so Bob on a server named Silver
					// Hand becomes Bob-SilverHand. Characters on this slot's own server get no
					// suffix.
					mods += "-" + slot.Character.ServerName.Replace(" ", null);
				}

				if (!string.IsNullOrEmpty(s))
					s += ";";

				s += mods;
			}
			return s;
		}

		/// <summary>
		/// Builds the same entries as GenerateConditionalsFor but never adds a server suffix. Slots
		/// without modifiers or without a character are skipped, so a set with none of either
		/// returns an empty string.
		/// </summary>
		public static string GenerateConditionals(CharacterSet CharacterSet)
		{
			if (CharacterSet == null)
				return string.Empty;

			string s = string.Empty;
			foreach (CharacterSet.Slot slot in CharacterSet.LinkedCharacterSetSlots)
			{
				if (slot.FTLModifiers == null || slot.FTLModifiers.Count == 0 || slot.Character == null)
					continue;

				string mods = "[";

				FTLModifierSet FTLMods = new FTLModifierSet(slot.FTLModifiers);

				if (FTLMods.Alt == false)
					mods += "nomod:alt,";
				else
				{
					if (FTLMods.LAlt)
						mods += "mod:lalt,";
					if (FTLMods.RAlt)
						mods += "mod:ralt,";
				}
				if (FTLMods.Shift == false)
					mods += "nomod:shift,";
				else
				{
					if (FTLMods.LShift)
						mods += "mod:lshift,";
					if (FTLMods.RShift)
						mods += "mod:rshift,";
				}
				if (FTLMods.Ctrl == false)
					mods += "nomod:ctrl";
				else
				{
					if (FTLMods.LCtrl)
						mods += "mod:lctrl";
					if (FTLMods.RCtrl)
						mods += "mod:rctrl";
				}

				mods += "]" + slot.Character.ActualNameAutoFill;

				if (!string.IsNullOrEmpty(s))
					s += ";";

				s += mods;
			}
			return s;
		}

		/// <summary>
		/// Returns only the bracket for one slot, with no name. For example, a slot with Shift and
		/// LShift set and neither Alt nor Ctrl gives [nomod:alt,mod:lshift,nomod:ctrl]. An
		/// out-of-range slot or an empty modifier list gives an empty string, which callers treat
		/// as "no condition". Unlike the list forms, this one does not require a character in the
		/// slot.
		/// </summary>
		public static string GenerateConditionals(CharacterSet CharacterSet, int Slot)
		{
			if (CharacterSet == null)
				return string.Empty;
			if (CharacterSet.Slots == null)
				return string.Empty;
			if (Slot < 0 || Slot >= CharacterSet.Slots.Count)
				return string.Empty;

			CharacterSet.Slot slot = CharacterSet.Slots[Slot];
			if (slot.FTLModifiers == null || slot.FTLModifiers.Count == 0)
				return string.Empty;

			string mods = "[";

			FTLModifierSet FTLMods = new FTLModifierSet(slot.FTLModifiers);

			if (FTLMods.Alt == false)
				mods += "nomod:alt,";
			else
			{
				if (FTLMods.LAlt)
					mods += "mod:lalt,";
				if (FTLMods.RAlt)
					mods += "mod:ralt,";
			}
			if (FTLMods.Shift == false)
				mods += "nomod:shift,";
			else
			{
				if (FTLMods.LShift)
					mods += "mod:lshift,";
				if (FTLMods.RShift)
					mods += "mod:rshift,";
			}
			if (FTLMods.Ctrl == false)
				mods += "nomod:ctrl";
			else
			{
				if (FTLMods.LCtrl)
					mods += "mod:lctrl";
				if (FTLMods.RCtrl)
					mods += "mod:rctrl";
			}

			mods += "]";
			return mods;
		}

		/// <summary>
		/// Does a case-insensitive prefix test against a fixed list of slash commands and # lines,
		/// each requiring a trailing space. A bare /startattack with no arguments therefore returns
		/// false. command must not be null.
		/// </summary>
		public static bool CommandAcceptsOptions(string command)
		{
			if (command.StartsWith("#show ", StringComparison.InvariantCultureIgnoreCase))	// supported
				return true;
			if (command.StartsWith("#showtooltip ", StringComparison.InvariantCultureIgnoreCase))	// supported
				return true;
			if (command.StartsWith("/assist ", StringComparison.InvariantCultureIgnoreCase))	// supported
				return true;
			if (command.StartsWith("/cancelaura ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/cancelform ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/cast ", StringComparison.InvariantCultureIgnoreCase))	// supported
				return true;
			if (command.StartsWith("/castrandom ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/castsequence ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/changeactionbar ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/clearfocus ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/cleartarget ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/click ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/dismount ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/equip ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/equipslot ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/follow ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/focus ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/petaggressive ", StringComparison.InvariantCultureIgnoreCase))	// supported
				return true;
			if (command.StartsWith("/petattack ", StringComparison.InvariantCultureIgnoreCase))	// supported
				return true;
			if (command.StartsWith("/petautocastoff ", StringComparison.InvariantCultureIgnoreCase))	// supported
				return true;
			if (command.StartsWith("/petautocaston ", StringComparison.InvariantCultureIgnoreCase))	// supported
				return true;
			if (command.StartsWith("/petautocasttoggle ", StringComparison.InvariantCultureIgnoreCase))	// supported
				return true;
			if (command.StartsWith("/petdefensive ", StringComparison.InvariantCultureIgnoreCase))	// supported
				return true;
			if (command.StartsWith("/petstay ", StringComparison.InvariantCultureIgnoreCase))	// supported
				return true;
			if (command.StartsWith("/startattack ", StringComparison.InvariantCultureIgnoreCase))	// supported
				return true;
			if (command.StartsWith("/stopattack ", StringComparison.InvariantCultureIgnoreCase))	// supported
				return true;
			if (command.StartsWith("/stopcasting ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/stopmacro ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/swapactionbar ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/target ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/targetenemy ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/targetexact ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/targetfriend ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/targetlastenemy ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/targetlastfriend ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/targetlasttarget ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/targetparty ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/targetraid ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/use ", StringComparison.InvariantCultureIgnoreCase))	// supported
				return true;
			if (command.StartsWith("/userandom ", StringComparison.InvariantCultureIgnoreCase))
				return true;

			return false;
		}

		/// <summary>
		/// Decides which lines GetWoWMacroTextFocusTLT rewrites with a [target=...] option. The
		/// cast and use families need a trailing space. The pet and attack commands match as bare
		/// prefixes, so /startattack with no arguments also matches.
		/// </summary>
		public static bool CommandShouldUseFocusTarget(string command)
		{
			if (command.StartsWith("/cast ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/castrandom ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/castsequence ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/petaggressive", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/petattack", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/petautocastoff", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/petautocaston", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/petautocasttoggle", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/petdefensive", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/petstay", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/startattack", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/stopattack", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/use ", StringComparison.InvariantCultureIgnoreCase))
				return true;
			if (command.StartsWith("/userandom ", StringComparison.InvariantCultureIgnoreCase))
				return true;

			return false;
		}
		#endregion

		#region Output Utilities

		/// <summary>
		/// Builds the focus form, used when FTL modifiers are off and TargetLastTarget is set.
		/// Assist inserts [target=focustarget] and Target inserts [target=focus] into each matching
		/// line, so /cast Heal becomes /cast [target=focus] Heal and /petattack becomes /petattack
		/// [target=focus]. If no line matched, the body is instead wrapped between /assist focus or
		/// /target focus and /targetlasttarget. Every line is trimmed and ends with a newline.
		/// </summary>
		public static string GetWoWMacroTextFocusTLT(PreCommandType PreCommand, string MacroCommands)
		{
			string s = string.Empty;

			if (PreCommand == PreCommandType.None)
			{
				s += MacroCommands + "\n";
			}
			else
			{
				string input = string.Empty;

				switch (PreCommand)
				{
					case PreCommandType.Assist:
						input = "[target=focustarget]";
						break;
					case PreCommandType.Target:
						input = "[target=focus]";
						break;
				}

				bool one_success = false;

				string[] lines = MacroCommands.Split('\n');
				foreach (string l in lines)
				{
					string line = l;
					line = line.Trim();

					if (CommandShouldUseFocusTarget(line))
					{
						one_success = true;
						// After Trim a space cannot be at index 0, so i > 0 simply means the
						// command has arguments. The option goes right after the command word.
						int i = line.IndexOf(' ');
						if (i > 0)
						{
							line = line.Insert(i, " " + input);
							s += line + "\n";
						}
						else
						{
							s = s + line + " " + input + "\n";
						}

					}
					else
					{
						s += line + "\n";
					}
				}

				if (!one_success)
				{
					switch (PreCommand)
					{
						case PreCommandType.Assist:
							return "/assist focus\n" + s + "/targetlasttarget";
						case PreCommandType.Target:
							return "/target focus\n" + s + "/targetlasttarget";
					}
				}
			}

			return s;
		}

		/// <summary>
		/// Converts a stored pre-command setup into plain text for the conversion constructor.
		/// Example: Assist, body /cast Heal, TargetLastTarget and useftl give the lines /assist
		/// {FTL}, /cast Heal, /stopmacro [nomod], /stopmacro {MYFTL} and /targetlasttarget. Without
		/// useftl but with TargetLastTarget, the focus form is returned directly.
		/// </summary>
		public static string GetWoWMacroConversionText(PreCommandType PreCommand, string MacroCommands, bool TargetLastTarget, bool useftl)
		{
			if (!useftl)
			{
				if (TargetLastTarget)
				{
					return GetWoWMacroTextFocusTLT(PreCommand, MacroCommands);
				}
			}

			string s = string.Empty;

			bool need_stopmacro = false;
			switch (PreCommand)
			{
				case PreCommandType.Assist:
					if (useftl)
					{
						s += "/assist {FTL}\n";
						need_stopmacro = true;
					}
					else
					{
						s += "/assist focus\n";
					}
					break;
				case PreCommandType.Target:
					if (useftl)
					{
						s += "/targetexact {FTL}\n";
						// Only the assist form asks for the /stopmacro guard. The target form goes
						// straight to /targetlasttarget.
						need_stopmacro = false;
					}
					else
					{
						s += "/target focus\n";
					}
					break;
			}

			s += MacroCommands + "\n";
			if (TargetLastTarget)
			{
				if (need_stopmacro)
				{
					s += "/stopmacro [nomod]\n";
					if (useftl)
						s += "/stopmacro {MYFTL}\n";
				}
				s += "/targetlasttarget";
			}

			return s;
		}

		/// <summary>
		/// Runs the preprocessor first, so directives and placeholders are resolved before the
		/// pre-command lines are added, and those added lines are never preprocessed. With FTL
		/// modifiers the line is [nomod]player; followed by conditionals, e.g. /targetexact
		/// [nomod]player;[nomod:alt,mod:lshift,nomod:ctrl]Bob. FTL on with an Assist or Target
		/// pre-command and empty conditionals throws InnerSpaceExportException. A None pre-command
		/// skips that check.
		/// </summary>
		public static string GetWoWMacroText(string exception_identifier, PreCommandType PreCommand, string MacroCommands, bool TargetLastTarget, bool ApplyFTLModifiers, CharacterSet CharacterSet, int Slot, string conditionals, bool useServerName)
		{
			MacroCommands = PreProcessor.PreProcessMacro(MacroCommands, CharacterSet, Slot, ApplyFTLModifiers, conditionals, useServerName);

			if (!ApplyFTLModifiers)
			{
				if (TargetLastTarget)
				{
					return GetWoWMacroTextFocusTLT(PreCommand, MacroCommands);
				}
			}

			string s = string.Empty;

			bool need_stopmacro = false;
			switch (PreCommand)
			{
				case PreCommandType.Assist:
					if (!ApplyFTLModifiers)
					{
						s += "/assist focus\n";
					}
					else
					{
						s += "/assist [nomod]player;";
						if (string.IsNullOrEmpty(conditionals))
							throw new InnerSpaceExportException("FTL Modifiers are not selected for Character Set '" + CharacterSet.Name + "', but FTL Modifiers are set to be applied" + exception_identifier + "!");
						s += conditionals;
						s += "\n";
						need_stopmacro = true;
					}
					break;
				case PreCommandType.Target:
					if (!ApplyFTLModifiers)
					{
						s += "/target focus\n";
					}
					else
					{
						s += "/targetexact [nomod]player;";
						if (string.IsNullOrEmpty(conditionals))
							throw new InnerSpaceExportException("FTL Modifiers are not selected for Character Set '" + CharacterSet.Name + "', but FTL Modifiers are set to be applied" + exception_identifier + "!");
						s += conditionals;
						s += "\n";
						need_stopmacro = false;
					}
					break;
			}

			s += MacroCommands + "\n";
			if (TargetLastTarget)
			{
				string use;
				// /stopmacro [nomod] ends the macro before /targetlasttarget when no modifier is
				// held. The second /stopmacro does the same when this slot's own modifier
				// combination is held, and it is left out if the slot has no modifiers.
				if (need_stopmacro)
				{
					s += "/stopmacro [nomod]\n";
					use = GenerateConditionals(CharacterSet, Slot);
					if (!string.IsNullOrEmpty(use))
						s += "/stopmacro " + use + "\n";
				}
				s += "/targetlasttarget";
			}

			return s;
		}

		/// <summary>
		/// Entry point used by GenerateLua. CharacterSet must not be null, because its
		/// UseServerName is read here.
		/// </summary>
		public string GetWoWMacroText(string exception_identifier, CharacterSet CharacterSet, int Slot, bool applyftlmodifiers, string conditionals)
		{
			return GetWoWMacroText(exception_identifier, this.PreCommand, this.MacroCommands, this.TargetLastTarget, applyftlmodifiers, CharacterSet, Slot, conditionals, CharacterSet.UseServerName);
		}

		#endregion
		#region preprocessing

		/// <summary>
		/// Holds the line-level preprocessor: placeholder expansion, !if-style directives, and a
		/// condition language. That language has the operators is, in, not, and and or, the words
		/// character, character set and ftl, quoted names and parentheses.
		/// </summary>
		public class PreProcessor
		{

			#region txt2cs translations

			#region operators

			/// <summary>
			/// Inside PreProcessor this type shadows System.Exception, so every plain new Exception
			/// in the nested code throws this type. GenerateLua catches it and rewraps it.
			/// </summary>
			public class Exception : ApplicationException
			{
				public Exception(string message)
					: base(message)
				{

				}
			}

			/// <summary>
			/// Carried from line to line through PreProcessCommand's ref parameter. An ordinary
			/// line resets it to None, while !rem lines leave it unchanged.
			/// </summary>
			public enum ConditionalStatus
			{
				None = 0,
				True = 1, // the conditional was true... the command it is attached to will execute
				HasBeenTrue = 2, // a previous conditional was true... the command it is attached to will NOT execute
				False = 3, // the conditional was false... the command it is attached to will NOT execute
			}


			/// <summary>
			/// Operators share a stack of postfix operands. Strings are names or slot references,
			/// and bools are earlier results.
			/// </summary>
			public interface IOperator
			{
				void Evaluate(CharacterSet CharacterSet, int Slot, Stack<object> Stack);

			}

			/// <summary>
			/// Pops the right operand, then the left, resolves both through StringToCharacter, and
			/// pushes true when both give the same non-null Character. Example: character is "slot
			/// 1" is true in slot 1 when that slot holds a character. A bool on either side throws.
			/// </summary>
			private class Is : IOperator
			{
				public void Evaluate(CharacterSet CharacterSet, int Slot, Stack<object> stack)
				{
					if (stack.Count < 2)
						throw new Exception("'is' operator without a left and right side");
					string a = stack.Pop() as string;
					string b = stack.Pop() as string;
					if (a == null || b == null)
						throw new Exception("invalid use of 'is' operator");
					Character c = StringToCharacter(b, CharacterSet, Slot);
					Character d = StringToCharacter(a, CharacterSet, Slot);
					stack.Push(c != null && c == d);
				}
			}

			/// <summary>
			/// The left side must resolve to a character and the right side names a character set
			/// or group. The result is true when the character is in the named set, otherwise the
			/// group test decides. A left side that does not resolve gives false.
			/// </summary>
			private class In : IOperator
			{
				public void Evaluate(CharacterSet CharacterSet, int Slot, Stack<object> stack)
				{
					if (stack.Count < 2)
						throw new Exception("'in' operator without a left and right side");
					string a = stack.Pop() as string;
					string b = stack.Pop() as string;
					if (a == null || b == null)
						throw new Exception("invalid use of 'in' operator");
					Character c = StringToCharacter(b, CharacterSet, Slot);
					if (c == null)
					{
						stack.Push(false);
						return;
					}
					if (c.IsInCharacterSet(a))
					{
						stack.Push(true);
						return;
					}
					stack.Push(c.IsInGroup(a));
				}
			}

			/// <summary>
			/// Both operands are always popped and resolved. A string counts as true when it
			/// resolves to a character, so "slot 3" or ftl is true when slot 3 holds a character or
			/// FTL is on.
			/// </summary>
			private class Or : IOperator
			{
				public void Evaluate(CharacterSet CharacterSet, int Slot, Stack<object> stack)
				{
					if (stack.Count < 2)
						throw new Exception("'or' operator without a left and right side");
					bool true_a = false;
					bool true_b = false;
					Character c = null;
					Character d = null;
					object a = stack.Pop();
					if (a.GetType() == typeof(bool))
					{
						true_a = (bool)a;
					}
					else if (a.GetType() == typeof(string))
					{
						c = StringToCharacter(a as string, CharacterSet, Slot);
					}
					else
					{
						throw new Exception("'or' operator cannot operate on that (right side)");
					}
					a = stack.Pop();
					if (a.GetType() == typeof(bool))
					{
						true_b = (bool)a;
					}
					else if (a.GetType() == typeof(string))
					{
						d = StringToCharacter(a as string, CharacterSet, Slot);
					}
					else
					{
						throw new Exception("'or' operator cannot operate on that (left side)");
					}
					stack.Push(true_a || c != null || true_b || d != null);
				}
			}

			/// <summary>
			/// Uses the same operand rules as Or and combines the two sides with &amp;&amp; once
			/// both are resolved. An operand that is neither bool nor string throws.
			/// </summary>
			private class And : IOperator
			{
				public void Evaluate(CharacterSet CharacterSet, int Slot, Stack<object> stack)
				{
					if (stack.Count < 2)
						throw new Exception("'and' operator without a left and right side");
					bool true_a = false;
					bool true_b = false;
					Character c = null;
					Character d = null;
					object a = stack.Pop();
					if (a.GetType() == typeof(bool))
					{
						true_a = (bool)a;
					}
					else if (a.GetType() == typeof(string))
					{
						c = StringToCharacter(a as string, CharacterSet, Slot);
					}
					else
					{
						throw new Exception("'and' operator cannot operate on that (right side)");
					}
					a = stack.Pop();
					if (a.GetType() == typeof(bool))
					{
						true_b = (bool)a;
					}
					else if (a.GetType() == typeof(string))
					{
						d = StringToCharacter(a as string, CharacterSet, Slot);
					}
					else
					{
						throw new Exception("'and' operator cannot operate on that (left side)");
					}
					stack.Push((true_a || c != null) && (true_b || d != null));

				}
			}

			/// <summary>
			/// Negates a bool, or for a string pushes whether it fails to resolve to a character.
			/// In "is not", Not sits after Is in the postfix queue, so it negates the Is result.
			/// </summary>
			private class Not : IOperator
			{
				public void Evaluate(CharacterSet CharacterSet, int Slot, Stack<object> stack)
				{
					if (stack.Count < 1)
						throw new Exception("'not' operator without something to operate on");
					object a = stack.Pop();
					if (a.GetType() == typeof(bool))
						stack.Push(!((bool)a));
					else if (a.GetType() == typeof(string))
						stack.Push(StringToCharacter(a as string, CharacterSet, Slot) == null);
					else
						throw new Exception("'not' operator cannot operate on that (right side)");
				}
			}

			#endregion

			/// <summary>
			/// Holds a postfix sequence of operands and IOperator objects built by
			/// GenerateInputQueue. A parenthesised group becomes a nested InputQueue that acts as
			/// an operator: it evaluates on its own stack and pushes one value.
			/// </summary>
			public class InputQueue : IOperator
			{
				public List<object> List
				{
					get;
					set;
				}
				public void Evaluate(CharacterSet CharacterSet, int Slot, Stack<object> outer_stack)
				{
					Stack<object> stack = new Stack<object>();
					IOperator io;
					foreach (object o in List)
					{
						if (o is IOperator)
						{
							io = o as IOperator;
							io.Evaluate(CharacterSet, Slot, stack);
						}
						else
						{
							stack.Push(o);
						}
					}

					// If the inner stack does not end with exactly one value, nothing is pushed.
					// That later shows up as a missing-operand error or as Invalid conditions.
					if (stack.Count == 1)
						outer_stack.Push(stack.Pop());

				}
			}

			#endregion

			#region help

			/// <summary>
			/// Resolves in this order: a character found by name in the toolkit profile, then "me"
			/// for this slot's character, then "slot N" counted from 1. For "slot 2", Substring(4)
			/// gives " 2", which trims to 2 and becomes index 1. An index outside the set gives
			/// null, and a non-number throws PreProcessor.Exception.
			/// </summary>
			public static Character StringToCharacter(string input, CharacterSet CharacterSet, int Slot)
			{

				// this can accept names of characters, or "slot X" where X is the slot

				Character c = Program.ToolkitProfile.FindCharacter(input);
				if (c != null)
					return c;

				if (input.Equals("me", StringComparison.InvariantCultureIgnoreCase) && Slot >= 0 && Slot < CharacterSet.Slots.Count)
					return CharacterSet.Slots[Slot].Character;

				if (input.StartsWith("slot ", StringComparison.InvariantCultureIgnoreCase))
				{
					int i;
					if (int.TryParse(input.Substring(4).Trim(), out i))
					{
						i--;
						if (i < 0 || i >= CharacterSet.Slots.Count)
							return null;
						return CharacterSet.Slots[i].Character;
					}
					else
					{
						throw new PreProcessor.Exception("could not parse slot number in " + input);
					}
				}

				return null;
			}

			#endregion

			#region parser

			/// <summary>
			/// Lower numbers bind more loosely. Because PushOperator pops operators of equal or
			/// higher precedence, a is b and c in d yields a b Is c d In And, and operators of
			/// equal precedence group left to right.
			/// </summary>
			private static Dictionary<Type, int> _PrecedenceMap = null;
			private static Dictionary<Type, int> PrecedenceMap
			{
				get
				{
					if (_PrecedenceMap == null)
					{
						_PrecedenceMap = new Dictionary<Type, int>();
						_PrecedenceMap[typeof(Or)] = 1;
						_PrecedenceMap[typeof(And)] = 2;
						_PrecedenceMap[typeof(Not)] = 9;
						_PrecedenceMap[typeof(Is)] = 10;
						_PrecedenceMap[typeof(In)] = 10;
					}
					return _PrecedenceMap;
				}
			}

			/// <summary>
			/// Performs a shunting-yard step. No parentheses ever go on this stack, because groups
			/// are parsed recursively instead.
			/// </summary>
			public static void PushOperator(PreProcessor.IOperator op, Stack<PreProcessor.IOperator> stack, List<object> list)
			{
				Type optype = op.GetType();
				while (stack.Count > 0)
				{
					PreProcessor.IOperator toppy = stack.Peek();
					Type toppytype = toppy.GetType();
					if (PrecedenceMap[toppytype] < PrecedenceMap[optype])
						break;
					else
						list.Add(stack.Pop());
				}
				stack.Push(op);
			}

			/// <summary>
			/// Tokenizes the condition text by its first character and builds the postfix queue.
			/// Example: character is "Bob" or ftl gives the current character's name, Bob, Is, the
			/// ftl bool, Or. Each skip below leaves i on the token's last character, and the loop's
			/// i++ moves past it. An unknown start throws PreProcessor.Exception quoting the rest
			/// of the text.
			/// </summary>
			public static PreProcessor.InputQueue GenerateInputQueue(string conditions, CharacterSet CharacterSet, int Slot, bool ApplyFTLModifiers)
			{
				List<object> list = new List<object>();
				Stack<PreProcessor.IOperator> stack = new Stack<IOperator>();

				int l = conditions.Length;
				int i;
				string s;
				Character c;
				char ch;
				string rest;
				int closer;
				PreProcessor.IOperator op;
				int quote_close;

				for (i = 0; i < l; i++)
				{
					switch (conditions[i])
					{
						case ' ':
							// ignore these
							break;

						#region 'and'
						case 'A':
						case 'a':
							if (!conditions.Substring(i).StartsWith("and", StringComparison.InvariantCultureIgnoreCase))
							{
								throw new PreProcessor.Exception("Unrecognized operator at " + conditions.Substring(i));
							}
							else
							{
								PushOperator(new And(), stack, list);
								i += 2;	// the "and" structure was 3 chars, will be 2 chars later
							}
							break;
						#endregion

						#region 'character'
						case 'C':
						case 'c':

							s = conditions.Substring(i);
							// "character set" is tested before "character" because the shorter
							// word is a prefix of the longer one.
							if (s.StartsWith("character set", StringComparison.InvariantCultureIgnoreCase))
							{
								i += "character set".Length - 1;	// 1 char will be based off later
								list.Add(CharacterSet.Name);
							}
							else if (s.StartsWith("character", StringComparison.InvariantCultureIgnoreCase))
							{
								i += "character".Length - 1;	// 1 char will be based off later
								// An empty or out-of-range slot contributes an empty name, which
								// later operators resolve like any other string.
								if (Slot >= 0 && Slot < CharacterSet.Slots.Count && CharacterSet.Slots[Slot] != null)
								{
									c = CharacterSet.Slots[Slot].Character;
									if (c == null)
									{
										list.Add("");	// no character here, so treat it like a black hole
									}
									else
									{
										list.Add(c.Name);
									}
								}
								else
								{
									list.Add("");	// no character here, so treat it like a black hole
								}
							}

							break;
						#endregion

						#region 'ftl'
						case 'F':
						case 'f':
							if (!conditions.Substring(i).StartsWith("ftl", StringComparison.InvariantCultureIgnoreCase))
							{

								throw new PreProcessor.Exception("Unrecognized operator at " + conditions.Substring(i));
							}
							else
							{
								// ftl becomes a bool operand holding the ApplyFTLModifiers value
								// for this export.
								list.Add(ApplyFTLModifiers);
								i += 2;	// the "ftl" structure was 3 chars, will be 2 chars later
							}
							break;
						#endregion

						#region 'in'
						case 'I':
						case 'i':
							s = conditions.Substring(i);
							// Longer phrases are tested before their prefixes. "in" can come early
							// because every negated phrase starts with "is". Negated forms push
							// Not before In or Is, so Not lands after the comparison in the queue
							// and negates its result.
							if (s.StartsWith("is in", StringComparison.InvariantCultureIgnoreCase))
							{
								i += "is in".Length - 1;	// 1 char will be based off later
								PushOperator(new In(), stack, list);
							}
							else if (s.StartsWith("in", StringComparison.InvariantCultureIgnoreCase))
							{
								i += "in".Length - 1;	// 1 char will be based off later
								PushOperator(new In(), stack, list);
							}
							else if (s.StartsWith("is not in", StringComparison.InvariantCultureIgnoreCase))
							{
								i += "is not in".Length - 1;	// 1 char will be based off later
								PushOperator(new Not(), stack, list);
								PushOperator(new In(), stack, list);
							}
							else if (s.StartsWith("isnt in", StringComparison.InvariantCultureIgnoreCase))
							{
								i += "isnt in".Length - 1;	// 1 char will be based off later
								PushOperator(new Not(), stack, list);
								PushOperator(new In(), stack, list);
							}
							else if (s.StartsWith("isn't in", StringComparison.InvariantCultureIgnoreCase))
							{
								i += "isn't in".Length - 1;	// 1 char will be based off later
								PushOperator(new Not(), stack, list);
								PushOperator(new In(), stack, list);
							}
							else if (s.StartsWith("is not", StringComparison.InvariantCultureIgnoreCase))
							{
								i += "is not".Length - 1;	// 1 char will be based off later
								PushOperator(new Not(), stack, list);
								PushOperator(new Is(), stack, list);
							}
							else if (s.StartsWith("isnt", StringComparison.InvariantCultureIgnoreCase))
							{
								i += "isnt".Length - 1;	// 1 char will be based off later
								PushOperator(new Not(), stack, list);
								PushOperator(new Is(), stack, list);
							}
							else if (s.StartsWith("isn't", StringComparison.InvariantCultureIgnoreCase))
							{
								i += "isn't".Length - 1;	// 1 char will be based off later
								PushOperator(new Not(), stack, list);
								PushOperator(new Is(), stack, list);
							}
							else if (s.StartsWith("is", StringComparison.InvariantCultureIgnoreCase))
							{
								i += "is".Length - 1;	// 1 char will be based off later
								PushOperator(new Is(), stack, list);
							}
							else
							{
								throw new PreProcessor.Exception("Unrecognized operator at " + conditions.Substring(i));
							}
							break;
						#endregion

						#region 'not'
						case 'N':
						case 'n':
							if (!conditions.Substring(i).StartsWith("not", StringComparison.InvariantCultureIgnoreCase))
							{
								throw new PreProcessor.Exception("Unrecognized operator at " + conditions.Substring(i));
							}
							else
							{
								i += 2;	// the "not" structure was 3 chars, will be 1 char later
								PushOperator(new Not(), stack, list);
							}
							break;
						#endregion

						#region 'or'
						case 'O':
						case 'o':
							// The character after o is read directly, so an o at the very end
							// raises IndexOutOfRangeException instead of a PreProcessor.Exception.
							ch = conditions[i + 1];
							if (ch == 'R' || ch == 'r')
							{
								PushOperator(new Or(), stack, list);
								i++;	// the "or" structure was 2 chars, will be 1 char later
							}
							else
							{
								throw new PreProcessor.Exception("Unrecognized operator at " + conditions.Substring(i));
							}
							break;
						#endregion

						#region '('
						case '(':

							i++;	// pass the open paren
							rest = conditions.Substring(i);
							// closer is the offset of the matching ')' from just after '('. The
							// group is parsed recursively and added as one operand. i += closer
							// leaves i on the ')' so the loop's i++ steps past it. With no match
							// closer is -1, and Substring throws ArgumentOutOfRangeException.
							closer = PreProcessor.FindCloseParen(rest);
							PreProcessor.InputQueue sublist = GenerateInputQueue(conditions.Substring(i, closer), CharacterSet, Slot, ApplyFTLModifiers);
							if (sublist == null)
								throw new PreProcessor.Exception("Empty parentheses at " + conditions.Substring(i));
							list.Add(sublist);
							i += closer;

							break;

						#endregion
						#region '"'
						case '\"':
							// Text between straight quotes becomes a string operand without the
							// quotes. There is no escape handling, so a name cannot contain a
							// double quote.
							quote_close = conditions.IndexOf('\"', i + 1);
							if (quote_close < 0)
								throw new Exception("unmatched quote at " + conditions.Substring(i));
							list.Add(conditions.Substring(i + 1, quote_close - (i + 1)));
							i = quote_close;
							break;
						#endregion
						#region '“'
						// Typographic quotes must open with the left mark and close with the right
						// mark.
						case '“':
							quote_close = conditions.IndexOf('”', i + 1);
							if (quote_close < 0)
								throw new Exception("unmatched quote at " + conditions.Substring(i));
							list.Add(conditions.Substring(i + 1, quote_close - (i + 1)));
							i = quote_close;
							break;
						#endregion
						#region default
						default:
							throw new PreProcessor.Exception("Unrecognized operator at " + conditions.Substring(i));
						#endregion
					}
				}

				// Flushes the remaining operators, so the loosest one ends last in the queue.
				while (stack.Count > 0)
				{
					list.Add(stack.Pop());
				}

				return new InputQueue() { List = list };
			}

			/// <summary>
			/// Evaluates the whole queue and requires exactly one bool as the result. A lone quoted
			/// name fails the cast and throws Invalid conditions, as an empty or incomplete
			/// expression does.
			/// </summary>
			public static bool MeetsConditions(string conditions, CharacterSet CharacterSet, int Slot, bool ApplyFTLModifiers)
			{

				PreProcessor.InputQueue i = PreProcessor.GenerateInputQueue(conditions, CharacterSet, Slot, ApplyFTLModifiers);
				Stack<object> stack = new Stack<object>();
				i.Evaluate(CharacterSet, Slot, stack);
				if (stack.Count == 1)
				{
					try
					{
						return (bool)stack.Pop();
					}
					catch { }
				}

				throw new PreProcessor.Exception("Invalid conditions");
			}

			/// <summary>
			/// Expects the text just after an opening paren, which is why depth starts at 1. Parens
			/// inside straight double quotes are ignored. Returns the index of the matching ')' or
			/// -1.
			/// </summary>
			public static int FindCloseParen(string whatever)
			{
				int l = whatever.Length;
				int iprime;
				int parens = 1;
				char c;
				bool inqu = false;
				for (iprime = 0; iprime < l; iprime++)
				{
					c = whatever[iprime];
					switch (c)
					{
						case '(':
							if (!inqu)
								parens++;
							break;
						case ')':
							if (!inqu)
							{
								parens--;
								if (parens == 0)
								{
									return iprime;
								}
							}
							break;
						case '\"':
							inqu = !inqu;
							break;
						default:
							break;
					}
				}

				return -1;
			}
			#endregion

			/// <summary>
			/// Splits "(cond) command" into the inside of the first balanced group and the trimmed
			/// remainder. Example: (character is "slot 1") /cast Heal gives character is "slot 1"
			/// and /cast Heal. Returns false when the text does not start with '(' or the group
			/// never closes.
			/// </summary>
			public static bool ParseConditional(string Command, out string Conditions, out string ActualCommand)
			{
				Conditions = string.Empty;
				ActualCommand = string.Empty;

				Command = Command.Trim();

				int l = Command.Length;

				if (l < 1 || Command[0] != '(')
					return false;


				int iprime;
				int parens = 0;
				char c;
				bool inqu = false;
				for (iprime = 0; iprime < l; iprime++)
				{
					c = Command[iprime];
					switch (c)
					{
						case '(':
							if (!inqu)
								parens++;
							break;
						case ')':
							if (!inqu)
							{
								parens--;
								if (parens == 0)
								{
									Conditions = Command.Substring(1, iprime - 1).Trim();
									ActualCommand = Command.Substring(iprime + 1).Trim();
									return true;
								}
							}
							break;
						case '\"':
							inqu = !inqu;
							break;
						default:
							break;
					}
				}



				return false;

			}

			/// <summary>
			/// Expands placeholders, then handles at most one directive. Returns the text to emit,
			/// or null to drop the line, and updates conditional so a chain of !if, !elseif, !else
			/// and !also acts like if/else. Example: !if with a false condition sets False and
			/// emits nothing. A following true !elseif sets True and emits its command, and a later
			/// !else sets HasBeenTrue and emits nothing.
			/// </summary>
			public static string PreProcessCommand(string Command, CharacterSet CharacterSet, int Slot, bool applyftl, string ftlconditionals, bool useServerName, ref ConditionalStatus conditional)
			{
				if (string.IsNullOrEmpty(Command))
					return null;

				// Placeholder expansion runs only when the line contains '{' and a CharacterSet is
				// given.
				if (Command.IndexOf('{') >= 0)
				{
					if (CharacterSet != null)
					{
						List<CharacterSet> LinkedCharacterSets = CharacterSet.LinkedCharacterSets;

						string meserver = null;

						if (useServerName)
						{

							// Any failure reading this slot's server, such as a bad index or an
							// empty slot, simply turns server suffixes off.
							try
							{
								meserver = CharacterSet.Slots[Slot].Character.ServerName;
							}
							catch
							{
								useServerName = false;
							}
						}

						for (int i = 0; i < CharacterSet.Slots.Count; i++)
						{
							if (CharacterSet.Slots[i] == null)
								continue;
							Character a = CharacterSet.Slots[i].Character;
							if (a == null)
								continue;
							// Numbered placeholders are 1-based, so slot index 0 fills {ACCOUNT1}
							// and {SLOT1}. The closing brace keeps {SLOT1} from matching inside
							// {SLOT10}.
							Command = Command.Replace("{ACCOUNT" + (i + 1).ToString() + "}", a.AccountName);

							// A character on a different server from this slot's gets a -Server
							// suffix. Unlike GenerateConditionalsFor, this keeps any spaces in the
							// server name.
							if (useServerName && !string.IsNullOrEmpty(a.ServerName) && !a.ServerName.Equals(meserver, StringComparison.InvariantCultureIgnoreCase))
							{
								Command = Command.Replace("{SLOT" + (i + 1).ToString() + "}", a.ActualNameAutoFill + "-" + a.ServerName);
							}
							else
							{
								Command = Command.Replace("{SLOT" + (i + 1).ToString() + "}", a.ActualNameAutoFill);
							}

							if (i == Slot)
								Command = Command.Replace("{CHARACTER}", a.ActualNameAutoFill);
						}
						// {SLOT} is 1-based and {SLOTS} is the slot count, so slot index 2 of a
						// five-slot set gives 3 and 5.
						Command = Command.Replace("{CHARACTERSET}", CharacterSet.Name);
						Command = Command.Replace("{SLOT}", (Slot + 1).ToString());
						Command = Command.Replace("{SLOTS}", CharacterSet.Slots.Count.ToString());
						// Uses the local clock and the current culture's short formats, so the
						// text changes from one export to the next.
						Command = Command.Replace("{DATETIME}", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
						// These expand to text containing {FTL}, so they must run before the {FTL}
						// replacement below. Otherwise the inserted {FTL} would stay unexpanded.
						if (applyftl)
						{
							Command = Command.Replace("{TARGETHOTCHARACTER}", "/targetexact {FTL}");
							Command = Command.Replace("{ASSISTHOTCHARACTER}", "/assist {FTL}");
						}
						else
						{
							Command = Command.Replace("{TARGETHOTCHARACTER}", "/target focus");
							Command = Command.Replace("{ASSISTHOTCHARACTER}", "/assist focus");
						}
						// {FTL} stays in place when no conditionals are given. {MYFTL} and {FTLn}
						// likewise stay when the slot has no modifiers.
						if (ftlconditionals != null)
							Command = Command.Replace("{FTL}", ftlconditionals);
						{
							string r = GenerateConditionals(CharacterSet, Slot);
							if (!string.IsNullOrEmpty(r))
								Command = Command.Replace("{MYFTL}", r);
						}

						for (int i = 0; i < CharacterSet.Slots.Count; i++)
						{
							string r = GenerateConditionals(CharacterSet, i);
							if (!string.IsNullOrEmpty(r))
								Command = Command.Replace("{FTL" + (i + 1).ToString() + "}", r);
						}

						// Linked sets are numbered from 1 in LinkedCharacterSets order, so
						// {SET2SLOT3} is the third slot of the second linked set. It uses the same
						// server-suffix rule as {SLOTn}, and {SETnFTLm} gets that slot's modifier
						// bracket.
						for (int i = 0; i < LinkedCharacterSets.Count; i++)
						{
							CharacterSet cs = LinkedCharacterSets[i];
							for (int j = 0; j < cs.Slots.Count; j++)
							{
								if (cs.Slots[j] == null)
									continue;
								Character a = cs.Slots[j].Character;
								if (a == null)
									continue;

								if (useServerName && !string.IsNullOrEmpty(a.ServerName) && !a.ServerName.Equals(meserver, StringComparison.InvariantCultureIgnoreCase))
								{
									Command = Command.Replace("{SET" + (i + 1).ToString() + "SLOT" + (j + 1).ToString() + "}", a.ActualNameAutoFill + "-" + a.ServerName);
								}
								else
								{
									Command = Command.Replace("{SET" + (i + 1).ToString() + "SLOT" + (j + 1).ToString() + "}", a.ActualNameAutoFill);
								}
								string r = GenerateConditionals(cs, j);
								if (!string.IsNullOrEmpty(r))
									Command = Command.Replace("{SET" + (i + 1).ToString() + "FTL" + (j + 1).ToString() + "}", r);
							}

							Command = Command.Replace("{SET" + (i + 1).ToString() + "}", cs.Name);
							Command = Command.Replace("{SET" + (i + 1).ToString() + "SLOTS}", cs.Slots.Count.ToString());
						}
					}
				}

				string conditions;
				string actualcommand;

				// Directive prefixes match case-insensitively. A line starting with ! that matches
				// none, or whose condition cannot be split, falls through, is emitted unchanged
				// and resets conditional.
				if (Command.StartsWith("!"))
				{
					if (Command.StartsWith("!if", StringComparison.InvariantCultureIgnoreCase))
					{
						if (ParseConditional(Command.Substring(3), out conditions, out actualcommand))
						{
							if (PreProcessor.MeetsConditions(conditions, CharacterSet, Slot, applyftl))
							{
								conditional = PreProcessor.ConditionalStatus.True;
								return actualcommand;
							}
							else
							{
								conditional = PreProcessor.ConditionalStatus.False;
								return null;
							}
						}
					}
					else if (Command.StartsWith("!elseif", StringComparison.InvariantCultureIgnoreCase))
					{
						// Once a branch has run, every later !elseif in the chain is dropped
						// without evaluating its condition.
						if (conditional == PreProcessor.ConditionalStatus.HasBeenTrue)
							return null;
						if (ParseConditional(Command.Substring(7), out conditions, out actualcommand))
						{
							// The previous branch just ran, so this one is skipped and the chain
							// is marked as finished.
							if (conditional == PreProcessor.ConditionalStatus.True)
							{
								conditional = PreProcessor.ConditionalStatus.HasBeenTrue;
								return null;
							}

							if (PreProcessor.MeetsConditions(conditions, CharacterSet, Slot, applyftl))
							{
								conditional = PreProcessor.ConditionalStatus.True;
								return actualcommand;
							}
							else
							{
								conditional = PreProcessor.ConditionalStatus.False;
								return null;
							}
						}

					}
					else if (Command.StartsWith("!else if", StringComparison.InvariantCultureIgnoreCase))
					{
						// Works like !elseif. The eight-character prefix includes the space.
						if (conditional == ConditionalStatus.HasBeenTrue)
							return null;
						if (ParseConditional(Command.Substring(8), out conditions, out actualcommand))
						{
							if (conditional == PreProcessor.ConditionalStatus.True)
							{
								conditional = PreProcessor.ConditionalStatus.HasBeenTrue;
								return null;
							}

							if (PreProcessor.MeetsConditions(conditions, CharacterSet, Slot, applyftl))
							{
								conditional = PreProcessor.ConditionalStatus.True;
								return actualcommand;
							}
							else
							{
								conditional = PreProcessor.ConditionalStatus.False;
								return null;
							}
						}
					}
					else if (Command.StartsWith("!else ", StringComparison.InvariantCultureIgnoreCase))
					{
						// Only !else followed by a space reaches here. After a False branch it
						// emits Substring(6), the text after "!else ".
						switch (conditional)
						{
							case PreProcessor.ConditionalStatus.True:
							case PreProcessor.ConditionalStatus.HasBeenTrue:
								conditional = PreProcessor.ConditionalStatus.HasBeenTrue;
								return null;
							case PreProcessor.ConditionalStatus.False:
								conditional = PreProcessor.ConditionalStatus.True;
								return Command.Substring(6);
							default:
								// we ignore !elses that don't have an "if" preceeding it for whatever reason
								break;
						}
					}
					else if (Command.StartsWith("!also ", StringComparison.InvariantCultureIgnoreCase))
					{
						// !also adds lines to the branch that ran and leaves conditional at True.
						// Several !also lines can follow, and a later !else is still dropped.
						if (conditional != PreProcessor.ConditionalStatus.True)
							return null;
						return Command.Substring(6);
					}
					else if (Command.StartsWith("!rem", StringComparison.InvariantCultureIgnoreCase))
					{
						// !rem lines are dropped without touching conditional, so comments can sit
						// inside a chain.
						return null;
					}
				}


				// Any ordinary line ends the chain, so a later !else no longer follows a False
				// branch.
				conditional = PreProcessor.ConditionalStatus.None;
				return Command;


			}

			/// <summary>
			/// Joins the surviving lines with '\n'. Tabs become spaces and each line is trimmed,
			/// which also strips the '\r' of CRLF text. Lines that come back null or empty are
			/// dropped, so blank lines do not survive. MacroCommands must not be null.
			/// </summary>
			public static string PreProcessMacro(string MacroCommands, CharacterSet CharacterSet, int Slot, bool applyftl, string ftlconditionals, bool useServerName)
			{
				string s = string.Empty;

				MacroCommands = MacroCommands.Replace('\t', ' ');
				string[] lines = MacroCommands.Split('\n');
				ConditionalStatus conditional = PreProcessor.ConditionalStatus.None;
				foreach (string l in lines)
				{
					string line = l.Trim();
					string x = PreProcessCommand(line, CharacterSet, Slot, applyftl, ftlconditionals, useServerName, ref conditional);
					if (x != null)
					{
						x = x.Trim();
						if (x.Length != 0)
						{
							if (s.Length > 0)
								s += "\n";
							s += x;
						}
					}
				}
				return s;
			}

		}

		#endregion

	}
}

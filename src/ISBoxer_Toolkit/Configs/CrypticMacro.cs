/*
 * Holds one named macro with its command text, an optional key combination and a description, and
 * turns the command text into a single export line. The text is first run through the macro
 * preprocessor for a given character set and slot, then its line breaks are joined with "$$".
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace ISBoxer_Toolkit.Configs {
	public class CrypticMacro {
		public CrypticMacro() {
			this.Description = string.Empty;
		}
		/// <summary>
		/// Copies the string fields and builds a new FullISKeyCombo from the source's combo, so the
		/// two macros do not hold the same combo object.
		/// </summary>
		public CrypticMacro(CrypticMacro copyfrom) {
			Copy(copyfrom);
		}
		private void Copy(CrypticMacro copyfrom) {
			if (copyfrom==null) {
				return;
			}
			this.MacroCommands = copyfrom.MacroCommands;
			this.Name = copyfrom.Name;
			this.Description = copyfrom.Description;
			if (copyfrom.Combo!=null) {
				this.Combo = new FullISKeyCombo(copyfrom.Combo);
			}
		}
		[System.ComponentModel.DefaultValue(null)]
		public string MacroCommands {
			get;
			set;
		}
		/// <summary>
		/// Serialized to XML under the element name ColloquialName rather than Name.
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName="ColloquialName")]
		public string Name {
			get;
			set;
		}
		public FullISKeyCombo Combo {
			get;
			set;
		}
		[System.ComponentModel.DefaultValue("")]
		public string Description { get; set; }
		public override string ToString() {
			return this.Name;
		}
        
        /// <summary>
        /// Line endings are normalised before joining. For "a\r\nb", trimming leaves it as is, "\r"
        /// becomes "\n" giving "a\n\nb", the doubled break collapses to "a\nb", and the result is
        /// "a$$b".
        /// </summary>
        public static string GetCrypticMacroText(string exception_identifier, string MacroCommands, CharacterSet CharacterSet, int Slot) {
			MacroCommands = WoWMacro.PreProcessor.PreProcessMacro(MacroCommands, CharacterSet, Slot, false, string.Empty, false);
			string text = string.Empty;
			text += MacroCommands.Trim();
			text = text.Replace("\r", "\n");
			text = text.Replace("\n\n", "\n");
			text = text.Replace("\n", "$$");
            return text;
        }
        public string GetCrypticMacroText(string exception_identifier, CharacterSet CharacterSet, int Slot) {
			return GetCrypticMacroText(exception_identifier, this.MacroCommands, CharacterSet, Slot);
        }
	}
}

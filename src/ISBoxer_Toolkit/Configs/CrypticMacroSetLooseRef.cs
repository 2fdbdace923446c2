/*
 * Refers to a macro set by name and resolves it against Program.ToolkitProfile on first access,
 * caching the set it finds. Only the name is serialized; once the set is resolved, its current
 * name is reported, so a rename carries through.
 */
namespace ISBoxer_Toolkit.Configs {
	public class CrypticMacroSetLooseRef : ISBoxerLooseRef, IDescribable {
		public CrypticMacroSetLooseRef() {

		}
		public CrypticMacroSetLooseRef(CrypticMacroSetLooseRef copyfrom) {
			Copy(copyfrom);
		}
		protected string _CrypticMacroSetString = null;
		protected CrypticMacroSet _CrypticMacroSet = null;

		/// <summary>
		/// The set is assigned first because assigning a null set clears the name. The name is then
		/// taken from the source, so a name that does not resolve is still copied.
		/// </summary>
		public void Copy(CrypticMacroSetLooseRef copyfrom) {
			if (copyfrom==null) {
				return;
			}
			this.CrypticMacroSet = copyfrom.CrypticMacroSet;
			this._CrypticMacroSetString = copyfrom.CrypticMacroSetString;
		}

		[System.ComponentModel.DefaultValue(null)]
		public string CrypticMacroSetString {
			get { return (this._CrypticMacroSet==null) ? this._CrypticMacroSetString : this._CrypticMacroSet.Name; }
			set { this._CrypticMacroSetString = value; }
		}

		[System.Xml.Serialization.XmlIgnore]
		public CrypticMacroSet CrypticMacroSet {
			get {
				// A failed lookup leaves the field null, so later reads retry.
				if (this._CrypticMacroSet==null && this._CrypticMacroSetString!=null) {
					this._CrypticMacroSet = ISBoxer_Toolkit.Program.ToolkitProfile.FindCrypticMacroSet(this._CrypticMacroSetString);
				}
				return this._CrypticMacroSet;
			}
			set {
				this._CrypticMacroSet = value;
				if (value==null) {
					this._CrypticMacroSetString = null;
				}
			}
		}
		public void Resolve() {
			if (this.CrypticMacroSet!=null) {
				this.CrypticMacroSet.GetType();
			}
		}
		/// <summary>
		/// Two references are equal when their names match under ordinal, case-sensitive string
		/// comparison; List.Remove in CrypticMacroSet relies on this.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj==this) return true;
			CrypticMacroSetLooseRef mklr = obj as CrypticMacroSetLooseRef;
			if (mklr==null) return false;
			return (this.CrypticMacroSetString==mklr.CrypticMacroSetString);
		}
		public override string ToString() {
			return this.CrypticMacroSetString;
		}
		public string Description {
			get {
				if (this.CrypticMacroSet==null) return null;
				return this.CrypticMacroSet.Description;
			}
		}
	}
}

/*
 * References a macro by its set's name and its own name, resolving each name to an object on first
 * access and caching it. The set half is delegated to an embedded set reference that looks the set
 * up in the toolkit profile, and the macro is then found by name inside that set, so a macro
 * resolves only once its set does. The string properties are what XML stores, while the object
 * properties are ignored by XML.
 */
namespace ISBoxer_Toolkit.Configs {
	public class CrypticMacroLooseRef : ISBoxerLooseRef, IDescribable {
		public CrypticMacroLooseRef() {

		}
		public CrypticMacroLooseRef(CrypticMacroLooseRef copyfrom) {
			Copy(copyfrom);
		}
		/// <summary>
		/// Reading the source's object properties resolves its names, and a value is copied only
		/// when it resolves, so a name that finds nothing in the source leaves this reference
		/// unchanged.
		/// </summary>
		public void Copy(CrypticMacroLooseRef copyfrom) {
			if (copyfrom==null) {
				return;
			}
			if (copyfrom.CrypticMacroSet!=null) {
				this.CrypticMacroSet = copyfrom.CrypticMacroSet;
			}
			if (copyfrom.CrypticMacro!=null) {
				this.CrypticMacro = copyfrom.CrypticMacro;
			}
		}

		protected string _CrypticMacroString = null;
		protected CrypticMacro _CrypticMacro = null;
		/// <summary>
		/// Created with the object so the set properties below can delegate to it without null
		/// checks.
		/// </summary>
		protected CrypticMacroSetLooseRef _CrypticMacroSetLooseRef = new CrypticMacroSetLooseRef();
		
		/// <summary>
		/// Compares resolved objects by identity, which forces both sides to resolve; two
		/// references whose names find nothing compare equal because both sides are null.
		/// </summary>
		public bool Equals(CrypticMacroLooseRef mklr) {
			return mklr!=null && object.ReferenceEquals(this.CrypticMacroSet, mklr.CrypticMacroSet) && object.ReferenceEquals(this.CrypticMacro, mklr.CrypticMacro);
		}

		/// <summary>
		/// Orders by set name, then by macro name; a null other makes this compare greater.
		/// </summary>
		public int CompareTo( CrypticMacroLooseRef other ) {
			if (other==null) {
				return 1;
			}
			int n = System.String.Compare(this.CrypticMacroSetString, other.CrypticMacroSetString);
			if (n!=0) return n;
			return System.String.Compare(this.CrypticMacroString, other.CrypticMacroString);
		}

		[System.ComponentModel.DefaultValue(null)]
		public string CrypticMacroSetString {
			get { return this._CrypticMacroSetLooseRef.CrypticMacroSetString; }
			set { this._CrypticMacroSetLooseRef.CrypticMacroSetString = value; }
		}

		[System.Xml.Serialization.XmlIgnore]
		public CrypticMacroSet CrypticMacroSet {
			get { return this._CrypticMacroSetLooseRef.CrypticMacroSet; }
			set { this._CrypticMacroSetLooseRef.CrypticMacroSet = value; }
		}

		[System.ComponentModel.DefaultValue(null)]
		public string CrypticMacroString {
			// Once resolved, the macro's current Name is returned, so a renamed macro is saved
			// under its new name; the stored string is used only while no object is held.
			get { return (this._CrypticMacro==null) ? this._CrypticMacroString : this._CrypticMacro.Name; }
			set { this._CrypticMacroString = value; }
		}

		[System.Xml.Serialization.XmlIgnore]
		public CrypticMacro CrypticMacro {
			get {
				// The lookup needs both a stored name and a resolvable set; a failed lookup leaves
				// the field null, so the next read tries again.
				if (this._CrypticMacro==null && this._CrypticMacroString!=null && this.CrypticMacroSet!=null) {
					this._CrypticMacro = this.CrypticMacroSet.FindCrypticMacro(this._CrypticMacroString);
				}
				return this._CrypticMacro;
			}
			set {
				this._CrypticMacro = value;
				// Clearing the macro also clears its name, so the getter does not look it up
				// again.
				if (value==null) {
					this._CrypticMacroString = null;
				}
			}
		}
		
		/// <summary>
		/// Reading each property triggers its lazy lookup; the GetType calls only touch the result.
		/// </summary>
		public void Resolve() {
			if (this.CrypticMacroSet!=null) {
				this.CrypticMacroSet.GetType();
			}
			if (this.CrypticMacro!=null) {
				this.CrypticMacro.GetType();
			}
		}
		public override string ToString() {
			string s = string.Empty;
			if (this.CrypticMacro!=null) {
				s += this.CrypticMacro.ToString() + " in ";
			} else {
				s += "<NO WOW MACRO> in ";
			}
			if (this.CrypticMacroSet!=null) {
				s += this.CrypticMacroSet.ToString() + " Cryptic Macro Set";
			} else {
				s += "<NO WOW MACRO SET>";
			}
			return s;
		}
		public string Description {
			get {
				if (this.CrypticMacro==null) return null;
				return this.CrypticMacro.Description;
			}
		}
	}
}

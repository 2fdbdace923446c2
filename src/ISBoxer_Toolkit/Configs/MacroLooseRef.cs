/*
 * Holds references by name to a WoW macro set, or to one macro inside a set, and resolves them
 * lazily to the live objects. Each reference keeps a name string, which is what gets serialized,
 * plus a cached object that is XmlIgnore. The string getter prefers the cached object's current
 * name, and the object getter looks the name up the first time it is read. WoWMacroLooseRef owns a
 * private WoWMacroSetLooseRef and resolves its macro only once that set resolves, because the
 * macro is searched for inside the set.
 */
using System;
using System.ComponentModel;
using ISBoxer_Toolkit.Utils;

namespace ISBoxer_Toolkit.Configs
{
    public class WoWMacroSetLooseRef : ISBoxerLooseRef, IDescribable
    {
        public WoWMacroSetLooseRef() { }
        public WoWMacroSetLooseRef(WoWMacroSetLooseRef copyfrom)
        {
            this.Copy(copyfrom);
        }

        private string _WoWMacroSetString;
        [DefaultValue(null)]
        public string WoWMacroSetString
        {
            get
            {
                // Once resolved, the live set's name wins over the stored string, so renaming the
                // set shows up when this reference is saved again.
                if (null != this._WoWMacroSet) return this._WoWMacroSet.Name;
                return this._WoWMacroSetString;
            }
            set { this._WoWMacroSetString = value; }
        }
        private WoWMacroSet _WoWMacroSet;
        [System.Xml.Serialization.XmlIgnore]
        public WoWMacroSet WoWMacroSet
        {
            get
            {
                // A failed lookup leaves the cache null, so each later read searches the profile
                // again.
                if (null == this._WoWMacroSet && null != this._WoWMacroSetString)
                    this._WoWMacroSet = Program.ToolkitProfile.FindWoWMacroSet(this._WoWMacroSetString);
                return this._WoWMacroSet;
            }
            set
            {
                this._WoWMacroSet = value;
                // Clearing the object also clears the name, so the reference becomes empty instead
                // of falling back to the old name.
                if (null == value) this._WoWMacroSetString = null;
            }
        }

        public void Copy(WoWMacroSetLooseRef copyfrom)
        {
            if (null == copyfrom) return;
            // Order matters here: a null object wipes the string, and the next line restores it
            // from the source. Reading copyfrom.WoWMacroSet also runs the source's own lookup.
            this.WoWMacroSet = copyfrom.WoWMacroSet;
            this.WoWMacroSetString = copyfrom.WoWMacroSetString;
        }

        public void Resolve()
        {
            // Reading the WoWMacroSet property runs the lazy lookup, so after this call the set
            // object is cached whenever its name can be found.
            if (null != this.WoWMacroSet)
            {
                System.Type x = this.WoWMacroSet.GetType();
            }
        }

        public override string ToString()
        {
            return this.WoWMacroSetString;
        }

        public override bool Equals(object obj)
        {
            if (obj == this) return true;
            WoWMacroSetLooseRef mklr = obj as WoWMacroSetLooseRef;
            if (null == mklr) return false;
            // Compares the names the getter reports, case-sensitively, so an unresolved reference
            // equals a resolved one that has the same name.
            return this.WoWMacroSetString == mklr.WoWMacroSetString;
        }

        public string Description
        {
            get
            {
                if (null == this.WoWMacroSet) return null;
                return this.WoWMacroSet.Description;
            }
        }
    }

    public class WoWMacroLooseRef : ISBoxerLooseRef, IDescribable
    {
        public WoWMacroLooseRef() { }
        public WoWMacroLooseRef(WoWMacroLooseRef copyfrom)
        {
            this.Copy(copyfrom);
        }

        private string _WoWMacroString;
        [DefaultValue(null)]
        public string WoWMacroString
        {
            get
            {
                if (null != this._WoWMacro) return this._WoWMacro.Name;
                return this._WoWMacroString;
            }
            set { this._WoWMacroString = value; }
        }
        private WoWMacro _WoWMacro;
        [System.Xml.Serialization.XmlIgnore]
        public WoWMacro WoWMacro
        {
            get
            {
                // The macro can only be found after the set resolves, and reading WoWMacroSet here
                // triggers that lookup as well.
                if (null == this._WoWMacro && null != this._WoWMacroString && null != this.WoWMacroSet)
                    this._WoWMacro = this.WoWMacroSet.FindWoWMacro(this._WoWMacroString);
                return this._WoWMacro;
            }
            set
            {
                this._WoWMacro = value;
                if (null == value) this._WoWMacroString = null;
            }
        }
        /// <summary>
        /// Always allocated, so the set accessors below never dereference null; it carries the set
        /// half of this reference.
        /// </summary>
        private WoWMacroSetLooseRef _WoWMacroSetLooseRef = new WoWMacroSetLooseRef();
        [DefaultValue(null)]
        public string WoWMacroSetString
        {
            get { return this._WoWMacroSetLooseRef.WoWMacroSetString; }
            set { this._WoWMacroSetLooseRef.WoWMacroSetString = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public WoWMacroSet WoWMacroSet
        {
            get { return this._WoWMacroSetLooseRef.WoWMacroSet; }
            set { this._WoWMacroSetLooseRef.WoWMacroSet = value; }
        }

        public bool Equals(WoWMacroLooseRef mklr)
        {
            if (null == mklr) return false;
            // Unlike CompareTo, which uses names, this overload reads both resolved properties on
            // each side, which runs their lookups, and compares them with ==.
            return (this.WoWMacroSet == mklr.WoWMacroSet && this.WoWMacro == mklr.WoWMacro);
        }

        public int CompareTo(WoWMacroLooseRef other)
        {
            if (null == other) return 1;
            // Orders by set name and then by macro name using string.Compare, where a null string
            // sorts before any non-null one.
            int rv = string.Compare(this.WoWMacroSetString, other.WoWMacroSetString);
            if (0 != rv) return rv;
            return string.Compare(this.WoWMacroString, other.WoWMacroString);
        }

        public void Copy(WoWMacroLooseRef copyfrom)
        {
            if (null == copyfrom) return;
            // The set half is copied first because the macro lookup depends on the set.
            this._WoWMacroSetLooseRef.Copy(copyfrom._WoWMacroSetLooseRef);
            this.WoWMacro = copyfrom.WoWMacro;
            this.WoWMacroString = copyfrom.WoWMacroString;
        }

        public void Resolve()
        {
            if (null != this.WoWMacroSet)
            {
                System.Type x = this.WoWMacroSet.GetType();
            }

            if (null != this.WoWMacro)
            {
                System.Type x = this.WoWMacro.GetType();
            }
        }

        public override string ToString()
        {
            // Builds "macro in set WoW Macro Set", where the set text is its Name. Placeholders
            // stand in for a part that does not resolve.
            string s = string.Empty;
            if (null != this.WoWMacro)
                s += this.WoWMacro.ToString() + " in ";
            else
                s += "<NO WOW MACRO> in ";
            if (null != this.WoWMacroSet)
                s += this.WoWMacroSet.ToString() + " WoW Macro Set";
            else
                s += "<NO WOW MACRO SET>";
            return s;
        }

        public string Description
        {
            get
            {
                // Null while the macro is unresolved.
                if (null == this.WoWMacro) return null;
                return this.WoWMacro.Description;
            }
        }
    }
}

/*
 * Holds the configuration records for variable keystrokes and virtual files, which are serialized
 * to XML, copied, merged into Program.ToolkitProfile on import and turned into Setting objects.
 * Both importable types run OnImported against the profile's lists to decide whether an incoming
 * item is added, merged or dropped. VirtualFileTarget stores only a virtual file's name when
 * serialized and looks the object up in the profile by that name on first access.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ISBoxer_Toolkit.Configs
{ 
	public class VariableKeystrokeInstance : INamed
	{
		public VariableKeystrokeInstance() { }
		//copy con
		public VariableKeystrokeInstance(VariableKeystrokeInstance copyfrom){ Copy(copyfrom); }
		/// <summary>
		/// When the source has no Combo, this instance keeps its own Combo rather than clearing it;
		/// a present Combo is copied into a new FullISKeyCombo.
		/// </summary>
		public void Copy(VariableKeystrokeInstance copyfrom)
		{
			if (copyfrom == null) { return; }
			Name = copyfrom.Name;
			if (copyfrom.Combo != null) { Combo = new FullISKeyCombo(copyfrom.Combo); }
		}

        /// <summary>
        /// Orders instances by Name using string.CompareTo, which is culture-sensitive rather than
        /// ordinal.
        /// </summary>
        public int CompareTo(VariableKeystrokeInstance other)
        {
            return Name.CompareTo(other.Name);
        }

		//XmlElements
        public string Name { get; set; }
        public FullISKeyCombo Combo { get; set; }



        //GenerateInnerSpaceSetting
        public Setting GenerateInnerSpaceSetting()
        {
            // A missing or invalid combo is still emitted, with the literal value "NONE", so the
            // setting always exists under this Name.
            if (FullISKeyCombo.IsNullOrInvalid(Combo)) { return new Setting(Name, "NONE"); }
            else { return new Setting(Name, Combo.NumericCombo); }
        }

	}

	public class VariableKeystroke : IDescribable, INamed, IImportable
	{
		/// <summary>
		/// Starting these at "" matches their [DefaultValue("")], so XmlSerializer leaves an
		/// untouched field out of the output.
		/// </summary>
		public VariableKeystroke() 
		{
            Category = string.Empty;
            SubCategory = string.Empty;
            Description = string.Empty;
		}
		//copy con
		public VariableKeystroke(VariableKeystroke copyfrom) { Copy(copyfrom); }
		public void Copy(VariableKeystroke copyfrom)
		{
			if (copyfrom == null) { return; }
			Name = copyfrom.Name;
			Category = copyfrom.Category;
			SubCategory = copyfrom.SubCategory;
			Description = copyfrom.Description;
            // The combo is rebuilt as a new FullISKeyCombo, and a null source clears any existing
            // value.
            if (copyfrom.DefaultValue != null) { DefaultValue = new FullISKeyCombo(copyfrom.DefaultValue); }
            else { DefaultValue = null; }
		}

		//XmlElements
		public string Name { get; set; }
        [DefaultValue("")]
		public string Category { get; set; }
        [DefaultValue("")]
		public string SubCategory { get; set; }
        [DefaultValue("")]
		public string Description { get; set; }
        public FullISKeyCombo DefaultValue { get; set; }



        //GenerateInnerSpaceSetting
        public Setting GenerateInnerSpaceSetting()
        {
            // The result is the derived VariableKeystrokeSetting, which also carries Category,
            // SubCategory and Description as XML attributes.
            return new VariableKeystrokeSetting(this);
        }
        public class VariableKeystrokeSetting : Setting
        {
            [XmlAttribute]
            public string Category;
            [XmlAttribute]
            public string SubCategory;
            [XmlAttribute]
            public string Description;
            public VariableKeystrokeSetting() { }
            public VariableKeystrokeSetting(VariableKeystroke vk)
            {
                // Value is assigned only for a valid default combo; otherwise it stays at whatever
                // the base Setting gives it.
                if (!FullISKeyCombo.IsNullOrInvalid(vk.DefaultValue)) { Value = vk.DefaultValue.NumericCombo; }
                Name = vk.Name;
                Category = vk.Category;
                SubCategory = vk.SubCategory;
                Description = vk.Description;
            }
        }


        //On Conflict
        public bool OnImported()
        {
            // The loop repeats the lookup after a rename, so the new name is checked for a clash
            // as well. Example: importing "Jump" while "Jump" exists with another Description
            // opens the dialog; renaming it to "Jump2" then adds it if "Jump2" is free.
            while (true)
            {
                VariableKeystroke towrite = Program.ToolkitProfile.FindVariableKeystroke(Name);
                if (towrite == null)
                {
                    Program.ToolkitProfile.VariableKeystrokes.Add(this);
                    return true;
                }
                else if (towrite.Category == Category && towrite.SubCategory == SubCategory && towrite.Description == Description)
                {
                    return true;
                }
                using (Forms.ImportConflict renamedlg = new Forms.ImportConflict(Localizers.Terms.VariableKeystroke, Name))
                {
                renamedlg.ShowDialog();
                switch (renamedlg.Resolution)
                {
                    case Forms.ImportConflict.ImportResolution.Rename:
                        Name = renamedlg.NewName;
                        continue;
                    case Forms.ImportConflict.ImportResolution.Replace:
                        // Replace overwrites the existing profile object in place, so references
                        // held to it elsewhere see the imported values.
                        towrite.Copy(this);
                        return true;
                    case Forms.ImportConflict.ImportResolution.Skip:
                        return true;
                    case Forms.ImportConflict.ImportResolution.Stop:
                        // Returning false tells the caller to stop importing.
                        return false;
                    default:
                        // Any other resolution reopens the dialog for the same name.
                        continue;
                }
                }
            }
        }


        //ToString
        public override string ToString() {
            return Name;
        }

	}
	
	public class VirtualFile : IDescribable, INamed, IImportable
	{
		public VirtualFile() 
		{
            Description = string.Empty;
		}
		//copy con
        public VirtualFile(VirtualFile copyfrom) { Copy(copyfrom); }
        /// <summary>
        /// Copies only Name and Description.
        /// </summary>
        private void Copy(VirtualFile copyfrom)
		{
			if (copyfrom == null) { return; }
			Name = copyfrom.Name;
			Description = copyfrom.Description;
		}

		//XmlElements
		public string Name { get; set; }
        [DefaultValue("")]
		public string Description { get; set; }


        //Store:
        public bool Store(string filename)
        {
            return (Utils.Box.BoxObject(this).Store(filename));
        }

        //on conflict
        public bool OnImported()
        {
            // A name that is already present keeps the existing entry and discards the incoming
            // one. Both branches return true.
            if (Program.ToolkitProfile.FindVirtualFile(Name) != null) { return true; }
            else { Program.ToolkitProfile.VirtualFiles.Add(this); return true; }
        }
    }

	public class VirtualFileTarget 
	{
		//front-end to xml
		private VirtualFile _VirtualFile;
		/// <summary>
		/// This name is used for the lookup when _VirtualFile has not been resolved yet, for
		/// example right after deserialization.
		/// </summary>
		private string _VirtualFileString;//holds string version on serialize
		public string Filename;
		public VirtualFileTarget(){}
		public VirtualFileTarget(VirtualFile vf, Character c, string autoconfig_filename) { VirtualFile = vf; AutoConfigure(c, autoconfig_filename); }
		public VirtualFileTarget(VirtualFile vf, CharacterSet cset, string autoconfig_filename) { VirtualFile = vf; AutoConfigure(cset, autoconfig_filename); }
		public VirtualFileTarget(VirtualFileTarget copyfrom) { 
			if (copyfrom == null) { return; }
			// Reading VirtualFile here triggers the name lookup, and the copy then shares the same
			// VirtualFile object.
			VirtualFile = copyfrom.VirtualFile;
			Filename = copyfrom.Filename;
		}
		public void DelayedLoad()
		{
			// Reading the property forces the lazy lookup; the GetType result itself is not used.
			if (VirtualFile != null) { VirtualFile.GetType(); }
		}

		public bool AutoConfigure(CharacterSet cset, string filename)
		{
			// The other AutoConfigure follows the same steps, keyed by a Character's name.
			if (String.IsNullOrEmpty(filename)) { return false; }
			//special case battle.net registry
			if (filename == @"Software/Blizzard Entertainment/Battle.net/")
			{
				// This one exact path is not suffixed but redirected to a separate base path with
				// the set's name as a subfolder.
				Filename = @"Software/Blizzard Entertainment/Battle.net-ISBoxer/" + cset.Name + "/";
				
				return true;
			}
			else
			{
				int extpos;
				// Examples with a set named "T": "a.ini" gives "a-T.ini"; "dir/" splits at its
				// trailing slash and gives "dir-T/"; "readme" has no dot and gives "readme-T";
				// ".cfg" has its dot at position 0 and gives ".cfg-T".
				if (filename.EndsWith("/")) { extpos = filename.LastIndexOf('/'); }
				else { extpos = filename.LastIndexOf('.'); }
				if(extpos <= 0)
				{
					Filename = filename + "-" + cset.Name;
					return true;
				}
				else
				{
					Filename = filename.Substring(0, extpos) + "-" + cset.Name + filename.Substring(extpos);
					return true;
				}
			}
		}

		public bool AutoConfigure(Character c, string filename)
		{
			if (String.IsNullOrEmpty(filename)) { return false; }
			//special case battle.net registry
			if (filename == @"Software/Blizzard Entertainment/Battle.net/")
			{
				Filename = @"Software/Blizzard Entertainment/Battle.net-ISBoxer/" + c.Name + "/";

				return true;
			}
			else
			{
				int extpos;
				if (filename.EndsWith("/")) { extpos = filename.LastIndexOf('/'); }
				else { extpos = filename.LastIndexOf('.'); }
				if(extpos <= 0)
				{
					Filename = filename + "-" + c.Name;
					return true;
				}
				else
				{
					Filename = filename.Substring(0, extpos) + "-" + c.Name + filename.Substring(extpos);
					return true;
				}
			}
		}
		
		[XmlIgnore]
		public VirtualFile VirtualFile { 
			get { 
				// If the name is not found, the result stays null and the lookup runs again on the
				// next read.
				if (_VirtualFile == null && _VirtualFileString != null) { _VirtualFile = Program.ToolkitProfile.FindVirtualFile(_VirtualFileString); }
				return _VirtualFile; 
			} 
			set { 
				_VirtualFile = value;
				// Clearing the name as well stops a later read from finding the old file again by
				// its stale name.
				if (value == null) { _VirtualFileString = null; }
			} 
		}
        [DefaultValue(null)]
		public string VirtualFileString { get { if (_VirtualFile != null) { return _VirtualFile.Name; } return _VirtualFileString; } set { _VirtualFileString = value; } }

		public override string ToString()
		{
			return VirtualFileString;
		}
	}
}

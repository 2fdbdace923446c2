/*
 * Pairs a source Mapped Key with a destination Mapped Key through two loose references, each
 * naming a key map and a mapped key. Copy builds new references so copies do not share them, and
 * DelayedLoad resolves both once the configuration is loaded. CompareTo orders pairs by source,
 * then by destination, and GetSetting flattens the pair into four string attributes for export.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Configs.KeyMaps
{
    public class VirtualMappedKey
    {
        public VirtualMappedKey() { }
        //copy con
        public VirtualMappedKey(VirtualMappedKey copyfrom) { Copy(copyfrom); }
        public void Copy(VirtualMappedKey copyfrom)
        {
            // A null source leaves this object unchanged.
            if (copyfrom == null) { return; }
            if (copyfrom.FromMappedKey != null) { FromMappedKey = new MappedKeyLooseRef(copyfrom.FromMappedKey); }
            if (copyfrom.ToMappedKey != null) { ToMappedKey = new MappedKeyLooseRef(copyfrom.ToMappedKey); }
        }
        public void DelayedLoad()
        {
            if (FromMappedKey != null) { FromMappedKey.Resolve(); }
            if (ToMappedKey != null) { ToMappedKey.Resolve(); }
        }
        //CompareTo
        public int CompareTo(VirtualMappedKey other)
        {
            // If both sources are the same reference, including both null, the comparison moves on
            // to ToMappedKey. Otherwise the source decides on its own, and a null source sorts
            // before a set one.
            if (!object.ReferenceEquals(FromMappedKey, other.FromMappedKey))
            {
                if (other.FromMappedKey == null)
                {
                    if (FromMappedKey != null) { return 1; }
                    else { return -1; }
                }
                if (FromMappedKey == null) { return -1; }
                return FromMappedKey.CompareTo(other.FromMappedKey);
            }
            else
            {
                // The destination is compared the same way; when both parts are the same
                // references, or both are null, the result is 0.
                if (!object.ReferenceEquals(ToMappedKey, other.ToMappedKey))
                {
                    if (other.ToMappedKey == null)
                    {
                        if (ToMappedKey != null) { return 1; }
                        else { return -1; }
                    }
                    if (ToMappedKey == null) { return -1; }
                    return ToMappedKey.CompareTo(other.ToMappedKey);
                }
            }
            return 0;
        }
        [DefaultValue(null)]
        public MappedKeyLooseRef FromMappedKey{ get; set; }
        [DefaultValue(null)]
        public MappedKeyLooseRef ToMappedKey{ get; set; }
        /// <summary>
        /// True when there is no source or the source reference has no KeyMap; the destination
        /// plays no part.
        /// </summary>
        [XmlIgnore]
        public bool IsEmpty { get { if (FromMappedKey == null || FromMappedKey.KeyMap == null) { return true; } return false; } }

        //for serialization in the global matrix
        public VirtualMappedKeySetting GetSetting() { return new VirtualMappedKeySetting(this); }
        /// <summary>
        /// Export form of the pair. The source's key map and mapped key names are read without a
        /// null check, so this needs FromMappedKey to be set. A missing destination leaves both To
        /// attributes null.
        /// </summary>
        public class VirtualMappedKeySetting : Setting
        {
            [XmlAttribute]
            public string FromKeyMap;
            [XmlAttribute]
            public string FromMappedKey;
            [XmlAttribute]
            public string ToKeyMap;
            [XmlAttribute]
            public string ToMappedKey;
            public VirtualMappedKeySetting(){}
            public VirtualMappedKeySetting(VirtualMappedKey vmk)
            {
                FromKeyMap = vmk.FromMappedKey.KeyMapString;
                FromMappedKey = vmk.FromMappedKey.MappedKeyString;
                ToKeyMap = vmk.ToMappedKey != null ? vmk.ToMappedKey.KeyMapString : null;
                ToMappedKey = vmk.ToMappedKey != null ? vmk.ToMappedKey.MappedKeyString : null;
            }
        }
    }
}

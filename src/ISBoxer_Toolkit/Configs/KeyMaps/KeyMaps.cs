/*
 * Holds key-modifier state for key maps. NullableBool wraps a bool so that a missing (null) value
 * can be told apart from an explicit false, and its static helpers make that distinction.
 * FTLModifierSet keeps separate left and right Alt, Ctrl and Shift flags. It can be built by
 * copying another set, from a FullModifierKeys bit mask, or from a list of FTLModifierEnum values.
 * Modify ORs the flags back into a mask, with left flags mapping to the plain Alt, Ctrl and Shift
 * bits and right flags to the Right bits.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Configs.KeyMaps
{
    public class NullableBool {
        public NullableBool() { }
        public NullableBool(NullableBool copyfrom) { Value = copyfrom.Value; }
        [DefaultValue(false)]
        public bool Value { get; set; }
        /// <summary>
        /// Null counts as false here, so a null argument returns true, while IsFalse returns false
        /// for the same null.
        /// </summary>
        public static bool IsNullOrFalse(NullableBool nb) {
            return (nb == null || nb.Value == false);
        }
        public static bool IsFalse(NullableBool nb) {
            return (nb != null && nb.Value == false);
        }
        public static bool IsTrue(NullableBool nb) {
            return (nb != null && nb.Value == true);
        }
    }
    public class FTLModifierSet {
        public FTLModifierSet() { }
        public FTLModifierSet(FTLModifierSet copyfrom) {
            if (copyfrom == null) return;//No real point copying nulls
            LAlt = copyfrom.LAlt;
            RAlt = copyfrom.RAlt;
            LCtrl = copyfrom.LCtrl;
            RCtrl = copyfrom.RCtrl;
            LShift = copyfrom.LShift;
            RShift = copyfrom.RShift;
        }
        /// <summary>
        /// Each set bit switches its flag on, and unset bits leave the flag at its default false.
        /// </summary>
        public FTLModifierSet(FullISKeyCombo.FullModifierKeys mods) {
            if ((mods & FullISKeyCombo.FullModifierKeys.Alt) != 0) LAlt = true;
            if ((mods & FullISKeyCombo.FullModifierKeys.RightAlt) != 0) RAlt = true;
            if ((mods & FullISKeyCombo.FullModifierKeys.Ctrl) != 0) LCtrl = true;
            if ((mods & FullISKeyCombo.FullModifierKeys.RightCtrl) != 0) RCtrl = true;
            if ((mods & FullISKeyCombo.FullModifierKeys.Shift) != 0) LShift = true;
            if ((mods & FullISKeyCombo.FullModifierKeys.RightShift) != 0) RShift = true;
        }
        public FTLModifierSet(List<FTLModifierEnum> mods) {
            ApplyMods(mods);
        }
        /// <summary>
        /// Only adds bits and never clears any: for example, an input of Shift with LCtrl true
        /// returns Shift | Ctrl.
        /// </summary>
        public FullISKeyCombo.FullModifierKeys Modify(FullISKeyCombo.FullModifierKeys in_mods) {
            if (LAlt == true) in_mods |= FullISKeyCombo.FullModifierKeys.Alt;
            if (RAlt == true) in_mods |= FullISKeyCombo.FullModifierKeys.RightAlt;
            if (LCtrl == true) in_mods |= FullISKeyCombo.FullModifierKeys.Ctrl;
            if (RCtrl == true) in_mods |= FullISKeyCombo.FullModifierKeys.RightCtrl;
            if (LShift == true) in_mods |= FullISKeyCombo.FullModifierKeys.Shift;
            if (RShift == true) in_mods |= FullISKeyCombo.FullModifierKeys.RightShift;
            return in_mods;
        }
        /// <summary>
        /// Additive: flags already true stay true, duplicate entries do nothing more, and values
        /// outside the six cases are ignored.
        /// </summary>
        public void ApplyMods(List<FTLModifierEnum> mods) {
            if (mods == null) return;
            foreach (FTLModifierEnum mod in mods) {
                switch (mod) {
                    case FTLModifierEnum.LAlt: LAlt = true; break;
                    case FTLModifierEnum.RAlt: RAlt = true; break;
                    case FTLModifierEnum.LCtrl: LCtrl = true; break;
                    case FTLModifierEnum.RCtrl: RCtrl = true; break;
                    case FTLModifierEnum.LShift: LShift = true; break;
                    case FTLModifierEnum.RShift: RShift = true; break;
                }
            }
        }
        [DefaultValue(false)]
        public bool LAlt { get; set; }
        [DefaultValue(false)]
        public bool RAlt { get; set; }
        /// <summary>
        /// Read-only view that is true if either side is set; change LAlt or RAlt to alter it.
        /// </summary>
        public bool Alt { 
            get { return LAlt || RAlt; } 
        }
        [DefaultValue(false)]
        public bool LShift { get; set; }
        [DefaultValue(false)]
        public bool RShift { get; set; }
        public bool Shift {
            get { return LShift || RShift; } 
        }
        [DefaultValue(false)]
        public bool LCtrl { get; set; }
        [DefaultValue(false)]
        public bool RCtrl { get; set; }
        public bool Ctrl {
            get { return LCtrl || RCtrl; } 
        }
    }
}

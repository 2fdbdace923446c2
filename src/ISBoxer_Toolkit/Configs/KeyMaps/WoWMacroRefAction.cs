/*
 * Defines a mapped-key action that triggers a named WoW macro on a target by exporting it as a
 * keystroke. The action holds a loose reference to the macro and its set, a round-robin flag and
 * modifier options. GetSetting reads the macro's key combo and emits a keystroke setting with that
 * combo's numeric value, so the exported action is a plain keystroke rather than its own action
 * type.
 */
namespace ISBoxer_Toolkit.Configs.KeyMaps {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ISBoxer_Toolkit.Configs.MenuMan;
    using ISBoxer_Toolkit.Pages;
    using ISBoxer_Toolkit.Pages.MappedKeyActions;
    using ISBoxer_Toolkit.TreeNodes;

    public class WoWMacroRefAction : MappedKeyAction, IHasATarget {
        public WoWMacroRefAction() {
            this.WoWMacro = new WoWMacroLooseRef();
            this.UseCustomModifiers = new FTLModifierSet();
            this.Target = "self";
        }

        public WoWMacroRefAction(WoWMacroRefAction copyfrom) {
            // A null source leaves every property at its type default: null references and false
            // flags, not the values the parameterless constructor sets.
            if (copyfrom == null) { return; }
            this.Target = copyfrom.Target;
            // WoWMacro is copied only when present, so a source without one yields a copy whose
            // WoWMacro is null.
            if (copyfrom.WoWMacro != null) { this.WoWMacro = new WoWMacroLooseRef(copyfrom.WoWMacro); }
            this.RoundRobin = copyfrom.RoundRobin;
            this.UseCustomModifiers = new FTLModifierSet(copyfrom.UseCustomModifiers);
            this.UseFTLModifiers = copyfrom.UseFTLModifiers;
        }

        public override string GetHelpURL() { return MappedKeyAction.WikiHelp("Named_World_of_Warcraft_Macro_Action"); }

        [DefaultValue(false)]
        public bool RoundRobin { get; set; }

        /// <summary>
        /// A round-robin action reports that it needs a formal step.
        /// </summary>
        public override bool RequireFormalStep { get { return this.RoundRobin; } }

        [DefaultValue(false)]
        public bool UseFTLModifiers { get; set; }

        [DefaultValue("self")]
        public string Target { get; set; }

        public FTLModifierSet UseCustomModifiers { get; set; }

        public WoWMacroLooseRef WoWMacro { get; set; }


        public override MappedKeyAction DeepCopy() { return new WoWMacroRefAction(this); }
        public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn) { return new WoWMacroRefActionPage(tn, this); }
        /// <summary>
        /// Reads through WoWMacro.WoWMacro.Combo, so the reference must point to a macro that has a
        /// combo. Mergeable is false for every keystroke built here.
        /// </summary>
        public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr) {
            var fisks = new FullISKeyCombo(this.WoWMacro.WoWMacro.Combo);
            var k = new Keystroke.KeystrokeSetting() {
                Target = this.Target,
                RoundRobin = this.RoundRobin,
                Value = this.WoWMacro.WoWMacro.Combo.NumericCombo,
                UseFTLModifiers = this.UseFTLModifiers,
                Mergeable = false,
            };

            return k;
        }

        /// <summary>
        /// Example: macro "Heal" in set "Main" with RoundRobin on and target "all" gives WoW macro
        /// 'Heal' in 'Main' -&gt; round-robin: all.
        /// </summary>
        public override string ToString() {
            var e = "WoW macro ";
            if (this.WoWMacro != null && !string.IsNullOrEmpty(this.WoWMacro.WoWMacroString)) { e += "'" + this.WoWMacro.WoWMacroString + "'"; }
            else { e += "<NO MACRO>"; }
            e += " in ";
            if (this.WoWMacro != null && !string.IsNullOrEmpty(this.WoWMacro.WoWMacroSetString)) { e += "'" + this.WoWMacro.WoWMacroSetString + "'"; }
            else { e += "<NO MACRO SET>"; }
            e += " -> ";
            if (this.RoundRobin) { e += "round-robin: "; }
            if (string.IsNullOrEmpty(this.Target)) { e += "<NO TARGET>"; }
            else { e += this.Target; }
            return e;
        }
    }
}

/*
 * Builds the key maps, menu templates and menu hotkey set that the Quick Setup Wizard 41 generator
 * writes into the toolkit profile and the character set. ApplyKeyMaps reads the wizard's key map
 * choices and generates any virtual combat key map first, so that later generators can be handed
 * it. It then applies the other set-level choices to the character set, and each character's own
 * choices to that character. The two ApplyKeyMap overloads choose a Generate method from QSWKeyMap
 * and attach its result to their target. The template and hotkey-set creators add an entry only
 * when the profile has none with that name, so entries the user already has are left as they are.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using ISBoxer_Toolkit.Forms.Wizards.QuickSetup41;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Configs.MenuMan;

namespace ISBoxer_Toolkit
{
    partial class QSW41Generator
    {
        /// <summary>
        /// Set-level dispatch: builds or selects the key map for one choice, adds it to
        /// CharacterSet.KeyMaps and returns it. None reuses the chosen existing key map unchanged.
        /// Non-combat and combat maps are added to the set only when HotkeysDefaultOn, but they are
        /// returned either way. A class-specific result can be null, in which case nothing is added
        /// and null is returned. An enum value with no case throws NotImplementedException.
        /// </summary>
        private KeyMap ApplyKeyMap(KeyMapInfo kmi, KeyMap virtualCombat)
        {
            switch (kmi.QSWKeyMap)
            {
                case QSWKeyMapEnum.None:
                    CharacterSet.KeyMaps.Add(kmi.ExistingKeyMap);
                    return kmi.ExistingKeyMap;
                case QSWKeyMapEnum.Standard_AlwaysOn:
                    {
                        KeyMap km = GenerateAlwaysOn_WithHotkeys();
                        CharacterSet.KeyMaps.Add(km);
                        return km;
                    }
                case QSWKeyMapEnum.Standard_NonCombat:
                    {
                        KeyMap km = GenerateNonCombat_WithHotkeys();

                        if (HotkeysDefaultOn)
                        {
                            CharacterSet.KeyMaps.Add(km);
                        }

                        return km;
                    }
                case QSWKeyMapEnum.Standard_Combat:
                    {
                        KeyMap km = GenerateCombat();

                        if (HotkeysDefaultOn)
                        {
                            CharacterSet.KeyMaps.Add(km);
                        }

                        return km;
                    }
                case QSWKeyMapEnum.Pro_VirtualCombat:
                    {
                        KeyMap km = GenerateVirtualCombat();
                        CharacterSet.KeyMaps.Add(km);
                        return km;
                    }
                case QSWKeyMapEnum.Pro_ClassSpecific:
                    {
                        // virtualCombat is null unless the set-level list held a virtual combat
                        // choice; it is passed through as is.
                        KeyMap km = GenerateBlankClassKeyMap(kmi.Name, virtualCombat);

                        if (km != null)
                        {
                            CharacterSet.KeyMaps.Add(km);
                        }

                        return km;
                    }
                case QSWKeyMapEnum.Pro_CombatHotkeys:
                    {
                        KeyMap km = GenerateCombatHotkeys(virtualCombat);
                        CharacterSet.KeyMaps.Add(km);
                        return km;
                    }
                default:
                    throw new NotImplementedException("Unhandled KeyMap generator: " + kmi.ToString());
            }
        }
        /// <summary>
        /// Per-character twin of the set-level overload, adding to c.KeyMaps instead. Unlike the
        /// set-level version, non-combat and combat maps are always attached here, whatever
        /// HotkeysDefaultOn is. A null class-specific result is still skipped and returned.
        /// </summary>
        private KeyMap ApplyKeyMap(Character c, KeyMapInfo kmi, KeyMap virtualCombat)
        {
            switch (kmi.QSWKeyMap)
            {
                case QSWKeyMapEnum.None:
                    c.KeyMaps.Add(kmi.ExistingKeyMap);
                    return kmi.ExistingKeyMap;
                case QSWKeyMapEnum.Standard_AlwaysOn:
                    {
                        KeyMap km = GenerateAlwaysOn_WithHotkeys();
                        c.KeyMaps.Add(km);
                        return km;
                    }
                case QSWKeyMapEnum.Standard_NonCombat:
                    {
                        KeyMap km = GenerateNonCombat_WithHotkeys();
                        c.KeyMaps.Add(km);
                        return km;
                    }
                case QSWKeyMapEnum.Standard_Combat:
                    {
                        KeyMap km = GenerateCombat();
                        c.KeyMaps.Add(km);
                        return km;
                    }
                case QSWKeyMapEnum.Pro_VirtualCombat:
                    {
                        KeyMap km = GenerateVirtualCombat();
                        c.KeyMaps.Add(km);
                        return km;
                    }
                case QSWKeyMapEnum.Pro_ClassSpecific:
                    {
                        KeyMap km = GenerateBlankClassKeyMap(kmi.Name, virtualCombat);
                        if (km != null)
                        {
                            c.KeyMaps.Add(km);
                        }
                        return km;
                    }
                case QSWKeyMapEnum.Pro_CombatHotkeys:
                    {
                        KeyMap km = GenerateCombatHotkeys(virtualCombat);
                        c.KeyMaps.Add(km);
                        return km;
                    }
                default:
                    throw new NotImplementedException("Unhandled KeyMap generator: " + kmi.ToString());
            }
        }
        /// <summary>
        /// Returns the profile's key map named by the first combat hotkeys choice in the set-level
        /// list. Per-character choices are not searched. Returns null when no such choice exists or
        /// the profile lookup yields nothing.
        /// </summary>
        private KeyMap FindCombatHotkeys()
        {
            List<KeyMapInfo> l = Wizard.pgConfigStyle.CharacterSetKeyMaps;

            foreach (KeyMapInfo kmi in l)
            {
                if (kmi.QSWKeyMap == QSWKeyMapEnum.Pro_CombatHotkeys)
                {
                    return Program.ToolkitProfile.FindKeyMap(kmi.Name);
                }
            }

            return null;
        }
        /// <summary>
        /// Applies the shared choices to the character set, then each wizard character's choices to
        /// its profile character, and in ProMMO wires the virtual combat map to a character's
        /// single key map.
        /// </summary>
        private void ApplyKeyMaps()
        {
            List<KeyMapInfo> shared = Wizard.pgConfigStyle.CharacterSetKeyMaps;
            KeyMap virtualCombat = null;
            List<KeyMapInfo> deferred = new List<KeyMapInfo>();

            // First pass: virtual combat entries are generated and added at once; every other
            // choice is held back. If several appear, each is added and virtualCombat ends as the
            // last one.
            foreach (KeyMapInfo k in shared)
            {
                if (k.QSWKeyMap == QSWKeyMapEnum.Pro_VirtualCombat)
                {
                    virtualCombat = GenerateVirtualCombat();
                    CharacterSet.KeyMaps.Add(virtualCombat);
                    continue;
                }

                deferred.Add(k);
            }

            // Deferred so that class-specific and combat hotkey generators receive the virtual
            // combat map even when it sits later in the list than they do.
            foreach (KeyMapInfo k in deferred)
            {
                ApplyKeyMap(k, virtualCombat);
            }
            
            foreach (CharacterInfo cm in Wizard.Characters)
            {
                // The character must already exist in the profile under the wizard's display name.
                Character c = Program.ToolkitProfile.FindCharacter(cm.DisplayName);

                foreach (KeyMapInfo kmi in cm.ApplyKeyMaps)
                {
                    ApplyKeyMap(c, kmi, virtualCombat);
                }

                // Only in ProMMO, only when the character got exactly one key map, and only if the
                // character has no virtual mapping from virtualCombat yet. For example, a
                // character whose single choice is named "Warrior" gets a virtual mapped key that
                // redirects the virtual combat map to "Warrior" by name. The lookup check keeps
                // reruns from adding a second mapping.
                if (Wizard.pgConfigStyle.ConfigStyle == QSWStyleEnum.ProMMO && cm.ApplyKeyMaps.Count == 1 && c.FindVirtualMappedKey(virtualCombat, null) == null)
                {
                    // The list is created lazily because a character may not have one yet.
                    if (c.VirtualMappedKeys == null)
                    {
                        c.VirtualMappedKeys = new List<VirtualMappedKey>();
                    }

                    c.VirtualMappedKeys.Add(new VirtualMappedKey()
                    {
                        FromMappedKey = new MappedKeyLooseRef() { KeyMap = virtualCombat },
                        ToMappedKey = new MappedKeyLooseRef() { KeyMapString = cm.ApplyKeyMaps[0].Name }
                    });
                }
            }
        }
        /// <summary>
        /// Returns a by-name reference to a solid-color image called "#" plus the color's hex. If
        /// global settings has no image by that name, one is registered with border 0, no file and
        /// the color as mask. Repeated calls with the same color therefore register it once and
        /// share it.
        /// </summary>
        private ImageLooseRef GenerateColorFill(ARGBColor color)
        {
            Configs.ClickBar.Image ccFillImage = Program.GlobalSettings.FindImage("#" + color.Hex);
            if (ccFillImage == null)
            {
                ccFillImage = new Configs.ClickBar.Image()
                {
                    Border = 0,
                    Name = "#" + color.Hex,
                    ColorMask = new ARGBColor(color),
                    Filename = String.Empty
                };
                Program.GlobalSettings.Images.Add(ccFillImage);
            }

            return new ImageLooseRef()
            {
                ImageString = "#" + color.Hex
            };
        }
        /// <summary>
        /// Creates the three grid templates used by the wizard's menus: Formations with 3 buttons,
        /// Toggles with 2 and Standard with 12. Each frame is sized to fit its buttons plus a
        /// margin at both edges and between buttons. Formations: 3×48 + 4×2 = 152 wide and 48 + 2×2
        /// = 52 high. Toggles: 2×48 + 3×2 = 102 by 52. Standard: 12×40 + 13×2 = 506 by 44.
        /// </summary>
        private void CreateMenuTemplates()
        {
            Template t = Program.ToolkitProfile.FindMenuTemplate("Formations");
            if (t == null)
            {
                t = new Template()
                {
                    Name = "Formations",
                    Description = "Quick Setup Wizard 41 - Standard Formations Menu Template",
                    Type = TemplateType.Grid,
                    BackgroundColor = new ARGBColor() { Alpha = 0 },
                    Border = 0,
                    BorderColor = new ARGBColor() { Alpha = 0 },
                    buttonFontColor = new ARGBColor() { Alpha = 255, Red = 255, Green = 255, Blue = 255 },
                    buttonFontBold = 1,
                    buttonFontName = "Arial",
                    buttonFontSize = 12,
                    buttonBorder = 0,
                    buttonBorderColor = new ARGBColor() { Alpha = 255, Green = 204 },
                    buttonBackgroundColor = new ARGBColor() { Alpha = 0 },
                    Grid_buttonMargin = new Size(2, 2),
                    Alpha = 0.75f,
                    buttonSize = new Size(48, 48),
                    NumButtons = 3,
                    Grid_Size = new Size(3, 1),
                    frameSize = new Size(152, 52)
                };
                Program.ToolkitProfile.MenuTemplates.Add(t);
            }

            Template t2 = Program.ToolkitProfile.FindMenuTemplate("Toggles");
            if (t2 == null)
            {
                t2 = new Template()
                {
                    Name = "Toggles",
                    Description = "Quick Setup Wizard 41 - Standard Toggles Menu Template",
                    Type = TemplateType.Grid,
                    BackgroundColor = new ARGBColor() { Alpha = 0 },
                    Border = 0,
                    BorderColor = new ARGBColor() { Alpha = 0 },
                    buttonFontColor = new ARGBColor() { Alpha = 255, Red = 255, Green = 255, Blue = 255 },
                    buttonFontBold = 1,
                    buttonFontName = "Arial",
                    buttonFontSize = 12,
                    buttonBorder = 0,
                    buttonBorderColor = new ARGBColor() { Alpha = 255, Green = 204 },
                    buttonBackgroundColor = new ARGBColor() { Alpha = 0 },
                    Grid_buttonMargin = new Size(2, 2),
                    Alpha = 0.75f,
                    buttonSize = new Size(48, 48),
                    NumButtons = 2,
                    Grid_Size = new Size(2, 1),
                    frameSize = new Size(102, 52)
                };
                Program.ToolkitProfile.MenuTemplates.Add(t2);
            }

            Template t3 = Program.ToolkitProfile.FindMenuTemplate("Standard");
            if (t3 == null)
            {
                t3 = new Template()
                {
                    Name = "Standard",
                    Description = "Quick Setup Wizard 41 - Standard 12-button Menu Template",
                    Type = TemplateType.Grid,
                    BackgroundColor = new ARGBColor() { Alpha = 0 },
                    Border = 0,
                    BorderColor = new ARGBColor() { Alpha = 0 },
                    buttonAlpha = 1,
                    buttonFontColor = new ARGBColor() { Alpha = 255, Red = 255, Green = 255, Blue = 255 },
                    buttonFontBold = 1,
                    buttonFontName = "Arial",
                    buttonFontSize = 12,
                    buttonBorder = 2,
                    buttonBorderColor = new ARGBColor() { Alpha = 255, Green = 204 },
                    buttonBackgroundColor = new ARGBColor() { Alpha = 0 },
                    Grid_buttonMargin = new Size(2, 2),
                    Alpha = 0.25f,
                    buttonSize = new Size(40, 40),
                    NumButtons = 12,
                    Grid_Size = new Size(12, 1),
                    frameSize = new Size(506, 44)
                };
                // RIFT gets larger buttons with 1-pixel margins: 12×45 + 13×1 = 553 wide and 45 +
                // 2 = 47 high. This applies only when the template is first created.
                if (Wizard.pgGame.KnownGame == KnownGameEnum.RIFT)
                {
                    t3.Grid_buttonMargin = new Size(1, 1);
                    t3.buttonSize = new Size(45, 45);
                    t3.frameSize = new Size(553, 47);
                }

                Program.ToolkitProfile.MenuTemplates.Add(t3);
            }
        }
        /// <summary>
        /// Creates the "Standard" menu hotkey set with one hotkey per button of the 12-button
        /// Standard template. Button i uses the scan code at index i, from 0x02 through 0x0D. If a
        /// set by that name already exists, it is left untouched.
        /// </summary>
        private void CreateMenuHotkeySets()
        {
            HotkeySet hs = Program.ToolkitProfile.FindMenuHotkeySet("Standard");
            if (hs == null)
            {
                string[] ScanCodes = new string[] {
                    ISKey.GetScanCodeName(0x02),
                    ISKey.GetScanCodeName(0x03),
                    ISKey.GetScanCodeName(0x04),
                    ISKey.GetScanCodeName(0x05),
                    ISKey.GetScanCodeName(0x06),
                    ISKey.GetScanCodeName(0x07),
                    ISKey.GetScanCodeName(0x08),
                    ISKey.GetScanCodeName(0x09),
                    ISKey.GetScanCodeName(0x0A),
                    ISKey.GetScanCodeName(0x0B),
                    ISKey.GetScanCodeName(0x0C),
                    ISKey.GetScanCodeName(0x0D)
                };
                
                hs = new HotkeySet()
                {
                    Name = "Standard",
                    Description = "Quick Setup Wizard 41 - Standard 12-button Menu Hotkeys",
                    Hotkeys = new List<FullISKeyCombo>()
                };
                // The bound matches the 12 entries of ScanCodes and the template's NumButtons.
                for (int i = 0; i < 12; i++)
                {
                    hs.Hotkeys.Add(new FullISKeyCombo(ScanCodes[i]));
                }
                Program.ToolkitProfile.MenuHotkeySets.Add(hs);
            }
        }
    }
}

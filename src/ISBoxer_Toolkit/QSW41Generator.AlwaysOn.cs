/*
 * Builds the Always On Key Map for the Quick Setup output, or returns the one the profile already
 * holds under the AlwaysOnKeyMap name. GenerateAlwaysOn reads hotkeys and options from the
 * wizard's config-style page and the generator's BroadcastingDefaultsOn, HotkeysDefaultOn and
 * KnownGame values. It then adds mapped keys in a fixed order: the Key Map toggle,
 * keyboard-and-mouse and mouse-only repeat toggles, window rotation, two menu toggles, WoW macro
 * and follow keys when that option applies, and a chat mode toggler for the action RPG style.
 * Two-step toggles keep windows in phase by setting the step of the same mapped key in the other
 * windows. A newly built map is added to the profile once, at the end.
 */
using System;
using System.Collections.Generic;


using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Configs.MenuMan;

namespace ISBoxer_Toolkit
{
    partial class QSW41Generator
    {
        /// <summary>
        /// Generates Always On Key Map
        /// </summary>
        private KeyMap GenerateAlwaysOn()
        {
            // Targets for the repeat toggles. With broadcasting off by default all three stay at
            // their defaults: repeater and popup actions reach only this window, and
            // target_not_self stays null, which leaves out the step-sync actions guarded below.
            String target_self = "self";
            String target_not_self = null;
            String target_followers = "self";

            if (this.BroadcastingDefaultsOn)
            {
                // With broadcasting on by default, button images change in every window, the step
                // sync goes to the other windows, and repeater state and popups go to windows
                // matching the filter string.
                target_self = "all";
                target_not_self = "all other";
                target_followers = "isboxer&~dxnothing";
            }

            //if always on doesn't exist in the profile already
            KeyMap eKeyMap = Program.ToolkitProfile.FindKeyMap(AlwaysOnKeyMap);
            // An existing Key Map of this name is returned unchanged: it is not rebuilt from the
            // current wizard settings and not added to the profile a second time.
            if (eKeyMap != null) return eKeyMap;
            eKeyMap = new KeyMap();
            eKeyMap.Name = AlwaysOnKeyMap;
            eKeyMap.Description = "This Key Map is intended to always be on, which means that all of the hotkeys are in use even if you turn off Key Maps in-game. It contains the toggles for the other Key Maps and Repeater.";
            // Every mapped key below is appended to this list, so their order in the Key Map
            // follows the order of the code.
            eKeyMap.Mappings = new System.Collections.Generic.List<MappedKey>();
            // Key Map level settings: no FTL modifiers, no hold, and mapped keys fire on release
            // unless a mapped key overrides them, as the chat toggler does.
            eKeyMap.UseFTLModifiers = false;
            eKeyMap.Hold = false;
            eKeyMap.Mode = MappedKeyMode.OnRelease;

            // The Key Map toggle, bound to the hotkey chosen on the config-style page. It has two
            // steps, and which one turns Key Maps off depends on whether hotkeys start on.
            MappedKey mkActivateMaps = new MappedKey();
            mkActivateMaps.Name = "Activate Maps";
            mkActivateMaps.Combo = Wizard.pgConfigStyle.hotkeyToggleHotkeys.Hotkey;
            mkActivateMaps.Description = "";
            mkActivateMaps.Steps = new System.Collections.Generic.List<Step>();
            // Hotkeys start on, so the first press must turn them off: step 1 is the off step and
            // step 2 the on step.
            if (this.HotkeysDefaultOn)
            {
                {
                    // Off step: both the non-combat and combat Key Maps are turned off and menus
                    // paused in every window, and only this window shows the popup.
                    Step IfISBoxerStep = new Step();
                    IfISBoxerStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                    {
                        KeyMapAction act_combat = new KeyMapAction();
                        act_combat.Target = "all";
                        act_combat.KeyMapString = NonCombatKeyMap;
                        act_combat.Value = OnOffToggle.Off;
                        IfISBoxerStep.Actions.Add(act_combat);

                        KeyMapAction act_non = new KeyMapAction();
                        act_non.Target = "all";
                        act_non.KeyMapString = CombatKeyMap;
                        act_non.Value = OnOffToggle.Off;
                        IfISBoxerStep.Actions.Add(act_non);

                        MenuStateAction pause = new MenuStateAction();
                        pause.Target = "all";
                        pause.ActionType = MenuStateAction.MenuActionType.Pause;
                        IfISBoxerStep.Actions.Add(pause);

                        // White popup, RGB 255,255,255, shown for 1000 ms and faded over 500 ms;
                        // the on steps use the same timing in green, 0,255,0.
                        PopupTextAction popup = new PopupTextAction();
                        popup.Target = "self";
                        popup.Text = "Key Maps OFF";
                        popup.DurationMS = 1000;
                        popup.FadeDurationMS = 500;
                        popup.Red = 255;
                        popup.Green = 255;
                        popup.Blue = 255;
                        IfISBoxerStep.Actions.Add(popup);


                        // Swaps the image of the Maps button on the Toggles click bar in every
                        // window so all windows show the same state.
                        ClickBarButtonAction clickBarButtonAction = new ClickBarButtonAction();
                        clickBarButtonAction.Image = new ImageLooseRef() { ImageString = "key maps off" };
                        clickBarButtonAction.ClickBarButton = new ClickBarButtonLooseRef() { ClickBarString = "Toggles", ClickBarButtonString = "Maps" };
                        clickBarButtonAction.Target = "all";
                        IfISBoxerStep.Actions.Add(clickBarButtonAction);

                        // Button 0 of the generated Toggles button set is the Key Map button; its
                        // images change alongside the click bar button.
                        MenuButtonAction menuButtonAction = new MenuButtonAction();
                        menuButtonAction.Target = "all";
                        menuButtonAction.MenuButton = new MenuButtonLooseRef() { MenuButtonSetString = KeyMapPrefix + "Toggles", NumButton = 0 };
                        menuButtonAction.ButtonChanges = new Button() { UseImages = true, Image = new ImageLooseRef() { ImageString = "key maps off" }, ImagePressed = new ImageLooseRef() { ImageString = "key maps pressed" } };
                        IfISBoxerStep.Actions.Add(menuButtonAction);

                        // Sets this same mapped key to step 2 in the other windows, so whichever
                        // window is pressed next runs the on step. Without it each window would
                        // keep its own step and a press elsewhere would repeat the off step.
                        MappedKeyStepAction stepAction = new MappedKeyStepAction();
                        stepAction.Action = MappedKeyStepAction.ActionType.Set;
                        stepAction.Value = 2;
                        stepAction.MappedKey = new MappedKeyLooseRef() { KeyMapString = AlwaysOnKeyMap, MappedKeyString = "Activate Maps" };
                        stepAction.Target = "all other";
                        IfISBoxerStep.Actions.Add(stepAction);
                    }
                    mkActivateMaps.Steps.Add(IfISBoxerStep);
                }

                {
                    // On step: the mirror of step 1, turning both Key Maps on, unpausing menus,
                    // showing a green popup and the on images.
                    Step TurnOnStep = new Step();
                    TurnOnStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                    {
                        KeyMapAction act_combat = new KeyMapAction();
                        act_combat.Target = "all";
                        act_combat.KeyMapString = NonCombatKeyMap;
                        act_combat.Value = OnOffToggle.On;
                        TurnOnStep.Actions.Add(act_combat);

                        KeyMapAction act_non = new KeyMapAction();
                        act_non.Target = "all";
                        act_non.KeyMapString = CombatKeyMap;
                        act_non.Value = OnOffToggle.On;
                        TurnOnStep.Actions.Add(act_non);

                        MenuStateAction unpause = new MenuStateAction();
                        unpause.Target = "all";
                        unpause.ActionType = MenuStateAction.MenuActionType.Unpause;
                        TurnOnStep.Actions.Add(unpause);


                        PopupTextAction popup = new PopupTextAction();
                        popup.Target = "self";
                        popup.Text = "Key Maps ON";
                        popup.DurationMS = 1000;
                        popup.FadeDurationMS = 500;
                        popup.Red = 0;
                        popup.Green = 255;
                        popup.Blue = 0;
                        TurnOnStep.Actions.Add(popup);

                        ClickBarButtonAction clickBarButtonAction = new ClickBarButtonAction();
                        clickBarButtonAction.Image = new ImageLooseRef() { ImageString = "key maps on" };
                        clickBarButtonAction.ClickBarButton = new ClickBarButtonLooseRef() { ClickBarString = "Toggles", ClickBarButtonString = "Maps" };
                        clickBarButtonAction.Target = "all";
                        TurnOnStep.Actions.Add(clickBarButtonAction);

                        MenuButtonAction menuButtonAction = new MenuButtonAction();
                        menuButtonAction.Target = "all";
                        menuButtonAction.MenuButton = new MenuButtonLooseRef() { MenuButtonSetString = KeyMapPrefix + "Toggles", NumButton = 0 };
                        menuButtonAction.ButtonChanges = new Button() { UseImages = true, Image = new ImageLooseRef() { ImageString = "key maps on" }, ImagePressed = new ImageLooseRef() { ImageString = "key maps pressed" } };
                        TurnOnStep.Actions.Add(menuButtonAction);

                        MappedKeyStepAction stepAction = new MappedKeyStepAction();
                        stepAction.Action = MappedKeyStepAction.ActionType.Set;
                        // Points the other windows back to step 1, closing the cycle so the next
                        // press anywhere turns Key Maps off again.
                        stepAction.Value = 1;
                        stepAction.MappedKey = new MappedKeyLooseRef() { KeyMapString = AlwaysOnKeyMap, MappedKeyString = "Activate Maps" };
                        stepAction.Target = "all other";
                        TurnOnStep.Actions.Add(stepAction);
                    }
                    mkActivateMaps.Steps.Add(TurnOnStep);
                }
            }
            else
            {
                {
                    // Hotkeys start off, so the order is reversed: step 1 turns Key Maps on and
                    // step 2 turns them off.
                    Step IfISBoxerStep = new Step();
                    IfISBoxerStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                    {
                        KeyMapAction act_combat = new KeyMapAction();
                        act_combat.Target = "all";
                        act_combat.KeyMapString = NonCombatKeyMap;
                        act_combat.Value = OnOffToggle.On;
                        IfISBoxerStep.Actions.Add(act_combat);

                        KeyMapAction act_non = new KeyMapAction();
                        act_non.Target = "all";
                        act_non.KeyMapString = CombatKeyMap;
                        act_non.Value = OnOffToggle.On;
                        IfISBoxerStep.Actions.Add(act_non);

                        MenuStateAction unpause = new MenuStateAction();
                        unpause.Target = "all";
                        unpause.ActionType = MenuStateAction.MenuActionType.Unpause;
                        IfISBoxerStep.Actions.Add(unpause);


                        PopupTextAction popup = new PopupTextAction();
                        popup.Target = "self";
                        popup.Text = "Key Maps ON";
                        popup.DurationMS = 1000;
                        popup.FadeDurationMS = 500;
                        popup.Red = 0;
                        popup.Green = 255;
                        popup.Blue = 0;
                        IfISBoxerStep.Actions.Add(popup);

                        ClickBarButtonAction clickBarButtonAction = new ClickBarButtonAction();
                        clickBarButtonAction.Image = new ImageLooseRef() { ImageString = "key maps on" };
                        clickBarButtonAction.ClickBarButton = new ClickBarButtonLooseRef() { ClickBarString = "Toggles", ClickBarButtonString = "Maps" };
                        clickBarButtonAction.Target = "all";
                        IfISBoxerStep.Actions.Add(clickBarButtonAction);

                        MenuButtonAction menuButtonAction = new MenuButtonAction();
                        menuButtonAction.Target = "all";
                        menuButtonAction.MenuButton = new MenuButtonLooseRef() { MenuButtonSetString = KeyMapPrefix + "Toggles", NumButton = 0 };
                        menuButtonAction.ButtonChanges = new Button() { UseImages = true, Image = new ImageLooseRef() { ImageString = "key maps on" }, ImagePressed = new ImageLooseRef() { ImageString = "key maps pressed" } };
                        IfISBoxerStep.Actions.Add(menuButtonAction);

                        MappedKeyStepAction stepAction = new MappedKeyStepAction();
                        stepAction.Action = MappedKeyStepAction.ActionType.Set;
                        // As in the other branch, the step sync always points the others at the
                        // step this window will run next: 2 after step 1, 1 after step 2.
                        stepAction.Value = 2;
                        stepAction.MappedKey = new MappedKeyLooseRef() { KeyMapString = AlwaysOnKeyMap, MappedKeyString = "Activate Maps" };
                        stepAction.Target = "all other";
                        IfISBoxerStep.Actions.Add(stepAction);
                    }
                    mkActivateMaps.Steps.Add(IfISBoxerStep);
                }

                {
                    // Off step for the hotkeys-start-off case, with the same actions as the off
                    // step above.
                    Step TurnOnStep = new Step();
                    TurnOnStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                    {
                        KeyMapAction act_combat = new KeyMapAction();
                        act_combat.Target = "all";
                        act_combat.KeyMapString = NonCombatKeyMap;
                        act_combat.Value = OnOffToggle.Off;
                        TurnOnStep.Actions.Add(act_combat);

                        KeyMapAction act_non = new KeyMapAction();
                        act_non.Target = "all";
                        act_non.KeyMapString = CombatKeyMap;
                        act_non.Value = OnOffToggle.Off;
                        TurnOnStep.Actions.Add(act_non);

                        MenuStateAction pause = new MenuStateAction();
                        pause.Target = "all";
                        pause.ActionType = MenuStateAction.MenuActionType.Pause;
                        TurnOnStep.Actions.Add(pause);

                        PopupTextAction popup = new PopupTextAction();
                        popup.Target = "self";
                        popup.Text = "Key Maps OFF";
                        popup.DurationMS = 1000;
                        popup.FadeDurationMS = 500;
                        popup.Red = 255;
                        popup.Green = 255;
                        popup.Blue = 255;
                        TurnOnStep.Actions.Add(popup);


                        ClickBarButtonAction clickBarButtonAction = new ClickBarButtonAction();
                        clickBarButtonAction.Image = new ImageLooseRef() { ImageString = "key maps off" };
                        clickBarButtonAction.ClickBarButton = new ClickBarButtonLooseRef() { ClickBarString = "Toggles", ClickBarButtonString = "Maps" };
                        clickBarButtonAction.Target = "all";
                        TurnOnStep.Actions.Add(clickBarButtonAction);

                        MenuButtonAction menuButtonAction = new MenuButtonAction();
                        menuButtonAction.Target = "all";
                        menuButtonAction.MenuButton = new MenuButtonLooseRef() { MenuButtonSetString = KeyMapPrefix + "Toggles", NumButton = 0 };
                        menuButtonAction.ButtonChanges = new Button() { UseImages = true, Image = new ImageLooseRef() { ImageString = "key maps off" }, ImagePressed = new ImageLooseRef() { ImageString = "key maps pressed" } };
                        TurnOnStep.Actions.Add(menuButtonAction);

                        MappedKeyStepAction stepAction = new MappedKeyStepAction();
                        stepAction.Action = MappedKeyStepAction.ActionType.Set;
                        stepAction.Value = 1;
                        stepAction.MappedKey = new MappedKeyLooseRef() { KeyMapString = AlwaysOnKeyMap, MappedKeyString = "Activate Maps" };
                        stepAction.Target = "all other";
                        TurnOnStep.Actions.Add(stepAction);
                    }

                    mkActivateMaps.Steps.Add(TurnOnStep);
                }
            }
            // Key Map toggle is complete and becomes the first mapping.
            eKeyMap.Mappings.Add(mkActivateMaps);

            // Toggles keyboard and mouse repeat together, bound to the broadcasting hotkey from
            // the config-style page.
            MappedKey mkActivateHotspots = new MappedKey();
            mkActivateHotspots.Name = "Activate Repeat";
            mkActivateHotspots.Combo = Wizard.pgConfigStyle.hotkeyToggleBroadcasting.Hotkey;
            mkActivateHotspots.Description = "This toggles both Key and Mouse Repeat (1 to 1 broadcasting for both keyboard and mouse) from the current window to all others.";
            //This is a Shortcut that toggles both keyboard and mouse broadcasting
            mkActivateHotspots.Steps = new System.Collections.Generic.List<Step>();

            // Broadcasting starts on, so step 1 turns repeat off and step 2 turns it on; the else
            // branch swaps that order.
            if (BroadcastingDefaultsOn == true)
            {
                Step IfISBoxerStep = new Step();
                IfISBoxerStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                {
                    // Both UseKeyboardState and UseMouseState are true, so this action sets
                    // keyboard and mouse repeat together.
                    RepeaterStateAction SetState = new RepeaterStateAction();
                    SetState.Target = target_followers;
                    SetState.KeyboardState = OnOffToggle.Off;
                    SetState.MouseState = OnOffToggle.Off;
                    SetState.UseKeyboardState = true;
                    SetState.UseMouseState = true;
                    IfISBoxerStep.Actions.Add(SetState);

                    {
                        PopupTextAction popup = new PopupTextAction();
                        popup.Target = target_followers;
                        popup.Text = "Broadcasting OFF";
                        popup.DurationMS = 1000;
                        popup.FadeDurationMS = 500;
                        popup.Red = 255;
                        popup.Green = 255;
                        popup.Blue = 255;
                        IfISBoxerStep.Actions.Add(popup);


                        // Button images use target_self, which is this window only, or every
                        // window when broadcasting starts on.
                        ClickBarButtonAction clickBarButtonAction = new ClickBarButtonAction();
                        clickBarButtonAction.Image = new ImageLooseRef() { ImageString = "repeater off" };
                        clickBarButtonAction.ClickBarButton = new ClickBarButtonLooseRef() { ClickBarString = "Toggles", ClickBarButtonString = "Repeater" };
                        clickBarButtonAction.Target = target_self;
                        IfISBoxerStep.Actions.Add(clickBarButtonAction);


                        MenuButtonAction menuButtonAction = new MenuButtonAction();
                        menuButtonAction.Target = target_self;
                        // Button 1 of the Toggles button set is the repeat button.
                        menuButtonAction.MenuButton = new MenuButtonLooseRef() { MenuButtonSetString = KeyMapPrefix + "Toggles", NumButton = 1 };
                        menuButtonAction.ButtonChanges = new Button() { UseImages = true, Image = new ImageLooseRef() { ImageString = "repeater off" }, ImagePressed = new ImageLooseRef() { ImageString = "repeater pressed" } };
                        IfISBoxerStep.Actions.Add(menuButtonAction);

                        // Only added when target_not_self is set, that is when broadcasting starts
                        // on; it then keeps the other windows' copy of this key on step 2,
                        // matching this window.
                        if (!String.IsNullOrEmpty(target_not_self))
                        {
                            MappedKeyStepAction stepAction = new MappedKeyStepAction();
                            stepAction.Target = target_not_self;
                            stepAction.Action = MappedKeyStepAction.ActionType.Set;
                            stepAction.Value = 2;
                            stepAction.MappedKey = new MappedKeyLooseRef() { KeyMapString = AlwaysOnKeyMap, MappedKeyString = "Activate Repeat" };

                            IfISBoxerStep.Actions.Add(stepAction);
                        }
                    }
                }
                mkActivateHotspots.Steps.Add(IfISBoxerStep);

                // On step: the repeater target is set to the other windows before repeat is turned
                // on, so keys and mouse are repeated to all others from the first event.
                Step TurnOnStep = new Step();
                TurnOnStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                {
                    RepeaterTargetAction repeaterTargetAction = new RepeaterTargetAction();
                    repeaterTargetAction.Target = target_followers;
                    repeaterTargetAction.RepeaterTarget = "all other";
                    TurnOnStep.Actions.Add(repeaterTargetAction);

                    RepeaterStateAction SetState = new RepeaterStateAction();
                    SetState.Target = target_followers;
                    SetState.KeyboardState = OnOffToggle.On;
                    SetState.MouseState = OnOffToggle.On;
                    SetState.UseKeyboardState = true;
                    SetState.UseMouseState = true;
                    TurnOnStep.Actions.Add(SetState);

                    {
                        PopupTextAction popup = new PopupTextAction();
                        popup.Target = target_followers;
                        popup.Text = "Broadcasting ON";
                        popup.DurationMS = 1000;
                        popup.FadeDurationMS = 500;
                        popup.Red = 0;
                        popup.Green = 255;
                        popup.Blue = 0;
                        TurnOnStep.Actions.Add(popup);


                        ClickBarButtonAction clickBarButtonAction = new ClickBarButtonAction();
                        clickBarButtonAction.Image = new ImageLooseRef() { ImageString = "repeater on" };
                        clickBarButtonAction.ClickBarButton = new ClickBarButtonLooseRef() { ClickBarString = "Toggles", ClickBarButtonString = "Repeater" };
                        clickBarButtonAction.Target = target_self;
                        TurnOnStep.Actions.Add(clickBarButtonAction);


                        MenuButtonAction menuButtonAction = new MenuButtonAction();
                        menuButtonAction.Target = target_self;
                        menuButtonAction.MenuButton = new MenuButtonLooseRef() { MenuButtonSetString = KeyMapPrefix + "Toggles", NumButton = 1 };
                        menuButtonAction.ButtonChanges = new Button() { UseImages = true, Image = new ImageLooseRef() { ImageString = "repeater on" }, ImagePressed = new ImageLooseRef() { ImageString = "repeater pressed" } };
                        TurnOnStep.Actions.Add(menuButtonAction);

                        if (!String.IsNullOrEmpty(target_not_self))
                        {
                            MappedKeyStepAction stepAction = new MappedKeyStepAction();
                            stepAction.Target = target_not_self;
                            stepAction.Action = MappedKeyStepAction.ActionType.Set;
                            // After the on step the other windows are pointed back to step 1, the
                            // off step.
                            stepAction.Value = 1;
                            stepAction.MappedKey = new MappedKeyLooseRef() { KeyMapString = AlwaysOnKeyMap, MappedKeyString = "Activate Repeat" };

                            TurnOnStep.Actions.Add(stepAction);
                        }
                    }
                }
                mkActivateHotspots.Steps.Add(TurnOnStep);
            }
            else
            {
                // Broadcasting starts off: step 1 turns repeat on and step 2 turns it off, with
                // targets at their defaults.
                Step TurnOnStep = new Step();
                TurnOnStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                {
                    RepeaterTargetAction repeaterTargetAction = new RepeaterTargetAction();
                    repeaterTargetAction.Target = target_followers;
                    repeaterTargetAction.RepeaterTarget = "all other";
                    TurnOnStep.Actions.Add(repeaterTargetAction);

                    RepeaterStateAction SetState = new RepeaterStateAction();
                    SetState.Target = target_followers;
                    SetState.KeyboardState = OnOffToggle.On;
                    SetState.MouseState = OnOffToggle.On;
                    SetState.UseKeyboardState = true;
                    SetState.UseMouseState = true;
                    TurnOnStep.Actions.Add(SetState);

                    {
                        PopupTextAction popup = new PopupTextAction();
                        popup.Target = target_followers;
                        popup.Text = "Broadcasting ON";
                        popup.DurationMS = 1000;
                        popup.FadeDurationMS = 500;
                        popup.Red = 0;
                        popup.Green = 255;
                        popup.Blue = 0;
                        TurnOnStep.Actions.Add(popup);


                        ClickBarButtonAction clickBarButtonAction = new ClickBarButtonAction();
                        clickBarButtonAction.Image = new ImageLooseRef() { ImageString = "repeater on" };
                        clickBarButtonAction.ClickBarButton = new ClickBarButtonLooseRef() { ClickBarString = "Toggles", ClickBarButtonString = "Repeater" };
                        clickBarButtonAction.Target = target_self;
                        TurnOnStep.Actions.Add(clickBarButtonAction);


                        MenuButtonAction menuButtonAction = new MenuButtonAction();
                        menuButtonAction.Target = target_self;
                        menuButtonAction.MenuButton = new MenuButtonLooseRef() { MenuButtonSetString = KeyMapPrefix + "Toggles", NumButton = 1 };
                        menuButtonAction.ButtonChanges = new Button() { UseImages = true, Image = new ImageLooseRef() { ImageString = "repeater on" }, ImagePressed = new ImageLooseRef() { ImageString = "repeater pressed" } };
                        TurnOnStep.Actions.Add(menuButtonAction);

                        if (!String.IsNullOrEmpty(target_not_self))
                        {
                            MappedKeyStepAction stepAction = new MappedKeyStepAction();
                            stepAction.Target = target_not_self;
                            stepAction.Action = MappedKeyStepAction.ActionType.Set;
                            stepAction.Value = 2;
                            stepAction.MappedKey = new MappedKeyLooseRef() { KeyMapString = AlwaysOnKeyMap, MappedKeyString = "Activate Repeat" };

                            TurnOnStep.Actions.Add(stepAction);
                        }
                    }
                }
                mkActivateHotspots.Steps.Add(TurnOnStep);

                // Off step for the broadcasting-starts-off case, added second so it runs on every
                // other press.
                Step IfISBoxerStep = new Step();
                IfISBoxerStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                {
                    RepeaterStateAction SetState = new RepeaterStateAction();
                    SetState.Target = target_followers;
                    SetState.KeyboardState = OnOffToggle.Off;
                    SetState.MouseState = OnOffToggle.Off;
                    SetState.UseKeyboardState = true;
                    SetState.UseMouseState = true;
                    IfISBoxerStep.Actions.Add(SetState);

                    {
                        PopupTextAction popup = new PopupTextAction();
                        popup.Target = target_followers;
                        popup.Text = "Broadcasting OFF";
                        popup.DurationMS = 1000;
                        popup.FadeDurationMS = 500;
                        popup.Red = 255;
                        popup.Green = 255;
                        popup.Blue = 255;
                        IfISBoxerStep.Actions.Add(popup);

                        ClickBarButtonAction clickBarButtonAction = new ClickBarButtonAction();
                        clickBarButtonAction.Image = new ImageLooseRef() { ImageString = "repeater off" };
                        clickBarButtonAction.ClickBarButton = new ClickBarButtonLooseRef() { ClickBarString = "Toggles", ClickBarButtonString = "Repeater" };
                        clickBarButtonAction.Target = target_self;
                        IfISBoxerStep.Actions.Add(clickBarButtonAction);


                        MenuButtonAction menuButtonAction = new MenuButtonAction();
                        menuButtonAction.Target = target_self;
                        menuButtonAction.MenuButton = new MenuButtonLooseRef() { MenuButtonSetString = KeyMapPrefix + "Toggles", NumButton = 1 };
                        menuButtonAction.ButtonChanges = new Button() { UseImages = true, Image = new ImageLooseRef() { ImageString = "repeater off" }, ImagePressed = new ImageLooseRef() { ImageString = "repeater pressed" } };
                        IfISBoxerStep.Actions.Add(menuButtonAction);

                        if (!String.IsNullOrEmpty(target_not_self))
                        {
                            MappedKeyStepAction stepAction = new MappedKeyStepAction();
                            stepAction.Target = target_not_self;
                            stepAction.Action = MappedKeyStepAction.ActionType.Set;
                            stepAction.Value = 1;
                            stepAction.MappedKey = new MappedKeyLooseRef() { KeyMapString = AlwaysOnKeyMap, MappedKeyString = "Activate Repeat" };

                            IfISBoxerStep.Actions.Add(stepAction);
                        }
                    }
                }
                mkActivateHotspots.Steps.Add(IfISBoxerStep);
            }
            // Keyboard-and-mouse repeat toggle is complete and becomes the second mapping.
            eKeyMap.Mappings.Add(mkActivateHotspots);

            // Mouse-only repeat toggle. No Combo is set, so it has no hotkey until one is assigned
            // later.
            MappedKey mkActivateHotspotsMouse = new MappedKey();
            mkActivateHotspotsMouse.Name = "Activate Mouse Repeat";
            mkActivateHotspotsMouse.Description = "This toggles Mouse Repeat (1 to 1 broadcasting for the mouse) from the current window to all others. It does not have a Hotkey by default.";
            mkActivateHotspotsMouse.Steps = new System.Collections.Generic.List<Step>();
            //This is a Shortcut that toggles mouse broadcasting

            if (BroadcastingDefaultsOn == true)
            {
                Step IfISBoxerStep = new Step();
                IfISBoxerStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                {
                    // UseKeyboardState is false, so only the mouse state is applied; the keyboard
                    // value set here does not take part.
                    RepeaterStateAction SetState = new RepeaterStateAction();
                    SetState.Target = target_followers;
                    SetState.KeyboardState = OnOffToggle.Off;
                    SetState.MouseState = OnOffToggle.Off;
                    SetState.UseKeyboardState = false;
                    SetState.UseMouseState = true;
                    IfISBoxerStep.Actions.Add(SetState);

                    PopupTextAction popup = new PopupTextAction();
                    popup.Target = target_followers;
                    popup.Text = "Broadcasting OFF";
                    popup.DurationMS = 1000;
                    popup.FadeDurationMS = 500;
                    popup.Red = 255;
                    popup.Green = 255;
                    popup.Blue = 255;
                    IfISBoxerStep.Actions.Add(popup);


                    ClickBarButtonAction clickBarButtonAction = new ClickBarButtonAction();
                    clickBarButtonAction.Image = new ImageLooseRef() { ImageString = "repeater off" };
                    clickBarButtonAction.ClickBarButton = new ClickBarButtonLooseRef() { ClickBarString = "Toggles", ClickBarButtonString = "Repeater" };
                    clickBarButtonAction.Target = target_self;
                    IfISBoxerStep.Actions.Add(clickBarButtonAction);


                    MenuButtonAction menuButtonAction = new MenuButtonAction();
                    menuButtonAction.Target = target_self;
                    menuButtonAction.MenuButton = new MenuButtonLooseRef() { MenuButtonSetString = KeyMapPrefix + "Toggles", NumButton = 1 };
                    menuButtonAction.ButtonChanges = new Button() { UseImages = true, Image = new ImageLooseRef() { ImageString = "repeater off" }, ImagePressed = new ImageLooseRef() { ImageString = "repeater pressed" } };
                    IfISBoxerStep.Actions.Add(menuButtonAction);

                    if (!String.IsNullOrEmpty(target_not_self))
                    {
                        MappedKeyStepAction stepAction = new MappedKeyStepAction();
                        stepAction.Target = target_not_self;
                        stepAction.Action = MappedKeyStepAction.ActionType.Set;
                        stepAction.Value = 2;
                        stepAction.MappedKey = new MappedKeyLooseRef() { KeyMapString = AlwaysOnKeyMap, MappedKeyString = "Activate Repeat" };

                        IfISBoxerStep.Actions.Add(stepAction);
                    }
                }
                mkActivateHotspotsMouse.Steps.Add(IfISBoxerStep);

                // On step for mouse repeat: same order as the full repeat toggle, target first,
                // then state, with only the mouse flag in use.
                Step TurnOnStep = new Step();
                TurnOnStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                {
                    RepeaterTargetAction repeaterTargetAction = new RepeaterTargetAction();
                    repeaterTargetAction.Target = target_followers;
                    repeaterTargetAction.RepeaterTarget = "all other";
                    TurnOnStep.Actions.Add(repeaterTargetAction);

                    RepeaterStateAction SetState = new RepeaterStateAction();
                    SetState.Target = target_followers;
                    SetState.KeyboardState = OnOffToggle.On;
                    SetState.MouseState = OnOffToggle.On;
                    SetState.UseKeyboardState = false;
                    SetState.UseMouseState = true;
                    TurnOnStep.Actions.Add(SetState);

                    PopupTextAction popup = new PopupTextAction();
                    popup.Target = target_self;
                    popup.Text = "Broadcasting ON";
                    popup.DurationMS = 1000;
                    popup.FadeDurationMS = 500;
                    popup.Red = 0;
                    popup.Green = 255;
                    popup.Blue = 0;
                    TurnOnStep.Actions.Add(popup);

                    ClickBarButtonAction clickBarButtonAction = new ClickBarButtonAction();
                    clickBarButtonAction.Image = new ImageLooseRef() { ImageString = "repeater on" };
                    clickBarButtonAction.ClickBarButton = new ClickBarButtonLooseRef() { ClickBarString = "Toggles", ClickBarButtonString = "Repeater" };
                    clickBarButtonAction.Target = target_self;
                    TurnOnStep.Actions.Add(clickBarButtonAction);

                    MenuButtonAction menuButtonAction = new MenuButtonAction();
                    menuButtonAction.Target = target_self;
                    menuButtonAction.MenuButton = new MenuButtonLooseRef() { MenuButtonSetString = KeyMapPrefix + "Toggles", NumButton = 1 };
                    menuButtonAction.ButtonChanges = new Button() { UseImages = true, Image = new ImageLooseRef() { ImageString = "repeater on" }, ImagePressed = new ImageLooseRef() { ImageString = "repeater pressed" } };
                    TurnOnStep.Actions.Add(menuButtonAction);

                    if (!String.IsNullOrEmpty(target_not_self))
                    {
                        MappedKeyStepAction stepAction = new MappedKeyStepAction();
                        stepAction.Target = target_not_self;
                        stepAction.Action = MappedKeyStepAction.ActionType.Set;
                        stepAction.Value = 1;
                        stepAction.MappedKey = new MappedKeyLooseRef() { KeyMapString = AlwaysOnKeyMap, MappedKeyString = "Activate Repeat" };

                        TurnOnStep.Actions.Add(stepAction);
                    }
                }
                mkActivateHotspotsMouse.Steps.Add(TurnOnStep);
            }
            else
            {
                // Broadcasting starts off: the mouse toggle's first step turns mouse repeat on and
                // the second turns it off.
                Step TurnOnStep = new Step();
                TurnOnStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                {
                    RepeaterTargetAction repeaterTargetAction = new RepeaterTargetAction();
                    repeaterTargetAction.Target = target_followers;
                    repeaterTargetAction.RepeaterTarget = "all other";
                    TurnOnStep.Actions.Add(repeaterTargetAction);

                    RepeaterStateAction SetState = new RepeaterStateAction();
                    SetState.Target = target_followers;
                    SetState.KeyboardState = OnOffToggle.On;
                    SetState.MouseState = OnOffToggle.On;
                    SetState.UseKeyboardState = false;
                    SetState.UseMouseState = true;
                    TurnOnStep.Actions.Add(SetState);

                    PopupTextAction popup = new PopupTextAction();
                    popup.Target = target_self;
                    popup.Text = "Broadcasting ON";
                    popup.DurationMS = 1000;
                    popup.FadeDurationMS = 500;
                    popup.Red = 0;
                    popup.Green = 255;
                    popup.Blue = 0;
                    TurnOnStep.Actions.Add(popup);

                    ClickBarButtonAction clickBarButtonAction = new ClickBarButtonAction();
                    clickBarButtonAction.Image = new ImageLooseRef() { ImageString = "repeater on" };
                    clickBarButtonAction.ClickBarButton = new ClickBarButtonLooseRef() { ClickBarString = "Toggles", ClickBarButtonString = "Repeater" };
                    clickBarButtonAction.Target = target_self;
                    TurnOnStep.Actions.Add(clickBarButtonAction);

                    MenuButtonAction menuButtonAction = new MenuButtonAction();
                    menuButtonAction.Target = target_self;
                    menuButtonAction.MenuButton = new MenuButtonLooseRef() { MenuButtonSetString = KeyMapPrefix + "Toggles", NumButton = 1 };
                    menuButtonAction.ButtonChanges = new Button() { UseImages = true, Image = new ImageLooseRef() { ImageString = "repeater on" }, ImagePressed = new ImageLooseRef() { ImageString = "repeater pressed" } };
                    TurnOnStep.Actions.Add(menuButtonAction);

                    if (!String.IsNullOrEmpty(target_not_self))
                    {
                        MappedKeyStepAction stepAction = new MappedKeyStepAction();
                        stepAction.Target = target_not_self;
                        stepAction.Action = MappedKeyStepAction.ActionType.Set;
                        stepAction.Value = 2;
                        stepAction.MappedKey = new MappedKeyLooseRef() { KeyMapString = AlwaysOnKeyMap, MappedKeyString = "Activate Repeat" };

                        TurnOnStep.Actions.Add(stepAction);
                    }
                }
                mkActivateHotspotsMouse.Steps.Add(TurnOnStep);

                Step IfISBoxerStep = new Step();
                IfISBoxerStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                {
                    RepeaterStateAction SetState = new RepeaterStateAction();
                    SetState.Target = target_followers;
                    SetState.KeyboardState = OnOffToggle.Off;
                    SetState.MouseState = OnOffToggle.Off;
                    SetState.UseKeyboardState = false;
                    SetState.UseMouseState = true;
                    IfISBoxerStep.Actions.Add(SetState);

                    PopupTextAction popup = new PopupTextAction();
                    popup.Target = target_followers;
                    popup.Text = "Broadcasting OFF";
                    popup.DurationMS = 1000;
                    popup.FadeDurationMS = 500;
                    popup.Red = 255;
                    popup.Green = 255;
                    popup.Blue = 255;
                    IfISBoxerStep.Actions.Add(popup);


                    ClickBarButtonAction clickBarButtonAction = new ClickBarButtonAction();
                    clickBarButtonAction.Image = new ImageLooseRef() { ImageString = "repeater off" };
                    clickBarButtonAction.ClickBarButton = new ClickBarButtonLooseRef() { ClickBarString = "Toggles", ClickBarButtonString = "Repeater" };
                    clickBarButtonAction.Target = target_self;
                    IfISBoxerStep.Actions.Add(clickBarButtonAction);

                    MenuButtonAction menuButtonAction = new MenuButtonAction();
                    menuButtonAction.Target = target_self;
                    menuButtonAction.MenuButton = new MenuButtonLooseRef() { MenuButtonSetString = KeyMapPrefix + "Toggles", NumButton = 1 };
                    menuButtonAction.ButtonChanges = new Button() { UseImages = true, Image = new ImageLooseRef() { ImageString = "repeater off" }, ImagePressed = new ImageLooseRef() { ImageString = "repeater pressed" } };
                    IfISBoxerStep.Actions.Add(menuButtonAction);

                    if (!String.IsNullOrEmpty(target_not_self))
                    {
                        MappedKeyStepAction stepAction = new MappedKeyStepAction();
                        stepAction.Target = target_not_self;
                        stepAction.Action = MappedKeyStepAction.ActionType.Set;
                        stepAction.Value = 1;
                        stepAction.MappedKey = new MappedKeyLooseRef() { KeyMapString = AlwaysOnKeyMap, MappedKeyString = "Activate Repeat" };

                        IfISBoxerStep.Actions.Add(stepAction);
                    }
                }
                mkActivateHotspotsMouse.Steps.Add(IfISBoxerStep);
            }
            // Mouse-only repeat toggle is complete and becomes the third mapping.
            eKeyMap.Mappings.Add(mkActivateHotspotsMouse);


            {
                // Moves focus to the next window, bound to the next-window hotkey from the
                // config-style page.
                MappedKey mkNextWindow = new MappedKey();
                mkNextWindow.Name = "Next window";
                mkNextWindow.Combo = Wizard.pgConfigStyle.hotkeyNextWindow.Hotkey;
                mkNextWindow.Description = "This key can be used to rotate to the next window.";
                Step focusActiveCharStep = new Step();
                focusActiveCharStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                {
                    WindowFocusAction wfa = new WindowFocusAction();
                    // Focus moves through the windows matching the FilterTarget expression, in the
                    // direction given by Window.
                    wfa.Window = "-next";
                    wfa.FilterTarget = "((is1,is2,is3,is4,is5,is6,is7,is8,is9,is10,is11,is12,is13,is14,is15,is16,is17,is18,is19,is20,is21,is22,is23,is24,is25)&isboxer&~dxnothing)";
                    focusActiveCharStep.Actions.Add(wfa);
                }
                mkNextWindow.Steps = new System.Collections.Generic.List<Step>();
                mkNextWindow.Steps.Add(focusActiveCharStep);
                eKeyMap.Mappings.Add(mkNextWindow);
            }

            {
                // Same as Next window in the other direction; no Combo is set, so it has no hotkey
                // by default.
                MappedKey mkPrevWindow = new MappedKey();
                mkPrevWindow.Name = "Previous window";
                mkPrevWindow.Description = "This key can be used to rotate to the previous window.";
                Step focusActiveCharStep = new Step();
                focusActiveCharStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                {
                    WindowFocusAction wfa = new WindowFocusAction();
                    wfa.Window = "-previous";
                    wfa.FilterTarget = "((is1,is2,is3,is4,is5,is6,is7,is8,is9,is10,is11,is12,is13,is14,is15,is16,is17,is18,is19,is20,is21,is22,is23,is24,is25)&isboxer&~dxnothing)";
                    focusActiveCharStep.Actions.Add(wfa);
                }
                mkPrevWindow.Steps = new System.Collections.Generic.List<Step>();
                mkPrevWindow.Steps.Add(focusActiveCharStep);
                eKeyMap.Mappings.Add(mkPrevWindow);
            }

            {
                // Two-step toggle: the first press loads the Formations menu in this window and
                // the second unloads it.
                MappedKey mkForm = new MappedKey();
                mkForm.Name = "Toggle Formations Menu";
                mkForm.Description = "This key can be used to toggle the Formations Menu";
                mkForm.Steps = new System.Collections.Generic.List<Step>();

                // Fixed combo built from the letter F with all three flag arguments true; it does
                // not come from the wizard page.
                mkForm.Combo = new ISKeyCombo(true, true, true, "F");


                Step LoadStep = new Step();
                LoadStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                {
                    MenuStateAction act = new MenuStateAction();
                    act.ActionType = MenuStateAction.MenuActionType.Load;
                    act.Target = "self";
                    act.Menu = new MenuLooseRef() { MenuString = "Formations" };
                    LoadStep.Actions.Add(act);
                }
                mkForm.Steps.Add(LoadStep);

                Step UnloadStep = new Step();
                UnloadStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                {
                    MenuStateAction act = new MenuStateAction();
                    act.ActionType = MenuStateAction.MenuActionType.Unload;
                    act.Target = "self";
                    act.Menu = new MenuLooseRef() { MenuString = "Formations" };
                    UnloadStep.Actions.Add(act);
                }
                mkForm.Steps.Add(UnloadStep);

                eKeyMap.Mappings.Add(mkForm);
            }



            {
                // Same load then unload pattern for the Toggles menu, which holds the Key Map and
                // repeat buttons that the toggles above update.
                MappedKey mkTog = new MappedKey();
                mkTog.Name = "Toggle Toggles Menu";
                mkTog.Description = "This key can be used to toggle the Toggles Menu, which provides Key Map (Hotkeys) and Broadcasting Mode toggles";
                mkTog.Steps = new System.Collections.Generic.List<Step>();
                // Fixed combo on the letter B with the same three flags as the Formations toggle.
                mkTog.Combo = new ISKeyCombo(true, true, true, "B");
                Step LoadStep = new Step();
                LoadStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                {
                    MenuStateAction act = new MenuStateAction();
                    act.ActionType = MenuStateAction.MenuActionType.Load;
                    act.Target = "self";
                    act.Menu = new MenuLooseRef() { MenuString = "Toggles" };
                    LoadStep.Actions.Add(act);
                }
                mkTog.Steps.Add(LoadStep);

                Step UnloadStep = new Step();
                UnloadStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                {
                    MenuStateAction act = new MenuStateAction();
                    act.ActionType = MenuStateAction.MenuActionType.Unload;
                    act.Target = "self";
                    act.Menu = new MenuLooseRef() { MenuString = "Toggles" };
                    UnloadStep.Actions.Add(act);
                }
                mkTog.Steps.Add(UnloadStep);

                eKeyMap.Mappings.Add(mkTog);
            }

            {            // click to move
                // WoW macro mappings are added only when the WoW macros option is checked and the
                // game is WoW; otherwise none of the mapped keys in this block exist.
                if (Wizard.pgConfigStyle.checkWoWMacros.Checked == true && KnownGame == KnownGameEnum.WoW)
                {
                    {

                        // Single-step key that runs one macro in this window; the macro is named
                        // by set and macro strings.
                        MappedKey mkCTMOff = new MappedKey();
                        mkCTMOff.Name = "Click to Move Off";
                        mkCTMOff.Description = "This turns Click to Move off. It is used by the Interact with Target key in the Non-combat Key Map.";
                        mkCTMOff.Steps = new System.Collections.Generic.List<Step>();

                        Step QuSet4SlashClickToMoveOffStep = new Step();
                        QuSet4SlashClickToMoveOffStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                        {
                            WoWMacroRefAction act = new WoWMacroRefAction();
                            act.Target = "self";
                            // The macro set string and macro string must match the names of the
                            // generated macro set, since the action holds names, not objects.
                            act.WoWMacro = new WoWMacroLooseRef() { WoWMacroSetString = "Quick Setup 41", WoWMacroString = "Click-to-Move OFF" };
                            QuSet4SlashClickToMoveOffStep.Actions.Add(act);
                        }
                        mkCTMOff.Steps.Add(QuSet4SlashClickToMoveOffStep);
                        eKeyMap.Mappings.Add(mkCTMOff);

                    }

                    {

                        MappedKey mkCTMOn = new MappedKey();
                        mkCTMOn.Name = "Click to Move On";
                        mkCTMOn.Description = "This turns Click to Move on. It is used by the Interact with Target key in the Non-combat Key Map.";
                        mkCTMOn.Steps = new System.Collections.Generic.List<Step>();

                        Step QuSet4SlashClickToMoveOnStep = new Step();
                        QuSet4SlashClickToMoveOnStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                        {
                            WoWMacroRefAction act = new WoWMacroRefAction();
                            act.Target = "self";
                            act.WoWMacro = new WoWMacroLooseRef() { WoWMacroSetString = "Quick Setup 41", WoWMacroString = "Click-to-Move ON" };
                            QuSet4SlashClickToMoveOnStep.Actions.Add(act);
                        }
                        mkCTMOn.Steps.Add(QuSet4SlashClickToMoveOnStep);
                        eKeyMap.Mappings.Add(mkCTMOn);
                    }




                    {
                        // Unlike its neighbours, this one is added only when no mapping with the
                        // same name is in the Key Map yet, so the name stays unique.
                        MappedKey mkCTMOn2 = new MappedKey();
                        mkCTMOn2.Name = "Click to Move On";
                        mkCTMOn2.Description = "This turns Click to Move on. It is used by the Interact with Target key in the Non-combat Key Map.";
                        mkCTMOn2.Steps = new System.Collections.Generic.List<Step>();

                        Step QuSet4SlashClickToMoveOnStep2 = new Step();
                        QuSet4SlashClickToMoveOnStep2.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                        {
                            WoWMacroRefAction act = new WoWMacroRefAction();
                            act.Target = "self";
                            act.WoWMacro = new WoWMacroLooseRef() { WoWMacroSetString = "Quick Setup 41", WoWMacroString = "Click-to-Move ON" };
                            QuSet4SlashClickToMoveOnStep2.Actions.Add(act);
                        }
                        mkCTMOn2.Steps.Add(QuSet4SlashClickToMoveOnStep2);
                        // The name check scans the Key Map's mappings as they stand at this point.
                        if (!eKeyMap.Mappings.Exists(m => m.Name == mkCTMOn2.Name))
                            eKeyMap.Mappings.Add(mkCTMOn2);
                    }

                    {            // Follow
                        {

                            // Runs the Follow Me mapped key of the non-combat Key Map in this
                            // window, giving it a name under this Key Map for per-slot switching
                            // options.
                            MappedKey mkSlashFollow = new MappedKey();
                            mkSlashFollow.Name = "Follow";
                            mkSlashFollow.Description = "This uses the FTL Follow Me key under the Non-combat Key Map. It does not have a Hotkey by default.\r\n\r\nThe Quick Setup Wizard uses this and similar mappings for whatever character switching (e.g. follow upon character switch) options were selected on the last page. A different Mapped Key can be selected later if desired, by selecting it per Slot in your Character Set (in a drop-down box on the right side). Or just run the wizard again...";
                            mkSlashFollow.Steps = new System.Collections.Generic.List<Step>();

                            Step QuSet4SlashFollowStep = new Step();
                            QuSet4SlashFollowStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                            {
                                MappedKeyExecuteAction act = new MappedKeyExecuteAction();
                                act.Target = "self";
                                act.KeyMapString = NonCombatKeyMap;
                                act.MappedKeyString = "Follow Me";
                                QuSet4SlashFollowStep.Actions.Add(act);
                            }
                            mkSlashFollow.Steps.Add(QuSet4SlashFollowStep);
                            eKeyMap.Mappings.Add(mkSlashFollow);
                        }
                    }

                    {            // JambaMaster
                        {

                            // Runs the JambaMaster macro of the generated macro set in this
                            // window.
                            MappedKey mkSlashFollow = new MappedKey();
                            mkSlashFollow.Name = "JambaMaster";
                            mkSlashFollow.Description = "This tells the Jamba Addon to tell the other characters the current one is master.\r\n\r\nThe Quick Setup Wizard uses this and similar mappings for whatever character switching (e.g. follow upon character switch) options were selected on the last page. A different Mapped Key can be selected later if desired, by selecting it per Slot in your Character Set (in a drop-down box on the right side). Or just run the wizard again...";
                            mkSlashFollow.Steps = new System.Collections.Generic.List<Step>();

                            Step QuSet4SlashFollowStep = new Step();
                            QuSet4SlashFollowStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                            {
                                WoWMacroRefAction act = new WoWMacroRefAction();
                                act.Target = "self";
                                act.WoWMacro = new WoWMacroLooseRef() { WoWMacroSetString = "Quick Setup 41", WoWMacroString = "JambaMaster" };
                                QuSet4SlashFollowStep.Actions.Add(act);
                            }
                            mkSlashFollow.Steps.Add(QuSet4SlashFollowStep);
                            eKeyMap.Mappings.Add(mkSlashFollow);
                        }
                    }


                    {            // JambaStrobe
                        {

                            // Strobe off and on keys each run one macro; the Toggle Jamba Follow
                            // Strobing key in the non-combat Key Map uses them.
                            MappedKey mkJambaStr = new MappedKey();
                            mkJambaStr.Name = "JambaStrobe Off";
                            mkJambaStr.Description = "This tells the Jamba Addon to turn off follow strobing. It is used by Toggle Jamba Follow Strobing in the Non-combat Key Map.";
                            mkJambaStr.Steps = new System.Collections.Generic.List<Step>();

                            Step QuSet4SlashFollowStep = new Step();
                            QuSet4SlashFollowStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                            {
                                WoWMacroRefAction act = new WoWMacroRefAction();
                                act.Target = "self";
                                act.WoWMacro = new WoWMacroLooseRef() { WoWMacroSetString = "Quick Setup 41", WoWMacroString = "JambaStrobe OFF" };
                                QuSet4SlashFollowStep.Actions.Add(act);
                            }
                            mkJambaStr.Steps.Add(QuSet4SlashFollowStep);
                            eKeyMap.Mappings.Add(mkJambaStr);
                        }
                    }

                    {            // JambaStrobe
                        {

                            MappedKey mkJambaStr = new MappedKey();
                            mkJambaStr.Name = "JambaStrobe On";
                            mkJambaStr.Description = "This tells the Jamba Addon to turn on follow strobing. It is used by Toggle Jamba Follow Strobing in the Non-combat Key Map.";
                            mkJambaStr.Steps = new System.Collections.Generic.List<Step>();

                            Step QuSet4SlashFollowStep = new Step();
                            QuSet4SlashFollowStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                            {
                                WoWMacroRefAction act = new WoWMacroRefAction();
                                act.Target = "self";
                                act.WoWMacro = new WoWMacroLooseRef() { WoWMacroSetString = "Quick Setup 41", WoWMacroString = "JambaStrobe ON" };
                                QuSet4SlashFollowStep.Actions.Add(act);
                            }
                            mkJambaStr.Steps.Add(QuSet4SlashFollowStep);
                            eKeyMap.Mappings.Add(mkJambaStr);
                        }
                    }
                    {            // Follow/JambaMaster
                        {

                            // Runs two mapped keys of this same Key Map by name, Follow and then
                            // JambaMaster, so renaming either breaks this key.
                            MappedKey mkSlashFollowJambaMaster = new MappedKey();
                            mkSlashFollowJambaMaster.Name = "Follow/JambaMaster";
                            mkSlashFollowJambaMaster.Description = "This uses the Follow Me key under the Non-combat Key Map, and the JambaMaster key under this Key Map. It does not have a Hotkey by default.\r\n\r\nThe Quick Setup Wizard uses this and similar mappings for whatever character switching (e.g. follow upon character switch) options were selected on the last page. A different Mapped Key can be selected later if desired, by selecting it per Slot in your Character Set (in a drop-down box on the right side). Or just run the wizard again...";
                            mkSlashFollowJambaMaster.Steps = new System.Collections.Generic.List<Step>();

                            Step QuSet4SlashFollowStep = new Step();
                            QuSet4SlashFollowStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                            {
                                MappedKeyExecuteAction act = new MappedKeyExecuteAction();
                                act.Target = "self";
                                act.KeyMapString = AlwaysOnKeyMap;
                                act.MappedKeyString = "Follow";
                                QuSet4SlashFollowStep.Actions.Add(act);

                                MappedKeyExecuteAction act2 = new MappedKeyExecuteAction();
                                act2.Target = "self";
                                act2.KeyMapString = AlwaysOnKeyMap;
                                act2.MappedKeyString = "JambaMaster";
                                QuSet4SlashFollowStep.Actions.Add(act2);
                            }
                            mkSlashFollowJambaMaster.Steps.Add(QuSet4SlashFollowStep);
                            eKeyMap.Mappings.Add(mkSlashFollowJambaMaster);
                        }
                    }

                    {            // Follow/JambaStrobe
                        {

                            // Runs Follow and then JambaStrobe On from this Key Map, in that order
                            // within one step.
                            MappedKey mkSlashFollowJambaStrobe = new MappedKey();
                            mkSlashFollowJambaStrobe.Name = "Follow/JambaStrobe";
                            mkSlashFollowJambaStrobe.Description = "This uses the Follow Me key under the Non-combat Key Map, and the JambaStrobe On key under this Key Map. It does not have a Hotkey by default.\r\n\r\nThe Quick Setup Wizard uses this and similar mappings for whatever character switching (e.g. follow upon character switch) options were selected on the last page. A different Mapped Key can be selected later if desired, by selecting it per Slot in your Character Set (in a drop-down box on the right side). Or just run the wizard again...";
                            mkSlashFollowJambaStrobe.Steps = new System.Collections.Generic.List<Step>();

                            Step QuSet4SlashFollowStep = new Step();
                            QuSet4SlashFollowStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                            {
                                MappedKeyExecuteAction act = new MappedKeyExecuteAction();
                                act.Target = "self";
                                act.KeyMapString = AlwaysOnKeyMap;
                                act.MappedKeyString = "Follow";
                                QuSet4SlashFollowStep.Actions.Add(act);

                                MappedKeyExecuteAction act2 = new MappedKeyExecuteAction();
                                act2.Target = "self";
                                act2.KeyMapString = AlwaysOnKeyMap;
                                act2.MappedKeyString = "JambaStrobe On";
                                QuSet4SlashFollowStep.Actions.Add(act2);
                            }
                            mkSlashFollowJambaStrobe.Steps.Add(QuSet4SlashFollowStep);
                            eKeyMap.Mappings.Add(mkSlashFollowJambaStrobe);
                        }
                    }

                    {            // Follow/JambaMaster/JambaStrobe
                        {

                            // Runs Follow, JambaMaster and JambaStrobe On in that order; its name
                            // lists them in a different order than the actions run.
                            MappedKey mkSlashFollowJambaMasterJambaStrobe = new MappedKey();
                            mkSlashFollowJambaMasterJambaStrobe.Name = "Follow/JambaStrobe/JambaMaster";
                            mkSlashFollowJambaMasterJambaStrobe.Description = "This uses the Follow Me key under the Non-combat Key Map, the JambaMaster and the JambaStrobe On key under this Key Map. It does not have a Hotkey by default.\r\n\r\nThe Quick Setup Wizard uses this and similar mappings for whatever character switching (e.g. follow upon character switch) options were selected on the last page. A different Mapped Key can be selected later if desired, by selecting it per Slot in your Character Set (in a drop-down box on the right side). Or just run the wizard again...";
                            mkSlashFollowJambaMasterJambaStrobe.Steps = new System.Collections.Generic.List<Step>();

                            Step QuSet4SlashFollowStep = new Step();
                            QuSet4SlashFollowStep.Actions = new System.Collections.Generic.List<MappedKeyAction>();
                            {
                                MappedKeyExecuteAction act = new MappedKeyExecuteAction();
                                act.Target = "self";
                                act.KeyMapString = AlwaysOnKeyMap;
                                act.MappedKeyString = "Follow";
                                QuSet4SlashFollowStep.Actions.Add(act);

                                MappedKeyExecuteAction act2 = new MappedKeyExecuteAction();
                                act2.Target = "self";
                                act2.KeyMapString = AlwaysOnKeyMap;
                                act2.MappedKeyString = "JambaMaster";
                                QuSet4SlashFollowStep.Actions.Add(act2);

                                MappedKeyExecuteAction act3 = new MappedKeyExecuteAction();
                                act3.Target = "self";
                                act3.KeyMapString = AlwaysOnKeyMap;
                                act3.MappedKeyString = "JambaStrobe On";
                                QuSet4SlashFollowStep.Actions.Add(act3);
                            }
                            mkSlashFollowJambaMasterJambaStrobe.Steps.Add(QuSet4SlashFollowStep);
                            eKeyMap.Mappings.Add(mkSlashFollowJambaMasterJambaStrobe);
                        }
                    }
                }
            }






            // The chat mode toggler exists only for the standard action RPG style.
            if (Wizard.pgConfigStyle.ConfigStyle == QSWStyleEnum.StandardActionRPG)
            {
                MappedKey chat = new MappedKey();
                chat.Name = "Chat Mode Toggler";
                // Per-key settings that override the Key Map's: no FTL modifiers, no hold, and the
                // default mode instead of on release.
                chat.UseFTLModifiers = new NullableBool() { Value = false };
                chat.Hold = new NullableBool() { Value = false };
                chat.Mode = MappedKeyMode.Default;
                chat.Description = "This Hotkey will temporarily enable a White List for Broadcasting Mode, in order to only broadcast certain buttons (e.g. to attack if needed) but not others (e.g. so you can type in chat in one window)";
                chat.Steps = new System.Collections.Generic.List<Step>();

                // Keys kept by the white list: number keys 1 to 4 and the control, shift and menu
                // keys on both sides.
                System.Collections.Generic.List<ISKey> keyList = new System.Collections.Generic.List<ISKey>();

                keyList.Add(new ISKey(VirtualKeys.N1));
                keyList.Add(new ISKey(VirtualKeys.N2));
                keyList.Add(new ISKey(VirtualKeys.N3));
                keyList.Add(new ISKey(VirtualKeys.N4));
                keyList.Add(new ISKey(VirtualKeys.LeftControl));
                keyList.Add(new ISKey(VirtualKeys.RightControl));
                keyList.Add(new ISKey(VirtualKeys.LeftShift));
                keyList.Add(new ISKey(VirtualKeys.RightShift));
                keyList.Add(new ISKey(VirtualKeys.LeftMenu));
                keyList.Add(new ISKey(VirtualKeys.RightMenu));

                Step chatOn = new Step();
                chatOn.Actions = new System.Collections.Generic.List<MappedKeyAction>();

                // Step 1 puts a white list on repeating in every window, so only the listed keys
                // are broadcast.
                RepeaterListAction barOn = new RepeaterListAction();
                barOn.Target = "all";
                barOn.WhiteOrBlackListType = RepeaterProfile.ListType.WhiteList;
                barOn.WhiteOrBlackList = keyList;
                chatOn.Actions.Add(barOn);

                // Moves the other windows to step 2 so the next press anywhere turns chat mode
                // off.
                MappedKeyStepAction xComAct = new MappedKeyStepAction();
                xComAct.Target = "all other";
                xComAct.Action = MappedKeyStepAction.ActionType.Set;
                xComAct.Value = 2;
                xComAct.MappedKey = new MappedKeyLooseRef() { KeyMapString = AlwaysOnKeyMap, MappedKeyString = "Chat Mode Toggler" };
                chatOn.Actions.Add(xComAct);

                {
                    PopupTextAction popup = new PopupTextAction();
                    popup.Target = "self";
                    popup.Text = "Chat Mode ON";
                    popup.DurationMS = 1000;
                    popup.FadeDurationMS = 500;
                    popup.Red = 0;
                    popup.Green = 255;
                    popup.Blue = 0;
                    chatOn.Actions.Add(popup);
                }

                // Step 2 sets the other windows back to step 1, then sets the list type to Ignore
                // in every window, with no key list given.
                Step chatOff = new Step();
                chatOff.Actions = new System.Collections.Generic.List<MappedKeyAction>();

                MappedKeyStepAction xComAct2 = new MappedKeyStepAction();
                xComAct2.Target = "all other";
                xComAct2.Action = MappedKeyStepAction.ActionType.Set;
                xComAct2.Value = 1;
                xComAct2.MappedKey = new MappedKeyLooseRef() { KeyMapString = AlwaysOnKeyMap, MappedKeyString = "Chat Mode Toggler" };
                chatOff.Actions.Add(xComAct2);

                RepeaterListAction barOff = new RepeaterListAction();
                barOff.Target = "all";
                barOff.WhiteOrBlackListType = RepeaterProfile.ListType.Ignore;
                chatOff.Actions.Add(barOff);

                {
                    PopupTextAction popup = new PopupTextAction();
                    popup.Target = "self";
                    popup.Text = "Chat Mode OFF";
                    popup.DurationMS = 1000;
                    popup.FadeDurationMS = 500;
                    popup.Red = 255;
                    popup.Green = 255;
                    popup.Blue = 255;
                    chatOff.Actions.Add(popup);
                }

                // Step order decides behaviour: the first press enables chat mode, the second
                // disables it.
                chat.Steps.Add(chatOn);
                chat.Steps.Add(chatOff);

                eKeyMap.Mappings.Add(chat);
            }


            // Only a newly built Key Map reaches this line; adding it here lets later calls find
            // it by name and return early.
            Program.ToolkitProfile.KeyMaps.Add(eKeyMap);

            return eKeyMap;
        }
    }
}

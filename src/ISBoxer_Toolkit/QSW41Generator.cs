/*
 * Builds the non-combat key map for the setup wizard, or returns the one the profile already has
 * under the NonCombatKeyMap name. A new map is filled with movement, formation and turn keys, then
 * Assist Me, Follow Me and Target Me keys whose form depends on the wizard's FTL choices. It then
 * adds interact and invite keys that vary with the macro checkbox and the chosen game, and
 * per-slot hold-to-control keys for two config styles. Keys refer to each other and to keys in
 * AlwaysOnKeyMap only by name, so those strings must match the names actually created. The
 * finished map is added to Program.ToolkitProfile.KeyMaps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms ;
using System.Security.Permissions;
using Microsoft.Win32;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Configs.MenuMan;

namespace ISBoxer_Toolkit
{
    internal partial class QSW41Generator
    {
/// <summary>
/// Returns the non-combat KeyMap, creating and registering it on first call. Every setting comes
/// from the wizard pages (Wizard.pgConfigStyle and Wizard.pgGame) as they are at call time. A
/// second call returns the stored map unchanged, even if the wizard options have changed since.
/// </summary>
private
		KeyMap GenerateNonCombat()
		{
			//if this KeyMap already exists, don't recreate it
			KeyMap km = Program . ToolkitProfile . FindKeyMap ( NonCombatKeyMap );
			// An existing map is returned without any changes, so this method never adds duplicate
			// mappings to the profile.
			if ( km != null )
			{
				return km ;
			}

			km = new KeyMap ( ) ;
			km . Name = NonCombatKeyMap;
			km . Description = "This Key Map is intended for general and non-combat use, things that can typically be used by all of your Character Sets." + Environment.NewLine
				+ Environment . NewLine + "Use the Mapped Key Wizard to easily send keys to other windows." ;
			// These are map-level settings; many of the keys below set their own UseFTLModifiers,
			// Hold and Mode values.
			km . Mappings = new List <Configs.KeyMaps.MappedKey>( ) ;
			km . UseFTLModifiers = false ;
			km . Hold = false ;
			km . Mode = MappedKeyMode . OnRelease ;

			//Others Jump

			MappedKey mk = new MappedKey ( ) ;
			mk . Name = "Others Jump";
			mk . Hold = true ;
			mk . Description = "Makes your other characters jump. Configure a Hotkey, such as Ctrl+Space, to try this out!";
			mk . Steps = new List <Configs.KeyMaps.Step>( ) ;

			Step step = new Step ( ) ;
			step . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
			// The "all other" target sends the Jump variable keystroke to every window except the
			// one where the key was pressed.
			step . Actions . Add ( new  VariableKeystrokeAction {  Name = "Jump" , Target = "all other"} ) ;

			mk . Steps . Add ( step ) ;
			km . Mappings . Add ( mk ) ;

			// Formation Flying V
			MappedKey fmflyingv = new MappedKey ( ) ;
			fmflyingv . Name = "Flying V Formation";
			fmflyingv . Hold = true ;
			fmflyingv . Description = "Make sure your movement keys are configured under Variable Keystrokes in order to use this Formation!" + Environment . NewLine + Environment . NewLine + "The Flying V aligns your characters in a V behind the active character";
			fmflyingv . Steps = new List <Configs.KeyMaps.Step>( ) ;
			Step fmflyingvstep0 = new Step ( ) ;
			fmflyingvstep0 . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;

			// The loops append their index to this prefix, so each action gets its own target
			// string ending in #1, #2 and so on. The same literal appears again for the Line and
			// Star formations, so a change here must be made in all three.
			string fmflyingvs = "other isboxer&((is1,is2,is3,is4,is5,is6,is7,is8,is9,is10,is11,is12,is13,is14,is15,is16,is17,is18,is19,is20)&~dxnothing)#";
			bool fmflyingvodd = true;
			// Step 0 alternates sides while sending Move Backward to every index: #1 back+left, #2
			// back+right, #3 back+left, #4 back+right. The result is 8 actions.
			for (int fmflyingvi = 1; fmflyingvi <= 4; ++fmflyingvi)
            {
				fmflyingvstep0 . Actions . Add ( new VariableKeystrokeAction{ Name = "Move Backward" , Target = fmflyingvs + fmflyingvi.ToString()} ) ;
				if (fmflyingvodd)
                {
					fmflyingvstep0 . Actions . Add ( new VariableKeystrokeAction{ Name = "Move Left" , Target = fmflyingvs + fmflyingvi.ToString()} ) ;
				} else {
					fmflyingvstep0 . Actions . Add ( new VariableKeystrokeAction{ Name = "Move Right" , Target = fmflyingvs + fmflyingvi.ToString()} ) ;
				}
				fmflyingvodd = !fmflyingvodd;
			}
			Step fmflyingvstep1 = new Step ( ) ;
			fmflyingvstep1 . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
			// The parity flag is reset so that index 3 gets Left again, the same side it got in
			// step 0.
			fmflyingvodd = true;
			// Step 1 repeats back+side only for #3 (left) and #4 (right), so those two move
			// further back than #1 and #2.
			for (int fmflyingvj = 3; fmflyingvj <= 4; ++fmflyingvj)
			{
				fmflyingvstep1 . Actions . Add ( new VariableKeystrokeAction{ Name = "Move Backward" , Target = fmflyingvs + fmflyingvj.ToString()} ) ;
				if (fmflyingvodd)
				{
					fmflyingvstep1 . Actions . Add ( new VariableKeystrokeAction{ Name = "Move Left" , Target = fmflyingvs + fmflyingvj.ToString()} ) ;
				} else {
					fmflyingvstep1 . Actions . Add ( new VariableKeystrokeAction{ Name = "Move Right" , Target = fmflyingvs + fmflyingvj.ToString()} ) ;
				}
				fmflyingvodd = !fmflyingvodd;
			}

			fmflyingv . Steps . Add ( fmflyingvstep0 ) ;
			fmflyingv . Steps . Add ( fmflyingvstep1 ) ;
			km . Mappings . Add ( fmflyingv ) ;


			// Formation Line
			MappedKey fmline = new MappedKey ( ) ;
			fmline . Name = "Line Formation";
			fmline . Hold = true ;
			fmline . Description = "Make sure your movement keys are configured under Variable Keystrokes in order to use this Formation!" + Environment . NewLine + Environment . NewLine + "The Line formation aligns your characters in a line to the left and right of the active character.";
			fmline . Steps = new List <Configs.KeyMaps.Step>( ) ;
			Step fmlinestep0 = new Step ( ) ;
			fmlinestep0 . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
			// This prefix is the same as the Flying V prefix. Only the number appended in the
			// loops changes the target.
			var fmlines = "other isboxer&((is1,is2,is3,is4,is5,is6,is7,is8,is9,is10,is11,is12,is13,is14,is15,is16,is17,is18,is19,is20)&~dxnothing)#";
			bool fmlineodd = true;
			// Step 0 only moves sideways: #1 left, #2 right, #3 left, #4 right, #5 left.
			for (int fmlinei = 1; fmlinei <= 5; ++fmlinei)
			{
				if (fmlineodd)
                {
					fmlinestep0 . Actions . Add ( new VariableKeystrokeAction{ Name = "Move Left" , Target = fmlines + fmlinei.ToString()} ) ;
				} else {
					fmlinestep0 . Actions . Add ( new VariableKeystrokeAction{ Name = "Move Right" , Target = fmlines + fmlinei.ToString()} ) ;
				}
				fmlineodd = !fmlineodd;
			}

			Step fmlinestep1 = new Step ( ) ;
			fmlinestep1 . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
			fmlineodd = true;
			for (int fmlinej = 1; fmlinej <= 5; ++fmlinej)
			{
				// Indices 3 and 4 are skipped in step 1, so only #1, #2 and #5 take a second
				// sideways step.
				if (fmlinej < 3 || fmlinej > 4)
				{
					if (fmlineodd)
					{
						fmlinestep1 . Actions . Add ( new VariableKeystrokeAction{ Name = "Move Left" , Target = fmlines + fmlinej.ToString()} ) ;
					} else {
						fmlinestep1 . Actions . Add ( new VariableKeystrokeAction{ Name = "Move Right" , Target = fmlines + fmlinej.ToString()} ) ;
					}
				}
				// The toggle sits outside the if, so skipped indices still flip the parity. This
				// keeps #5 on Left, matching step 0. If the toggle moved inside the if, #5 would
				// get Right.
				fmlineodd = !fmlineodd;
			}
			fmline . Steps . Add ( fmlinestep0 ) ;
			fmline . Steps . Add ( fmlinestep1 ) ;
			km . Mappings . Add ( fmline ) ;

			// Formation Star
			MappedKey fmstar = new MappedKey ( ) ;
			fmstar . Name = "Star Formation";
			fmstar . Hold = true ;
			fmstar . Description = "Make sure your movement keys are configured under Variable Keystrokes in order to use this Formation!" + Environment . NewLine + Environment . NewLine + "The Star formation aligns your characters in all four directions around the leader (forward, backward, left and right). Works for up to 5 characters.";
			fmstar . Steps = new List <Configs.KeyMaps.Step>( ) ;
			Step fmstarstep0 = new Step ( ) ;
			fmstarstep0 . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
			var fmstars = "other isboxer&((is1,is2,is3,is4,is5,is6,is7,is8,is9,is10,is11,is12,is13,is14,is15,is16,is17,is18,is19,is20)&~dxnothing)#";
			// This single step sends each of four targets a different direction: #1 backward, #2
			// forward, #3 left, #4 right.
			fmstarstep0 . Actions . Add ( new VariableKeystrokeAction{ Name = "Move Backward" , Target = fmstars + "1"} ) ;
			fmstarstep0 . Actions . Add ( new VariableKeystrokeAction{ Name = "Move Forward" , Target = fmstars + "2"} ) ;
			fmstarstep0 . Actions . Add ( new VariableKeystrokeAction{ Name = "Move Left" , Target = fmstars + "3"} ) ;
			fmstarstep0 . Actions . Add ( new VariableKeystrokeAction{ Name = "Move Right" , Target = fmstars + "4"} ) ;
			fmstar . Steps . Add ( fmstarstep0 ) ;
			km . Mappings . Add ( fmstar ) ;

			// Others Left
			MappedKey oleft = new MappedKey ( ) ;
			oleft . Name = "Others turn Left";
			oleft . Hold = true ;
			oleft . Description = "Make sure your movement keys are configured under Variable Keystrokes in order to use this!" + Environment . NewLine + Environment . NewLine + "This can be used to break auto-follow (some games do not provide a more convenient method), just set a Hotkey and, if needed, change the key it sends to the other windows in step 1.";
			oleft . Steps = new List <Configs.KeyMaps.Step>( ) ;
			Step stepol = new Step ( ) ;
			stepol . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
			// Like Others Jump, the keystroke goes to every window but the current one. Only the
			// variable keystroke name differs between the left and right versions.
			stepol . Actions . Add ( new  VariableKeystrokeAction {  Name = "Turn Left" , Target = "all other"} ) ;
			oleft.Steps.Add(stepol);
			km . Mappings . Add ( oleft ) ;

			// Others Right
			MappedKey oright = new MappedKey ( ) ;
			oright . Name = "Others turn Right";
			oright . Hold = true ;
			oright . Description = "Make sure your movement keys are configured under Variable Keystrokes in order to use this!" + Environment . NewLine + Environment . NewLine + "This can be used to break auto-follow (some games do not provide a more convenient method), just set a Hotkey and, if needed, change the key it sends to the other windows in step 1.";
			oright . Steps = new List <Configs.KeyMaps.Step>( ) ;
			Step sr = new Step ( ) ;
			sr . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
			sr . Actions . Add ( new  VariableKeystrokeAction {  Name = "Turn Right" , Target = "all other"} ) ;
			oright.Steps.Add(sr);
			km . Mappings . Add ( oright ) ;

			// The three-way choice on UseFTL and UseSingleKeyFTL is repeated below for Follow Me
			// and Target Me. Each branch adds exactly one key named "Assist Me", which the
			// interact keys later execute by that name.
			if ( Wizard . pgConfigStyle . UseFTL )
			{
				if ( Wizard . pgConfigStyle . UseSingleKeyFTL )
				{
					MappedKey assistme = new MappedKey ( ) ;
					assistme . Name = "Assist Me";
					// In the single-key FTL form, the wizard's assist hotkey is used with FTL
					// modifiers turned on.
					assistme . UseFTLModifiers = true ;
					assistme . Hold = false ;
					assistme . Mode = MappedKeyMode . Default;
					assistme . Combo = Wizard . pgConfigStyle . hotkeyAssist . Hotkey ;
					assistme . Description = "This is an FTL-based Assist Me. It relies on an in-game /assist macro per Character in order to assist the right toon." ;
					assistme . Steps = new List <Configs.KeyMaps.Step>( ) ;
					Step steptwo = new Step ( ) ;
					steptwo . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
					// A macro reference is used only when the macro checkbox is ticked and the
					// known game is KnownGameEnum.WoW. Otherwise the "Assist FTL" variable
					// keystroke is sent instead.
					if ( Wizard . pgConfigStyle . checkWoWMacros.Checked && ( Wizard . pgGame . KnownGame == KnownGameEnum . WoW ) )
					{
						// The macro is looked up by set name and macro text, so both strings must
						// match the macro set created elsewhere.
						steptwo . Actions . Add ( new WoWMacroRefAction{ WoWMacro = new WoWMacroLooseRef{
							WoWMacroSetString = "Quick Setup 41" ,
							WoWMacroString = "/assist {FTL}"
							} , Target = "all other"} ) ;
					} else {
						steptwo . Actions . Add ( new VariableKeystrokeAction{ Name = "Assist FTL" , Target = "all other"} ) ;
					}
					assistme . Steps . Add ( steptwo ) ;
					km . Mappings . Add ( assistme ) ;
				} else {
					// In the multi-key FTL form no Combo is assigned, so this key has no hotkey
					// until one is set by hand.
					MappedKey assistme = new MappedKey ( ) ;
					assistme . Name = "Assist Me";
					assistme . UseFTLModifiers = false ;
					assistme . Hold = true ;
					assistme . Description = "This 'Assist Me' relies on an in-game /assist macro per Character in order to assist the right toon.";
					assistme . Steps = new List <Configs.KeyMaps.Step>( ) ;
					Step steptwo = new Step ( ) ;
					steptwo . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
					// The {SLOT} token is left in the keystroke name exactly as written. The same
					// name is used for every target window.
					steptwo . Actions . Add ( new VariableKeystrokeAction{ Name = "Assist Slot {SLOT}" , Target = "all other"} ) ;
					assistme . Steps . Add ( steptwo ) ;
					km . Mappings . Add ( assistme ) ;
				}
			}else{
				// Without FTL, Assist Me takes two steps in OnPressAndRelease mode. Step 0 sends
				// each other window its "Target Slot {SLOT}" keystroke, and step 1 sends "Assist
				// Target".
				MappedKey assistme = new MappedKey ( ) ;
				assistme . Name = "Assist Me";
				assistme . UseFTLModifiers = false;
				assistme . Hold = false;
				assistme . Mode = MappedKeyMode . OnPressAndRelease;
				assistme . Combo = Wizard . pgConfigStyle . hotkeyAssist . Hotkey ;
				assistme . Description = "To use this Hotkey, you must:" + Environment . NewLine +
					Environment . NewLine + "1. Give it a Hotkey" +
					Environment . NewLine + Environment.NewLine + "2. Configure the 'Assist Target' Variable Keystroke. (In the top left pane, select Variable Keystrokes, then find it in the bottom left)" +
					Environment . NewLine + Environment.NewLine + "3. Configure each of the \"Target Slot #\" Variable Keystrokes, for each Slot in your Character Set. (In the top left pane, select your Character set. Then in the bottom left pane, click each Slot number. Click 'Variable Keystrokes' tab in the bottom right.  Add Target Slot 1, Target Slot 2, etc, giving it the Hotkey this character needs to press in order to Target each other character)";
				assistme . Steps = new List <Configs.KeyMaps.Step>( ) ;
				Step steptwo = new Step ( ) ;
				steptwo . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
				steptwo . Actions . Add ( new VariableKeystrokeAction{ Name = "Target Slot {SLOT}" , Target = "all other"} ) ;
				assistme . Steps . Add ( steptwo ) ;
				Step stepthree = new Step ( ) ;
				stepthree . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
				stepthree . Actions . Add ( new VariableKeystrokeAction{ Name = "Assist Target" , Target = "all other"} ) ;
				assistme . Steps . Add ( stepthree ) ;
				km . Mappings . Add ( assistme ) ;
			}

			// This has the same three-way structure as Assist Me, but it uses the follow hotkey,
			// the "/follow {FTL}" macro and the follow keystroke names.
			if ( Wizard . pgConfigStyle . UseFTL )
			{
				if ( Wizard . pgConfigStyle . UseSingleKeyFTL )
				{
					MappedKey mfollowme = new MappedKey ( ) ;
					mfollowme . Name = "Follow Me";
					mfollowme . UseFTLModifiers = true ;
					mfollowme . Hold = false ;
					mfollowme . Mode = MappedKeyMode . Default;
					mfollowme . Combo = Wizard . pgConfigStyle . hotkeyFollow . Hotkey ;
					mfollowme . Description = "This is an FTL-based Follow Me. It relies on an in-game /follow macro per Character in order to follow the right toon." ;
					mfollowme . Steps = new List <Configs.KeyMaps.Step>( ) ;
					Step steptwo = new Step ( ) ;
					steptwo . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
					if ( Wizard . pgConfigStyle . checkWoWMacros.Checked && ( Wizard . pgGame . KnownGame == KnownGameEnum . WoW ) )
					{
						// This uses the same macro set name as the assist macro, with the follow
						// command text.
						steptwo . Actions . Add ( new WoWMacroRefAction{ WoWMacro = new WoWMacroLooseRef{
							WoWMacroSetString = "Quick Setup 41" ,
							WoWMacroString = "/follow {FTL}"
							} , Target = "all other"} ) ;
					} else {
						steptwo . Actions . Add ( new VariableKeystrokeAction{ Name = "Follow FTL" , Target = "all other"} ) ;
					}
					mfollowme . Steps . Add ( steptwo ) ;
					km . Mappings . Add ( mfollowme ) ;
				} else {

					// As with Assist Me, the multi-key FTL form gets no Combo.
					MappedKey mfollowme = new MappedKey ( ) ;
					mfollowme . Name = "Follow Me";
					mfollowme . UseFTLModifiers = false ;
					mfollowme . Hold = true ;
					mfollowme . Description = "This 'Follow Me' relies on an in-game /follow macro per Character in order to follow the right toon.";
					mfollowme . Steps = new List <Configs.KeyMaps.Step>( ) ;
					Step steptwo = new Step ( ) ;
					steptwo . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
					steptwo . Actions . Add ( new VariableKeystrokeAction{ Name = "Follow Slot {SLOT}" , Target = "all other"} ) ;
					mfollowme . Steps . Add ( steptwo ) ;
					km . Mappings . Add ( mfollowme ) ;
				}
			}else{
				MappedKey mfollowme = new MappedKey ( ) ;
				mfollowme . Name = "Follow Me";
				mfollowme . UseFTLModifiers = false;
				mfollowme . Hold = false;
				mfollowme . Mode = MappedKeyMode . OnPressAndRelease;
				mfollowme . Combo = Wizard . pgConfigStyle . hotkeyFollow . Hotkey ;
				mfollowme . Description = "To use this Hotkey, you must:" + Environment . NewLine +
					Environment . NewLine + "1. Give it a Hotkey" +
					Environment . NewLine + Environment.NewLine + "2. Configure the 'Follow Target' Variable Keystroke. (In the top left pane, select Variable Keystrokes, then find it in the bottom left)" +
					Environment . NewLine + Environment.NewLine + "3. Configure each of the \"Target Slot #\" Variable Keystrokes, for each Slot in your Character Set. (In the top left pane, select your Character set. Then in the bottom left pane, click each Slot number. Click 'Variable Keystrokes' tab in the bottom right.  Add Target Slot 1, Target Slot 2, etc, giving it the Hotkey this character needs to press in order to Target each other character)";
				mfollowme . Steps = new List <Configs.KeyMaps.Step>( ) ;
				Step steptwo = new Step ( ) ;
				steptwo . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
				// Unlike Assist Me, the non-FTL Follow Me targets "other follower" rather than
				// "all other", and it does so in both steps.
				steptwo . Actions . Add ( new VariableKeystrokeAction{ Name = "Target Slot {SLOT}" , Target = "other follower" } ) ;
				mfollowme . Steps . Add ( steptwo ) ;
				Step stepthree = new Step ( ) ;
				stepthree . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
				stepthree . Actions . Add ( new VariableKeystrokeAction{ Name = "Follow Target" , Target = "other follower" } ) ;
				mfollowme . Steps . Add ( stepthree ) ;
				km . Mappings . Add ( mfollowme ) ;
			}

			// This is the third repetition of the FTL branch pattern, here for Target Me.
			if ( Wizard . pgConfigStyle . UseFTL )
			{
				if ( Wizard . pgConfigStyle . UseSingleKeyFTL )
				{
					// The single-key FTL Target Me sets neither a Mode nor a Combo, unlike the
					// Assist Me and Follow Me versions.
					MappedKey targetme = new MappedKey ( ) ;
					targetme . Name = "Target Me";
					targetme . UseFTLModifiers = true ;
					targetme . Hold = false ;
					targetme . Description = "This is an FTL-based Target Me. It relies on an in-game /target macro per Character in order to target the right toon." ;
					targetme . Steps = new List <Configs.KeyMaps.Step>( ) ;
					Step steptwo = new Step ( ) ;
					steptwo . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
					if ( Wizard . pgConfigStyle . checkWoWMacros.Checked && ( Wizard . pgGame . KnownGame == KnownGameEnum . WoW ) )
					{
						// The macro text here is "/targetexact {FTL}", not a plain target command.
						steptwo . Actions . Add ( new WoWMacroRefAction{ WoWMacro = new WoWMacroLooseRef{
							WoWMacroSetString = "Quick Setup 41" ,
							WoWMacroString = "/targetexact {FTL}"
							} , Target = "all other"} ) ;
					} else {
						steptwo . Actions . Add ( new VariableKeystrokeAction{ Name = "Target FTL" , Target = "all other"} ) ;
					}
					targetme . Steps . Add ( steptwo ) ;
					km . Mappings . Add ( targetme ) ;
				} else {
					MappedKey targetme = new MappedKey ( ) ;
					targetme . Name = "Target Me";
					targetme . UseFTLModifiers = false ;
					targetme . Hold = true ;
					targetme . Description = "This 'Target Me' relies on an in-game /target macro per Character in order to target the right toon.";
					targetme . Steps = new List <Configs.KeyMaps.Step>( ) ;
					Step steptwo = new Step ( ) ;
					steptwo . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
					steptwo . Actions . Add ( new VariableKeystrokeAction{ Name = "Target Slot {SLOT}" , Target = "all other"} ) ;
					targetme . Steps . Add ( steptwo ) ;
					km . Mappings . Add ( targetme ) ;
				}
			}else{
				// The non-FTL Target Me has only the slot-targeting step. There is no second step
				// as in Assist Me and Follow Me, and no Combo.
				MappedKey targetme = new MappedKey ( ) ;
				targetme . Name = "Target Me";
				targetme . UseFTLModifiers = false;
				targetme . Hold = false;
				targetme . Description = "To use this Hotkey, you must:" + Environment . NewLine +
					Environment . NewLine + "1. Give it a Hotkey" +
					Environment . NewLine + Environment.NewLine + "2. Configure each of the \"Target Slot #\" Variable Keystrokes, for each Slot in your Character Set. (In the top left pane, select your Character set. Then in the bottom left pane, click each Slot number. Click 'Variable Keystrokes' tab in the bottom right.  Add Target Slot 1, Target Slot 2, etc, giving it the Hotkey this character needs to press in order to Target each other character)";
				targetme . Steps = new List <Configs.KeyMaps.Step>( ) ;
				Step steptwo = new Step ( ) ;
				steptwo . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
				steptwo . Actions . Add ( new VariableKeystrokeAction{ Name = "Target Slot {SLOT}" , Target = "all other"} ) ;
				targetme . Steps . Add ( steptwo ) ;
				km . Mappings . Add ( targetme ) ;
			}

			// The same macro-and-game condition used above selects the extra keys. These are the
			// strobing toggle, three interact keys and Invite Team. Otherwise a single generic
			// Interact with Target key is added.
			if ( Wizard . pgConfigStyle . checkWoWMacros.Checked && ( Wizard . pgGame . KnownGame == KnownGameEnum . WoW ) )
			{
				//QSW Toggle JambaStrobe

				MappedKey mk1 = new MappedKey ( ) ;
				// This name is also used as a loose reference in this key's own step actions
				// below. Renaming it here without renaming those references breaks the step
				// syncing.
				mk1 . Name = "Toggle Jamba Follow Strobing";
				mk1.UseFTLModifiers = false;
				mk1.Hold = false;
				mk1 . Description = "Turns Jamba Follow Strobing on or off";
				mk1 . Steps = new List <Configs.KeyMaps.Step>( ) ;

				Step stepQSWTogglesStrobe0 = new Step ( ) ;
				stepQSWTogglesStrobe0 . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
				// (uint)(0.5 * 1000) gives 500 ms for both display and fade. The ON popup is green
				// (0,255,0), and it is shown only in the window where the key was pressed.
				stepQSWTogglesStrobe0 . Actions . Add ( new  PopupTextAction {  Target = "self" , Text = "Jamba Auto-follow Strobing ON", DurationMS = (uint) (0.5 * 1000), FadeDurationMS = (uint) (0.5 * 1000), Red = (uint) 0, Green = (uint)255 , Blue=(uint)0} ) ;
				// The "JambaStrobe On" key in AlwaysOnKeyMap is switched on locally and in every
				// other window before the follow key is executed.
				stepQSWTogglesStrobe0 . Actions . Add ( new  MappedKeyStateAction {  KeyMapString = AlwaysOnKeyMap , MappedKeyString = "JambaStrobe On" , Target = "self" , Value = OnOffToggle.On} ) ;
				stepQSWTogglesStrobe0 . Actions . Add ( new  MappedKeyStateAction {  KeyMapString = AlwaysOnKeyMap , MappedKeyString = "JambaStrobe On" , Target = "all other" , Value = OnOffToggle.On} ) ;
				stepQSWTogglesStrobe0 . Actions . Add ( new  MappedKeyExecuteAction {  KeyMapString = AlwaysOnKeyMap , MappedKeyString = "Follow/JambaStrobe", Target = "self"} ) ;
				// This moves the same toggle key in every other window to step 2, the OFF step.
				// The next press in any window then turns strobing off, so all windows stay in
				// step.
				stepQSWTogglesStrobe0 . Actions . Add ( new  MappedKeyStepAction {  Target = "all other" , Action = MappedKeyStepAction.ActionType.Set , Value = 2 , MappedKey = new MappedKeyLooseRef{ KeyMapString = NonCombatKeyMap, MappedKeyString = "Toggle Jamba Follow Strobing"}} ) ;
				mk1 . Steps . Add ( stepQSWTogglesStrobe0 ) ;
				Step stepQSWTogglesStrobe1 = new Step ( ) ;
				stepQSWTogglesStrobe1 . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
				// The OFF popup uses the same 500 ms timings, but it is white (255,255,255).
				stepQSWTogglesStrobe1 . Actions . Add ( new  PopupTextAction {  Target = "self" , Text = "Jamba Auto-follow Strobing OFF", DurationMS = (uint) (0.5 * 1000), FadeDurationMS = (uint)(0.5 * 1000), Red = (uint) 255, Green = (uint) 255, Blue = (uint) 255} ) ;
				// Target "all" turns the state off in every window with a single action, where
				// step 0 needed two actions.
				stepQSWTogglesStrobe1 . Actions . Add ( new  MappedKeyStateAction {  KeyMapString = AlwaysOnKeyMap , MappedKeyString = "JambaStrobe On" , Target ="all", Value = OnOffToggle.Off} ) ;
				stepQSWTogglesStrobe1 . Actions . Add ( new  MappedKeyExecuteAction {  KeyMapString = AlwaysOnKeyMap , MappedKeyString = "JambaStrobe Off", Target = "self"} ) ;
				// Other windows are set back to step 1, so the next press anywhere turns strobing
				// on again.
				stepQSWTogglesStrobe1 . Actions . Add ( new  MappedKeyStepAction {  Target = "all other" , Action = MappedKeyStepAction.ActionType.Set , Value = 1 , MappedKey = new MappedKeyLooseRef{ KeyMapString = NonCombatKeyMap , MappedKeyString = "Toggle Jamba Follow Strobing"}} ) ;
				mk1 . Steps . Add ( stepQSWTogglesStrobe1 ) ;

				km . Mappings . Add ( mk1 ) ;

				//QSW Interact with Target

				MappedKey mk2 = new MappedKey ( ) ;
				mk2 . Name = "Interact with Target";
				mk2.UseFTLModifiers = false;
				mk2.Hold = false;
				mk2.Mode = MappedKeyMode.OnPressAndRelease;
				// The 1.0 reset timer counted from the first press resets the key to its first
				// step one second after the first press.
				mk2 . ResetTimer = 1.0f ;
				mk2 . ResetType = MappedKeyResetType . FromFirstPress;
				mk2 . Combo = Wizard . pgConfigStyle . hotkeyInteract . Hotkey ;
				mk2 . Description = "Interact with Target will help you interact with NPCs (e.g. merchants, quest givers and enemies) and, when combined with Click to Move, can be used to keep melees on target." + Environment.NewLine + "See http://docs.example/wiki/WoW:Interact_with_Target.";
				mk2 . Steps = new List <Configs.KeyMaps.Step>( ) ;

				Step stepQSWFaceTowardOwnTarget0 = new Step ( ) ;
				stepQSWFaceTowardOwnTarget0 . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
				// Click to Move is switched on in the other windows before the interact keystroke,
				// so they can move to the target.
				stepQSWFaceTowardOwnTarget0 . Actions . Add ( new  MappedKeyExecuteAction {  KeyMapString = AlwaysOnKeyMap , MappedKeyString = "Click to Move On" , Target = "all other"} ) ;
				// This runs this map's own "Assist Me" key locally, which is always added above
				// under one of the three branches. Its name must stay identical.
				stepQSWFaceTowardOwnTarget0 . Actions . Add ( new  MappedKeyExecuteAction {  KeyMapString = NonCombatKeyMap , MappedKeyString = "Assist Me" , Target = "self"} ) ;
				// The interact keystroke goes to "all", so the local window interacts as well as
				// the others.
				stepQSWFaceTowardOwnTarget0 . Actions . Add ( new  VariableKeystrokeAction {  Name = "Interact with Target" , Target = "all"} ) ;
				mk2 . Steps . Add ( stepQSWFaceTowardOwnTarget0 ) ;

				Step stepQSWFaceTowardOwnTarget1 = new Step ( ) ;
				stepQSWFaceTowardOwnTarget1 . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
				// The second step of the same key turns Click to Move off again in the other
				// windows.
				stepQSWFaceTowardOwnTarget1 . Actions . Add ( new  MappedKeyExecuteAction {  KeyMapString = AlwaysOnKeyMap , MappedKeyString = "Click to Move Off" , Target = "all other"} ) ;
				mk2 . Steps . Add ( stepQSWFaceTowardOwnTarget1 ) ;

				km . Mappings . Add ( mk2 ) ;

				MappedKey mk3 = new MappedKey ( ) ;
				// This variant has only the first step and no Mode or reset timer, so Click to
				// Move stays on after it runs.
				mk3 . Name = "Interact with Target - Keep CTM";
				mk3.UseFTLModifiers = false;
				mk3.Hold = false;
				mk3 . Description = "Same as the other Interact with Target, except this one does not automatically disable Click to Move afterward." + Environment.NewLine + "See http://docs.example/wiki/WoW:Interact_with_Target.";
				mk3 . Steps = new List <Configs.KeyMaps.Step>( ) ;

				Step stepFaceTowardOwn = new Step ( ) ;
				stepFaceTowardOwn . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
				stepFaceTowardOwn . Actions . Add ( new  MappedKeyExecuteAction {  KeyMapString = AlwaysOnKeyMap , MappedKeyString = "Click to Move On" , Target = "all other"} ) ;
				stepFaceTowardOwn . Actions . Add ( new  MappedKeyExecuteAction {  KeyMapString = NonCombatKeyMap , MappedKeyString = "Assist Me" , Target = "self"} ) ;
				stepFaceTowardOwn . Actions . Add ( new  VariableKeystrokeAction {  Name = "Interact with Target" , Target = "all"} ) ;
				mk3 . Steps . Add ( stepFaceTowardOwn ) ;

				km . Mappings . Add ( mk3 ) ;

				//QSW Face Toward Target
				MappedKey mk4 = new MappedKey ( ) ;
				mk4 . Name = "Face Toward Target";
				mk4.UseFTLModifiers = false;
				mk4.Hold = false;
				mk4.Mode = MappedKeyMode.OnPressAndRelease;
				// This uses the same one-second reset from the first press as Interact with
				// Target.
				mk4 . ResetTimer = 1.0f ;
				mk4 . ResetType = MappedKeyResetType . FromFirstPress;
				mk4 . Description = "Face Toward Target makes use of Interact with Target to face your other characters and/or move them toward your target. Note that characters with a Wand equipped may not face the target or move." + Environment.NewLine + "See http://docs.example/wiki/WoW:Interact_with_Target.";
				mk4 . Steps = new List <Configs.KeyMaps.Step>( ) ;

				Step stepQSFaceTowardTgt0 = new Step ( ) ;
				stepQSFaceTowardTgt0 . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
				stepQSFaceTowardTgt0 . Actions . Add ( new  MappedKeyExecuteAction {  KeyMapString = AlwaysOnKeyMap , MappedKeyString = "Click to Move On" , Target = "all other"} ) ;
				stepQSFaceTowardTgt0 . Actions . Add ( new  MappedKeyExecuteAction {  KeyMapString = NonCombatKeyMap , MappedKeyString = "Assist Me" , Target = "self"} ) ;
				stepQSFaceTowardTgt0 . Actions . Add ( new  VariableKeystrokeAction {  Name = "Interact with Target" , Target = "all"} ) ;
				mk4 . Steps . Add ( stepQSFaceTowardTgt0 ) ;

				Step stepQSFaceTowardTgt1 = new Step ( ) ;
				stepQSFaceTowardTgt1 . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
				stepQSFaceTowardTgt1 . Actions . Add ( new  MappedKeyExecuteAction {  KeyMapString = AlwaysOnKeyMap , MappedKeyString = "Click to Move Off" , Target = "all other"} ) ;
				// After Click to Move is turned off, Move Backward is sent to the other windows as
				// part of the same second step.
				stepQSFaceTowardTgt1 . Actions . Add ( new  VariableKeystrokeAction {  Name = "Move Backward" , Target = "all other"} ) ;
				mk4 . Steps . Add ( stepQSFaceTowardTgt1 ) ;

				km . Mappings . Add ( mk4 ) ;

				//Invite team
				MappedKey mk5 = new MappedKey ( ) ;
				mk5 . Name = "Invite Team";
				mk5.UseFTLModifiers = false;
				mk5.Hold = false;
				mk5.Mode = MappedKeyMode.Default;
				// Unlike the other keys, this one uses a fixed combo built here, not a hotkey
				// chosen in the wizard.
				mk5 . Combo = new ISKeyCombo ( false , true , true , "I" ) ;
				// The description is deliberately empty.
				mk5 . Description = "";
				mk5 . Steps = new List <Configs.KeyMaps.Step>( ) ;

				Step stepmk5teaminvite = new Step ( ) ;
				stepmk5teaminvite . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
				// The invite macro runs only in the local window.
				stepmk5teaminvite . Actions . Add ( new  WoWMacroRefAction {  WoWMacro = new WoWMacroLooseRef{
					WoWMacroSetString = "Quick Setup 41",
					WoWMacroString = "/invite team"
					} , Target = "self"} ) ;
				mk5 . Steps . Add ( stepmk5teaminvite ) ;

				km . Mappings . Add ( mk5 ) ;
			} else {
				// WoW macros are not enabled or another game is used
				MappedKey mk6 = new MappedKey ( ) ;
				mk6 . Name = "Interact with Target";
				mk6.UseFTLModifiers = false;
				mk6.Hold = false;
				mk6.Mode = MappedKeyMode.Default;
				// The generic version uses the same wizard interact hotkey, but it has one step,
				// Default mode and no Click to Move handling.
				mk6 . Combo = Wizard . pgConfigStyle . hotkeyInteract . Hotkey ;
				mk6 . Description = "Interact with Target will help you interact with NPCs (e.g. merchants, quest givers and enemies), in games that have this function (RIFT and WoW); This version of Interact with Target is not WoW-specific";
				mk6 . Steps = new List <Configs.KeyMaps.Step>( ) ;
				Step stepIwT = new Step ( ) ;
				stepIwT . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
				stepIwT . Actions . Add ( new VariableKeystrokeAction{ Name = "Interact with Target" , Target = "all"} ) ;
				mk6 . Steps . Add ( stepIwT ) ;
				km . Mappings . Add ( mk6 ) ;
			}

			// Only the two listed styles add the hold-to-control keys. There is no default case,
			// so every other style adds nothing here.
			switch ( Wizard . pgConfigStyle . ConfigStyle )
			{
			case QSWStyleEnum . StandardActionRPG:
			case QSWStyleEnum.GenericBroadcasting:

				//Hold to Send to _
				ISBoxer_Toolkit.Controls.HotkeyControl[] holdhotkeys = new ISBoxer_Toolkit.Controls.HotkeyControl[]
				{ Wizard . pgConfigStyle . hotkeyHoldSlot1 ,
					Wizard . pgConfigStyle . hotkeyHoldSlot2 ,
					Wizard . pgConfigStyle . hotkeyHoldSlot3 ,
					Wizard . pgConfigStyle . hotkeyHoldSlot4 ,
					Wizard . pgConfigStyle . hotkeyHoldSlot5 ,
					Wizard . pgConfigStyle . hotkeyHoldSlot6 };
				// The loop count of 6 matches the six hotkey controls in the array. Index i drives
				// slot i+1 in the name, the repeater target and the popup text.
				for ( int i = 0 ; i < 6 ; i++ )
				{
					//Hold to Control 1
					MappedKey mk7 = new MappedKey ( ) ;
					mk7 . Name = "Hold to Control "+(i+1).ToString();
					mk7.UseFTLModifiers = false;
					mk7.Hold = false;
					mk7.Mode = MappedKeyMode.OnPressAndRelease;
					// For i = 0 the text reads "(#1)". The number shown is always i+1, not i.
					mk7 . Description = "This Hotkey will allow you to temporarily control another game window (#" + (i+1) + ") from your current instance. Set the Hotkey, Export, and then Hold it in the game to activate!";
					// Each hold key takes its combo from the hotkey control at the same array
					// index.
					mk7 . Combo = holdhotkeys[i].Hotkey;
					mk7 . Steps = new List <Configs.KeyMaps.Step>( ) ;
					Step stepH2C1 = new Step ( ) ;
					stepH2C1 . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
					// The repeater target is the slot number as a string, for example "1" when i =
					// 0. BlockLocal is set on this action.
					stepH2C1 . Actions . Add ( new  RepeaterTargetAction {  Target = "self" , RepeaterTarget = (i+1).ToString() , BlockLocal = true } ) ;
					stepH2C1 . Actions . Add ( new  RepeaterStateAction {  Target = "self" , KeyboardState = OnOffToggle.On , MouseState = OnOffToggle.On , UseKeyboardState = true , UseMouseState = true} ) ;
					// For i = 0 this builds "Control {SLOT1}". It is shown for 1000 ms with a 500
					// ms fade, in green.
					stepH2C1 . Actions . Add ( new  PopupTextAction {  Target = "self" , Text = "Control {SLOT" + (i+1) + "}" , DurationMS = 1000 , FadeDurationMS = (uint) (0.5 * 1000) , Red = (uint) 0 , Green = (uint) 255 , Blue = (uint) 0} ) ;
					// The click bar button is found by the click bar name "Toggles" and the button
					// name "Repeater".
					stepH2C1 . Actions . Add ( new  ClickBarButtonAction {  Target = "self" , Image = new ImageLooseRef{ ImageString = "repeater on"} , ClickBarButton = new ClickBarButtonLooseRef{
						ClickBarString = "Toggles",
						ClickBarButtonString = "Repeater"
						}} ) ;
					// The menu button set name is built from KeyMapPrefix + "Toggles", so it
					// changes with that prefix.
					stepH2C1 . Actions . Add ( new  MenuButtonAction {  Target = "self" , MenuButton = new MenuButtonLooseRef{
						MenuButtonSetString = KeyMapPrefix + "Toggles",
						NumButton = 1 // always one
						} , ButtonChanges = new Configs.MenuMan.Button{
							UseImages = true ,
							Image = new ImageLooseRef{ImageString = "repeater on"} ,
							ImagePressed = new ImageLooseRef{ImageString = "repeater pressed"}
						}} ) ;
					mk7 . Steps . Add ( stepH2C1 ) ;
					Step stepH2C1_2 = new Step ( ) ;
					stepH2C1_2 . Actions = new List <Configs . KeyMaps . MappedKeyAction>( ) ;
					// The step of "Activate Repeat" is set to 2 first, and then that key is
					// executed. This order makes the execute run after the step has been set.
					stepH2C1_2 . Actions . Add ( new  MappedKeyStepAction {  Target = "self" , Action = MappedKeyStepAction.ActionType.Set , Value = 2 , MappedKey = new MappedKeyLooseRef{ KeyMapString = AlwaysOnKeyMap , MappedKeyString = "Activate Repeat"}} ) ;
					stepH2C1_2 . Actions . Add ( new  MappedKeyExecuteAction {  Target = "self" , KeyMapString = AlwaysOnKeyMap , MappedKeyString = "Activate Repeat"} ) ;
					mk7 . Steps . Add ( stepH2C1_2 ) ;

					km . Mappings . Add ( mk7 ) ;
				}

				break;
			}
			// Registration happens only for newly built maps. The early return above skips it for
			// maps that already exist.
			Program . ToolkitProfile . KeyMaps . Add ( km ) ;

			return km ;
		}
    }
}

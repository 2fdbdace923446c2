/*
 * Seven container classes tie a character page to items from the toolkit profile, so a
 * highlight-objects list can show every candidate and mark the ones the character uses. AllObjects
 * builds the candidates from Program.ToolkitProfile, and SelectedObjects reads the matching list
 * on the CharacterRootPage passed to the constructor. Setting SelectedObjects copies the incoming
 * items into a new typed list and assigns that list back to the page. Macro set candidates are new
 * loose-reference wrappers. Menus and virtual files start from the character's own entries and add
 * one new entry for each profile item whose name is not already there.
 */
using System.Collections.Generic;
using System.Collections;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Pages.Root
{
    class CharacterWoWMacroSetsContainer : Leaf.HighlightObjectsContainer
    {
		/// <summary>
		/// The page whose selection lists are read and replaced; it is set only in the constructor.
		/// </summary>
		CharacterRootPage Character;
		public CharacterWoWMacroSetsContainer(CharacterRootPage cset)
			: base(Localizers.Terms.Character, Localizers.Terms.WoWMacroSet) { Character = cset; }

		public override IList AllObjects
		{
			get
			{
				// A new list of new wrappers is built on every read, and nothing is cached.
				var WoWMacroSetRefs = new List<object>();
				// A null profile list yields an empty candidate list.
				if (Program.ToolkitProfile.WoWMacroSets != null)
				{
					foreach (var c in Program.ToolkitProfile.WoWMacroSets)
					{
						var wowMacroSetRef = new WoWMacroSetLooseRef();
						wowMacroSetRef.WoWMacroSet = c;
						WoWMacroSetRefs.Add(wowMacroSetRef);
					}
				}
				return WoWMacroSetRefs;
			}
		}
		public override IList SelectedObjects
		{
			get { return Character.WoWMacroSets; }
			set
			{
				// Every item must be a WoWMacroSetLooseRef, or the cast throws
				// InvalidCastException. The page gets its own new list, so later changes to value
				// do not reach it.
				var selected = new List<WoWMacroSetLooseRef>();
				foreach (var item in value)
					selected.Add((WoWMacroSetLooseRef)item);
				Character.WoWMacroSets = selected;
			}
		}
	}
	class CharacterCrypticMacroSetsContainer : Leaf.HighlightObjectsContainer
    {
		CharacterRootPage Character;
		public CharacterCrypticMacroSetsContainer(CharacterRootPage cset)
			: base(Localizers.Terms.Character, Localizers.Terms.CrypticMacroSet) { Character = cset; }

		public override IList AllObjects
		{
			get
			{
				// Like the WoW container, each read wraps every profile entry in a fresh
				// CrypticMacroSetLooseRef.
				var CrypticMacroSetRefs = new List<object>();
				if (Program.ToolkitProfile.CrypticMacroSets != null)
				{
					foreach (var c in Program.ToolkitProfile.CrypticMacroSets)
					{
						var CrypticMacroSetRef = new CrypticMacroSetLooseRef();
						CrypticMacroSetRef.CrypticMacroSet = c;
						CrypticMacroSetRefs.Add(CrypticMacroSetRef);
					}
				}
				return CrypticMacroSetRefs;
			}
		}
		public override IList SelectedObjects
		{
			get { return Character.CrypticMacroSets; }
			set
			{
				var selected = new List<CrypticMacroSetLooseRef>();
				foreach (var item in value)
					selected.Add((CrypticMacroSetLooseRef)item);
				Character.CrypticMacroSets = selected;
			}
		}
	}
	class CharacterRelayGroupsContainer : Leaf.HighlightObjectsContainer
    {
		CharacterRootPage Character;
		public CharacterRelayGroupsContainer(CharacterRootPage cset)
			: base(Localizers.Terms.Character, Localizers.Terms.ActionTargetGroup) { Character = cset; }

		public override IList AllObjects
		{
			get
			{
				// The profile's list object is returned as it is, without being copied or
				// filtered.
				return Program.ToolkitProfile.RelayGroups;
			}
		}
		public override IList SelectedObjects
		{
			get { return Character.RelayGroups; }
			set
			{
				var selected = new List<RelayGroup>();
				foreach (var item in value)
					selected.Add((RelayGroup)item);
				Character.RelayGroups = selected;
			}
		}
	}
	class CharacterKeyMapsContainer : Leaf.HighlightObjectsContainer
    {
		CharacterRootPage Character;
		public CharacterKeyMapsContainer(CharacterRootPage cset)
			: base(Localizers.Terms.Character, Localizers.Terms.KeyMap) { Character = cset; }

		public override IList AllObjects
		{
			get
			{
				// The profile's list is returned directly, with no wrapping.
				return Program.ToolkitProfile.KeyMaps;
			}
		}
		public override IList SelectedObjects
		{
			get { return Character.KeyMaps; }
			set
			{
				var selected = new List<Configs.KeyMaps.KeyMap>();
				foreach (var item in value)
					selected.Add((Configs.KeyMaps.KeyMap)item);
				Character.KeyMaps = selected;
			}
		}
	}
	class CharacterClickBarsContainer : Leaf.HighlightObjectsContainer
    {
		CharacterRootPage Character;
		public CharacterClickBarsContainer(CharacterRootPage cset)
			: base(Localizers.Terms.Character, Localizers.Terms.ClickBar) { Character = cset; }

		public override IList AllObjects
		{
			get
			{
				// The profile's list is returned directly.
				return Program.ToolkitProfile.ClickBars;
			}
		}
		public override IList SelectedObjects
		{
			get { return Character.ClickBars; }
			set
			{
				var selected = new List<ClickBar>();
				foreach (var item in value)
					selected.Add((ClickBar)item);
				Character.ClickBars = selected;
			}
		}
	}
	class CharacterMenusContainer : Leaf.HighlightObjectsContainer
    {
		CharacterRootPage Character;
		public CharacterMenusContainer(CharacterRootPage cset)
			: base(Localizers.Terms.Character, Localizers.Terms.Menu) { Character = cset; }

		public override IList AllObjects
		{
			get
			{
				var allmenus = new List<Configs.MenuMan.MenuInstance>();
				// The character's existing instances come first, so they stay in the result and
				// block any profile menu with the same name.
				allmenus.AddRange(Character.MenuInstances);

				foreach (var m in Program.ToolkitProfile.Menus)
				{
					bool covered = false;
					foreach (var mi in allmenus)
					{
						// Menus are matched only by name. For example, if the character has an
						// instance with MenuString "Main" and the profile has "Main" and "Pets",
						// only "Pets" gets a new instance, and the result has two entries.
						if (mi.MenuString == m.Name)
						{
							covered = true;
							break;
						}
					}
					if (covered) continue;

					// The new instance only refers to the menu and joins the character's list only
					// if it is selected.
					var mInstance = new Configs.MenuMan.MenuInstance();
					mInstance.Menu = m;
					allmenus.Add(mInstance);
				}
				return allmenus;
			}
		}
		public override IList SelectedObjects
		{
			get { return Character.MenuInstances; }
			set
			{
				var selected = new List<Configs.MenuMan.MenuInstance>();
				foreach (var item in value)
					selected.Add((Configs.MenuMan.MenuInstance)item);
				Character.MenuInstances = selected;
			}
		}
	}
	class CharacterVirtualFilesContainer : Leaf.HighlightObjectsContainer
    {
		CharacterRootPage Character;
		public CharacterVirtualFilesContainer(CharacterRootPage cset)
			: base(Localizers.Terms.Character, Localizers.Terms.VirtualFile) { Character = cset; }

		public override IList AllObjects
		{
			get
			{
				var allmenus = new List<VirtualFileTarget>();
				// The character's own targets come first, and profile files whose name matches a
				// VirtualFileTargetString are skipped.
				allmenus.AddRange(Character.VirtualFileTargets);

				foreach (var m in Program.ToolkitProfile.VirtualFiles)
				{
					bool covered = false;
					foreach (var mi in allmenus)
					{
						if (mi.VirtualFileString == m.Name)
						{
							covered = true;
							break;
						}
					}
					if (covered) continue;

					// The new target is built from the profile file, the page's Character and the
					// file's name, and it reaches the page only through the setter.
					var vfileInst = new VirtualFileTarget(m, Character.Character, m.Name);
					allmenus.Add(vfileInst);
				}
				return allmenus;
			}
		}
		public override IList SelectedObjects
		{
			get { return Character.VirtualFileTargets; }
			set
			{
				// Each item must be a VirtualFileTarget, or the cast throws InvalidCastException.
				var selected = new List<VirtualFileTarget>();
				foreach (var item in value)
					selected.Add((VirtualFileTarget)item);
				Character.VirtualFileTargets = selected;
			}
		}
	}
}

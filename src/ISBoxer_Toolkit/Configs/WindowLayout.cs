/*
 * Models a window layout as screen regions, swap groups and swap and focus settings, and exports
 * it as a nested Set/Setting tree through GenerateInnerSpaceSettings. A layout comes from the
 * parameterless constructor or XML deserialization, from a deep copy of another layout, or from a
 * legacy WindowSnapperProfile. Copy(WindowSnapperProfile) maps the legacy flags onto a swap mode,
 * a main swap group and per-slot regions. Regions and swap groups refer to each other by
 * zero-based list index in memory, and the export turns those indexes into one-based numbers.
 * Validate checks slot coverage against a character set, and AutoModify adds DxNothing characters,
 * slots and a key map to the global Program.ToolkitProfile. Both AutoModify and the Video FX
 * export register a DxNothing game when Program.FindGame finds none.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

using ISBoxer_Toolkit;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Forms;
using static ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.Configs
{
	/// <summary>
	/// Stored with XmlSerializer. Properties marked DefaultValue are left out of the XML while they
	/// hold that value, and XmlIgnore properties are computed and never stored.
	/// </summary>
	public class WindowLayout : IDescribable, INamed, IImportable
	{
		/// <summary>
		/// Optional. When it is set, the export looks up each region's centre point in it to add a
		/// Monitor setting, and VFX container rectangles are fitted to its screens.
		/// </summary>
		public UserScreenSet UserScreenSet { get; set; }

		public string Name { get; set; }

		[DefaultValue("")]
		public string Description { get; set; }

		[DefaultValue(false)]
		public bool FocusFollowsMouse { get; set; }

		[DefaultValue(false)]
		public bool InstantSwap { get; set; }

		[DefaultValue(false)]
		public bool UseVideoFXLayout { get; set; }

		[DefaultValue(SwapModeEnum.Never)]
		public SwapModeEnum SwapMode { get; set; }

		[DefaultValue(FocusClickModeEnum.ApplicationDefined)]
		public FocusClickModeEnum FocusClickMode { get; set; }

		[DefaultValue(null)]
		public ISKeyCombo SwapHotkey { get; set; }

		[DefaultValue(null)]
		public ISKey WheelSwitcherKey { get; set; }

		/// <summary>
		/// Copy builds a new instance from the source rather than sharing the source's object. The
		/// non-VFX export writes its four fields only when it is non-null.
		/// </summary>
		[DefaultValue(null)]
		public WindowSnapperProfile.RollOverStyle RolloverStyle { get; set; }

		/// <summary>
		/// Zero-based in memory. SwapGroup.ActiveRegion and ResetRegion are indexes into this list,
		/// and the export numbers region i as i + 1, so reordering the list changes which region a
		/// swap group points at.
		/// </summary>
		public List<Region> Regions { get; set; }
		/// <summary>
		/// The legacy conversion puts its main swap group at index 0. A Region's SwapGroup value is
		/// an index into this list.
		/// </summary>
		public List<SwapGroup> SwapGroups { get; set; }

		/// <summary>
		/// Regions worth drawing in a preview: every region assigned to a character-set slot, plus
		/// unslotted regions that some swap group uses as its active region.
		/// </summary>
		[XmlIgnore]
		public List<Region> PreviewRegions
		{
			get
			{
				List<Region> list = new List<Region>();
				if (Regions != null)
				{
					// The index is tracked by hand because swap groups refer to regions by
					// position, not by reference.
					int nRegion = -1;
					foreach (Region r in Regions)
					{
						nRegion++;
						if (r.CharacterSetSlot > 0)
						{
							list.Add(r);
						}
						else if (SwapGroups != null)
						{
							foreach (SwapGroup sg in SwapGroups)
							{
								// An unslotted region is added once for each swap group that names
								// it as active, so it can appear more than once.
								if (nRegion == sg.ActiveRegion)
								{
									list.Add(r);
								}
							}
						}
					}
				}

				return list;
			}
		}

		#region Conversions from Legacy Types

		/// <summary>
		/// XmlSerializer runs this constructor before reading, so elements left out because they
		/// matched their DefaultValue come back with these same values.
		/// </summary>
		public WindowLayout()
		{
			this.Description = String.Empty;
			this.SwapMode = SwapModeEnum.Never;
			this.FocusClickMode = FocusClickModeEnum.ApplicationDefined;
		}

		/// <summary>
		/// Deep copy through Copy(WindowLayout). A null source leaves every member at its type
		/// default, including a null Description and null lists.
		/// </summary>
		public WindowLayout(WindowLayout copyfrom)
		{
			this.Copy(copyfrom);
		}

		public WindowLayout(WindowSnapperProfile copyfrom)
		{
			this.Copy(copyfrom);
		}

		/// <summary>
		/// Translates a legacy profile into one swap group and a list of regions, appended in a
		/// fixed order: an optional render-size region, then the main-window region, then one
		/// region per legacy rectangle with consecutive slot numbers. Example: with RenderSize set,
		/// MainWindow set, PiPSqueak on and two rectangles, Regions[0] is the render size
		/// (ResetRegion 0) and Regions[1] is the main window (ActiveRegion 1). Regions[2] and [3]
		/// take slots 2 and 3, and slot 1 is the PiPSqueak slot.
		/// </summary>
		public void Copy(WindowSnapperProfile copyfrom)
		{
			if (copyfrom == null)
			{ return; }

			this.Name = copyfrom.Name;

			this.Description = copyfrom.Description;

			// Swap mode starts at Never and the later checks override it in order. SnapCombo wins
			// over SnapOnSlotActivateKey, which wins over EnableSnapping.
			this.SwapMode = SwapModeEnum.Never;
			this.InstantSwap = !copyfrom.DisableInstantSwap;

			this.FocusClickMode = FocusClickModeEnum.ApplicationDefined;
			// A null FocusClick keeps the application-defined mode; true maps to Click and false
			// to Ignore.
			if (copyfrom.FocusClick != null)
			{
				if (copyfrom.FocusClick.Value)
				{ this.FocusClickMode = FocusClickModeEnum.Click; }
				else
				{ this.FocusClickMode = FocusClickModeEnum.Ignore; }
			}

			if (copyfrom.UserScreenSet != null)
			{ this.UserScreenSet = new UserScreenSet(copyfrom.UserScreenSet); }
			else
			{ this.UserScreenSet = null; }

			// Assigned only when the source has a key; otherwise the current value is left as it
			// is.
			if (copyfrom.WheelSwitcherKey != null)
			{ this.WheelSwitcherKey = new ISKey(copyfrom.WheelSwitcherKey); }

			if (copyfrom.EnableSnapping)
			{
				this.SwapMode = SwapModeEnum.Always;
				if (copyfrom.DisableAlwaysDeactivate)
				{ this.SwapMode = SwapModeEnum.AlwaysForGames; }
			}
			if (copyfrom.SnapOnSlotActivateKey)
			{ this.SwapMode = SwapModeEnum.SlotActivate; }
			if (copyfrom.SnapCombo != null)
			{
				this.SwapHotkey = new ISKeyCombo(copyfrom.SnapCombo);
				this.SwapMode = SwapModeEnum.SpecificHotkey;
			}

			// Modes that swap on their own force FocusFollowsMouse off. The non-VFX export
			// likewise leaves out the Focus Follows Mouse setting for these three modes.
			if ((this.SwapMode == SwapModeEnum.Always) ||
				(this.SwapMode == SwapModeEnum.AlwaysForGames) ||
				(this.SwapMode == SwapModeEnum.AnyInternal))
			{
				this.FocusFollowsMouse = false;
			}
			else
			{
				this.FocusFollowsMouse = copyfrom.FocusFollowsMouse;
			}

			if (copyfrom.Rollover != null)
			{ this.RolloverStyle = new WindowSnapperProfile.RollOverStyle(copyfrom.Rollover); }

			// Regions and swap groups already on this layout are replaced, not merged.
			this.SwapGroups = new List<SwapGroup>();
			this.Regions = new List<Region>();

			// Swap Group 0 is reserved for Main Window layout
			SwapGroup sgMain = new SwapGroup();
			// Count is 0 at this point, so DeactivateSwapGroup is set to 0, the index sgMain is
			// about to take.
			sgMain.DeactivateSwapGroup = (uint)this.SwapGroups.Count;
			this.SwapGroups.Add(sgMain);

			// Add PiPSqueak Slot
			if (copyfrom.PiPSqueak)
			{ sgMain.PiPSqueakSlot = 1; }

			// Copy Render Size
			if (!copyfrom.RenderSize.IsEmpty)
			{
				// Without a main window, the render-size region starts from an empty Rect and only
				// its size is set.
				Region region;
				if (copyfrom.MainWindow != null)
				{
					region = new Region() { Rect = new WindowSnapperProfile.Rect(copyfrom.MainWindow.Region) };
				}
				else
				{
					region = new Region() { Rect = new WindowSnapperProfile.Rect() };
				}
				region.Rect.Size = copyfrom.RenderSize;
				// The render-size region becomes the reset region, which GetRenderingSize checks
				// first.
				sgMain.ResetRegion = this.Regions.Count;
				this.Regions.Add(region);
			}

			if (copyfrom.MainWindow != null)
			{
				WindowSnapperProfile.MainWindowStyle style = copyfrom.MainWindow;
				Region regionMainWindow = new Region()
				{
					Rect = new WindowSnapperProfile.Rect(style.Region),
					BorderStyle = (BorderStyleEnum)style.Border,
					AlwaysOnTopMode = AlwaysOnTopModeEnum.Normal
				};

				// ActiveRegion takes the index the main-window region is about to occupy: 0
				// without a render-size region, 1 with one.
				sgMain.ActiveRegion = this.Regions.Count;
				// Without a render-size region, snapping with instant swap reuses the main-window
				// region as the reset region; otherwise ResetRegion stays -1 (none).
				if (sgMain.ResetRegion == -1 && copyfrom.EnableSnapping && !copyfrom.DisableInstantSwap)
				{ sgMain.ResetRegion = sgMain.ActiveRegion; }

				this.Regions.Add(regionMainWindow);
			}

			if (copyfrom.Regions != null)
			{
				uint nSlotNumber = 1;
				if (copyfrom.PiPSqueak)
				{ nSlotNumber++; }
				// AlwaysOnTop together with SometimesOnTop gives SometimesOnTop, AlwaysOnTop alone
				// gives AlwaysOnTop, and neither gives Normal. Every slot region gets the same
				// mode.
				AlwaysOnTopModeEnum ontop = AlwaysOnTopModeEnum.Normal;
				if (copyfrom.AlwaysOnTop)
				{
					if (copyfrom.SometimesOnTop)
					{ ontop = AlwaysOnTopModeEnum.SometimesOnTop; }
					else
					{ ontop = AlwaysOnTopModeEnum.AlwaysOnTop; }
				}
				BorderStyleEnum border = BorderStyleEnum.None;
				// Slot regions take the main window's border only when snapping is off; with
				// snapping on they have no border.
				if (!copyfrom.EnableSnapping && copyfrom.MainWindow != null)
				{ border = (BorderStyleEnum)copyfrom.MainWindow.Border; }
				foreach (WindowSnapperProfile.Rect rect in copyfrom.Regions)
				{
					Region region = new Region()
					{
						Rect = new WindowSnapperProfile.Rect(rect),
						CharacterSetSlot = nSlotNumber++,
						BorderStyle = border,
						AlwaysOnTopMode = ontop
					};
					this.Regions.Add(region);
				}
			}
		}

		/// <summary>
		/// Deep copy. Each nested object is rebuilt through its own copy constructor so later edits
		/// to one layout do not reach the other, and null keys and lists stay null. The import
		/// Replace path calls this on the existing layout, so objects already holding that layout
		/// see the new content.
		/// </summary>
		public void Copy(WindowLayout copyfrom)
		{
			if (copyfrom == null)
			{ return; }

			if (copyfrom.UserScreenSet != null)
			{ this.UserScreenSet = new UserScreenSet(copyfrom.UserScreenSet); }
			else
			{ this.UserScreenSet = null; }

			this.Name = copyfrom.Name;
			this.UseVideoFXLayout = copyfrom.UseVideoFXLayout;
			this.Description = copyfrom.Description;
			this.FocusClickMode = copyfrom.FocusClickMode;
			this.FocusFollowsMouse = copyfrom.FocusFollowsMouse;
			this.InstantSwap = copyfrom.InstantSwap;
			this.SwapMode = copyfrom.SwapMode;
			if (copyfrom.WheelSwitcherKey != null)
			{ this.WheelSwitcherKey = new ISKey(copyfrom.WheelSwitcherKey); }
			else
			{ this.WheelSwitcherKey = null; }
			if (copyfrom.SwapHotkey != null)
			{ this.SwapHotkey = new ISKeyCombo(copyfrom.SwapHotkey); }
			else
			{ this.SwapHotkey = null; }
			if (copyfrom.RolloverStyle != null)
			{ this.RolloverStyle = new WindowSnapperProfile.RollOverStyle(copyfrom.RolloverStyle); }
			else
			{ this.RolloverStyle = null; }

			if (copyfrom.SwapGroups != null)
			{
				this.SwapGroups = new List<SwapGroup>();
				foreach (SwapGroup sg in copyfrom.SwapGroups)
				{
					this.SwapGroups.Add(new SwapGroup(sg));
				}
			}
			else
			{ this.SwapGroups = null; }

			if (copyfrom.Regions != null)
			{
				this.Regions = new List<Region>();
				foreach (Region region in copyfrom.Regions)
				{
					this.Regions.Add(new Region(region));
				}
			}
			else
			{ this.Regions = null; }
		}

		#endregion

		/// <summary>
		/// Compares focus, rollover and swap settings plus regions and swap groups. Name,
		/// Description, UseVideoFXLayout, InstantSwap, the hotkeys and UserScreenSet are not
		/// compared. Lists must match element by element in the same order, and a null list equals
		/// only another null list. compareto must be non-null.
		/// </summary>
		public bool IsEquivalent(WindowLayout compareto)
		{
			if (this.FocusClickMode != compareto.FocusClickMode) { return false; }
			if (this.FocusFollowsMouse != compareto.FocusFollowsMouse) { return false; }
			if (this.RolloverStyle != compareto.RolloverStyle) { return false; }
			if (this.SwapMode != compareto.SwapMode) { return false; }

			if (this.Regions != null)
			{
				if (compareto.Regions == null) { return false; }
				if (this.Regions.Count != compareto.Regions.Count) { return false; }
				for (int i = 0; i < this.Regions.Count; i++)
				{
					if (!this.Regions[i].IsEquivalent(compareto.Regions[i])) 
					{ return false; }
				}
			}
			else if (compareto.Regions != null)
			{ return false; }

			if (this.SwapGroups != null)
			{
				if (compareto.SwapGroups == null) { return false; }
				if (this.SwapGroups.Count != compareto.SwapGroups.Count) { return false; }
				for (int i = 0; i < this.SwapGroups.Count; i++)
				{
					if (!this.SwapGroups[i].IsEquivalent(compareto.SwapGroups[i])) 
					{ return false; }
				}
			}
			else if (compareto.SwapGroups != null)
			{ return false; }

			return true;
		}

		/// <summary>
		/// Filters regions by their zero-based SwapGroup index and expects Regions to be non-null.
		/// A group with no regions yields an empty list.
		/// </summary>
		public List<Region> GetRegionsInSwapGroup(int nSwapGroup)
		{
			List<Region> list = new List<Region>();
			foreach (Region r in this.Regions)
			{
				if (r.SwapGroup == nSwapGroup)
				{ list.Add(r); }
			}
			return list;
		}

		/// <summary>
		/// True when every region's aspect ratio is within 0.005 of the first region's, and
		/// trivially true for zero or one region. Example: 1920x1080 is about 1.7778 and 1280x721
		/// about 1.7753, a difference of 0.0025, so the two count as equal. Every region needs a
		/// non-null Rect.
		/// </summary>
		[XmlIgnore]
		public bool IsAspectRatioMaintained
		{
			get
			{
				if (this.Regions == null || this.Regions.Count < 2)
				{ return true; }

				// compare to the first region only
				double dRatio = this.Regions[0].Rect.AspectRatio;
				for (int i = 1; i < this.Regions.Count; i++)
				{
					double d = this.Regions[i].Rect.AspectRatio;
					if (Math.Abs(d - dRatio) > 0.005) // may not be precise
					{ return false; }
				}

				return true;
			}
		}

		/// <summary>
		/// Same test, but each region is compared only with the first region seen in its own swap
		/// group, so groups may differ from each other. SwapGroup indexes an eight-entry array, so
		/// values 0 to 7 are expected. A stored 0 marks a group not yet seen.
		/// </summary>
		[XmlIgnore]
		public bool AreAspectRatiosMaintained
		{
			get
			{
				if (this.Regions == null || this.Regions.Count < 2)
				{ return true; }

				double[] dRatios = new double[8];
				uint swapgroup = this.Regions[0].SwapGroup;
				dRatios[swapgroup] = this.Regions[0].Rect.AspectRatio;

				for (int i = 1; i < this.Regions.Count; i++)
				{
					double d = this.Regions[i].Rect.AspectRatio;
					swapgroup = this.Regions[i].SwapGroup;
					if (dRatios[swapgroup] == 0)
					{ dRatios[swapgroup] = d; }
					else if (Math.Abs(d - dRatios[swapgroup]) > 0.005) // may not be precise
					{ return false; }
				}

				return true;
			}
		}

		/// <summary>
		/// Prepares the profile for a Video FX layout: one DxNothing character per swap group,
		/// enough DxNothing slots in the character set, and one shared key map with mouseover keys.
		/// Returns false at once when Video FX is off; otherwise returns true if it added a
		/// character, a slot, the key map or a key-map assignment. Existing characters, key maps
		/// and mapped keys are found by name and reused on later calls.
		/// </summary>
		public bool AutoModify(CharacterSet CharacterSet)
		{
			WindowLayout wl = this;
			if (!wl.UseVideoFXLayout)
			{ return false; }

			// The profile's own set with the same name is used when one exists, so slots are added
			// to the set the profile holds.
			CharacterSet csfound = Program.ToolkitProfile.FindCharacterSet(CharacterSet.Name);
			if (csfound != null)
			{ CharacterSet = csfound; }

			bool bModified = false;
			// Both counts are read once, and nVFXSlots is not updated as slots are added. Example:
			// with 1 existing DxNothing slot and 3 layouts, layouts 2 and 3 each add one slot,
			// giving 3.
			int nVFXSlots = CharacterSet.DxNothingSlots;
			int nKeyMapSlots = CharacterSet.NonDxNothingSlots;

			if (wl.UseVideoFXLayout)
			{
				if (Program.FindGame("DxNothing") == null)
				{
					Program.AddGame("DxNothing", "DxNothing Default Profile", Program.ISPath, "dxNothing.exe", string.Empty);
				}

				// Find the number of distinct swap groups
				uint nLayouts = 1;
				foreach (Region r in wl.Regions ?? new List<Region>())
				{
					if (r.SwapGroup >= nLayouts)
					{ nLayouts = r.SwapGroup + 1; }
				}

				// Create DxNothing Characters & KeyMaps for each Layout, as needed
				for (uint cn = 0; cn < nLayouts; cn++)
				{
					// DxNothings are 1-indexed
					uint nLayout = cn + 1;

					// Find or Create DxNothing Character
					Character dxnothing = Program.ToolkitProfile.FindCharacter("DxNothing VFX" + nLayout.ToString());
					if (dxnothing == null)
					{
						dxnothing = new Character()
						{
							Name = "DxNothing VFX" + nLayout.ToString(),
							Game = "DxNothing",
							GameProfile = "DxNothing Default Profile",
							KnownGame = KnownGameEnum.DxNothing,
							MuteBroadcasts = true,
							RelayGroups = new List<RelayGroup>(),
							KeyMapWhiteOrBlackListType = RepeaterProfile.ListType.WhiteList,
							KeyMapWhiteOrBlackList = new List<KeyMapLooseRef>(),
							KeyMaps = new List<KeyMap>(),
						};

						// A relay group is generated for each newly created character and added
						// both to the tree and to the character.
						RelayGroup rg = QSW42Generator.GenerateATG(
							"DxNothing",
							"This group ensures that all DxNothing Characters can be filtered by 'dxnothing'");
						Program.MainForm.MainPage.ISBoxerTreeRoot.RelayGroupsRoot.AddRelayGroup(rg);
						dxnothing.RelayGroups.Add(rg);

						// The white list refers to the key map by its name string, so the entry is
						// valid before the key map below exists.
						dxnothing.KeyMapWhiteOrBlackList.Add(
							new KeyMapLooseRef() { KeyMapString = "ISB42 - Video FX Layout" });

						Program.ToolkitProfile.Characters.Add(dxnothing);
						Program.MainForm.MainPage.ISBoxerTreeRoot.CharactersRoot.AddCharacter(dxnothing);
						bModified = true;
					}

					if (nVFXSlots < nLayout)
					{
						// VFX Slots
						CharacterSet.Slots.Add(new CharacterSet.Slot(CharacterSet) { Character = dxnothing });
						bModified = true;
					}

					// Find or Create VFX Layout Key Map (empty)
					KeyMap kmVFXLayout = Program.ToolkitProfile.FindKeyMap("ISB42 - Video FX Layout");
					if (kmVFXLayout == null)
					{
						kmVFXLayout = new KeyMap()
						{
							Name = "ISB42 - Video FX Layout",
							Description = "Assigned to DxNothing VFX Characters, this Key Map can be used for special functionality for your VFX Layout",
						};
						Program.ToolkitProfile.KeyMaps.Add(kmVFXLayout);
						Program.MainForm.MainPage.ISBoxerTreeRoot.KeyMapsRoot.AddKeyMap(kmVFXLayout);
						bModified = true;
					}

					if (kmVFXLayout != null)
					{
						// toggle mapped keys for the VFX Layout mouseover
						for (uint key = 1; key <= nKeyMapSlots; key++)
						{
							MappedKey mk = kmVFXLayout.FindMappedKey("Slot " + key.ToString() + " Mouseover");
							if (mk == null)
							{
								mk = new MappedKey()
								{
									Name = "Slot " + key.ToString() + " Mouseover",
									Description = "When you mouse into Slot " + key.ToString() + " VFX, Step 1 will activate; Step 2 will activte when you then mouse out. By default, nothing happens.",
									Hold = new NullableBool() { Value = true },
									Steps = new List<Step>(),
								};
								mk.Steps.Add(new Step());
								mk.Steps.Add(new Step());
								kmVFXLayout.Mappings.Add(mk);
							}
						}

						// Contains compares references, so each character gets the key map at most
						// once.
						if (!dxnothing.KeyMaps.Contains(kmVFXLayout))
						{
							dxnothing.KeyMaps.Add(kmVFXLayout);
							bModified = true;
						}
					}
				}
			}

			return bModified;
		}

		/// <summary>
		/// Throws InnerSpaceExportException on the first problem found. That can be a missing
		/// Regions or SwapGroups list, a slot number claimed twice by regions and PiPSqueak slots
		/// together, or a character-set slot with no region. Slot numbers are 1-based, so
		/// cset.Slots[i] is slot i + 1. Under Video FX, slots holding a DxNothing character may
		/// have no region. Each slot's Character must be non-null.
		/// </summary>
		public void Validate(CharacterSet cset)
		{
			List<uint> list = new List<uint>();
			
			if (this.Regions == null)
			{ throw new InnerSpaceExportException("Window Layout '" + this.Name + "' is assigned to Character Set '" + cset.Name + "' but has no defined regions."); }
			if (this.SwapGroups == null)
			{ throw new InnerSpaceExportException("Window Layout '" + this.Name + "' is assigned to Character Set '" + cset.Name + "' but has no defined swap groups."); }

			foreach (Region r in this.Regions)
			{
				if (r.CharacterSetSlot > 0)
				{
					if (list.Contains(r.CharacterSetSlot)) { throw new InnerSpaceExportException("Window Layout '" + this.Name + "' has multiple assignments to Character Set Slot #" + r.CharacterSetSlot); }
					list.Add(r.CharacterSetSlot);
				}
			}
			foreach (SwapGroup sg in this.SwapGroups)
			{
				if (sg.PiPSqueakSlot > 0)
				{
					if (list.Contains(sg.PiPSqueakSlot)) { throw new InnerSpaceExportException("Window Layout '" + this.Name + "' has multiple assignments to Character Set Slot #" + sg.PiPSqueakSlot); }
					list.Add(sg.PiPSqueakSlot);
				}
			}
			
			for (int i = 0; i < cset.Slots.Count; i++)
			{
				if (!list.Contains((uint)(i+1)))
				{
					if (!this.UseVideoFXLayout || cset.Slots[i].Character.KnownGame != KnownGameEnum.DxNothing)
					{
						throw new InnerSpaceExportException("Window Layout '" + this.Name + "' is assigned to Character Set '" + cset.Name + "' but has no region for Character Set Slot #" + (i+1));
					}
				}
			}
		}

		/// <summary>
		/// Matches by reference on the resolved layout, so a set pointing at a different layout
		/// object with the same name is not included.
		/// </summary>
		public List<CharacterSet> GetCharacterSets()
		{
			List<CharacterSet> list = new List<CharacterSet>();
			if (Program.ToolkitProfile.CharacterSets != null)
			{
				foreach (CharacterSet cs in Program.ToolkitProfile.CharacterSets)
				{
					if (cs.WindowLayout != null &&
						cs.WindowLayout.WindowLayout == this)
					{
						list.Add(cs);
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Slot numbers are 1-based, and 0 means unassigned, so 0 returns null. Returns the first
		/// region with that slot.
		/// </summary>
		public Region FindRegionForSlot(uint positive_slot)
		{
			if (positive_slot < 1 || this.Regions == null) { return null; }

			foreach (Region r in this.Regions)
			{
				if (r.CharacterSetSlot == positive_slot)
				{ return r; }
			}

			return null;
		}

		/// <summary>
		/// Searches only PiPSqueak slots. A slot that lives in a region is reached through that
		/// region's SwapGroup, as GetRenderingSize does.
		/// </summary>
		public SwapGroup FindSwapGroupForSlot(uint positive_slot)
		{
			if (positive_slot < 1 || this.Regions == null || this.SwapGroups == null) { return null; }

			foreach (SwapGroup sg in this.SwapGroups)
			{
				if (sg.PiPSqueakSlot == positive_slot)
				{ return sg; }
			}

			return null;
		}

		/// <summary>
		/// Pairs the size a slot should render at with the screen holding the region it was taken
		/// from.
		/// </summary>
		public class RenderingSizePair
		{
			public Size Size { get; set; }
			public Screen Screen { get; set; }

			public RenderingSizePair() { }
		}

		/// <summary>
		/// slot is 0-based and is converted to the 1-based numbering; negative input returns null.
		/// The sources are tried in order. First comes the swap group's reset region, then the
		/// slot's own region when swapping is off or the region is Permanent. After that come the
		/// group's active region under InstantSwap, then the slot's region. The result is null if
		/// none of them has a Rect.
		/// </summary>
		public RenderingSizePair GetRenderingSize(int slot)
		{
			if (slot < 0) { return null; }

			uint swapslot = (uint)(slot + 1);

			Region r = this.FindRegionForSlot(swapslot);
			SwapGroup sg = null;
			// A region whose SwapGroup lies outside the list falls back to the PiPSqueak lookup
			// instead of indexing out of range.
			if (r != null && this.SwapGroups != null && r.SwapGroup < this.SwapGroups.Count)
			{
				sg = this.SwapGroups[(int)r.SwapGroup];
			}
			else
			{
				// Example: slot 0 becomes slot 1. In a converted legacy profile with PiPSqueak and
				// a render size, slot 1 has no region, group 0 matches by its PiPSqueak slot, and
				// its reset region 0 supplies the render size.
				sg = FindSwapGroupForSlot(swapslot);
			}

			// Use Reset Region by default (Swap-In Rollover)
			if (sg != null)
			{
				Region reset = sg.GetResetRegion(this);
				if (reset != null && reset.Rect != null)
				{
					return new RenderingSizePair() { Size = reset.Rect.Size, Screen = reset.GetScreen() };
				}
			}

			// Use Active Region of "Only my layout" mode, or if the region is marked Permanent
			if (r != null && (this.SwapMode == SwapModeEnum.Never || r.Permanent))
			{
				if (r.Rect != null)
				{
					return new RenderingSizePair() { Size = r.Rect.Size, Screen = r.GetScreen() };
				}
			}

			// Use Active Region of the Swap Group if Instant Swap is on
			if (sg != null && InstantSwap)
			{
				Region active = sg.GetActiveRegion(this);
				if (active != null && active.Rect != null)
				{
					return new RenderingSizePair() { Size = active.Rect.Size, Screen = active.GetScreen() };
				}
			}

			// Use Active Region
			if (r != null && r.Rect != null)
			{
				return new RenderingSizePair() { Size = r.Rect.Size, Screen = r.GetScreen() };
			}

			return null;
		}

		/// <summary>
		/// Builds a Set named after the layout with Regions, Slots and Swap Groups subsets keyed by
		/// 1-based numbers as strings. The Video FX branch exports swapping as Never with focus
		/// following the mouse. It gathers each swap group's slotted regions into a VFXLayout shown
		/// inside one extra container region. The other branch exports the layout as stored and
		/// requires home regions when swapping is off. Both branches throw
		/// InnerSpaceExportException when a slot is assigned twice.
		/// </summary>
		public Set GenerateInnerSpaceSettings()
		{
			Set ret = new Set(this.Name);

			if (this.UseVideoFXLayout)
			{
				if (Program.FindGame("DxNothing") == null)
				{
					Program.AddGame("DxNothing", "DxNothing Default Profile", Program.ISPath, "dxNothing.exe", string.Empty);
				}

				if (this.FocusClickMode != FocusClickModeEnum.ApplicationDefined)
				{
					ret.Add(new Setting("Focus Click", this.FocusClickMode.ToString()));
				}

				ret.Add(new Setting("Use Video FX Layout", this.UseVideoFXLayout));
				ret.Add(new Setting("Instant Swap", this.InstantSwap));
				// Video FX exports Swap Mode Never and Focus Follows Mouse true whatever SwapMode
				// and FocusFollowsMouse hold; SwapHotkey and RolloverStyle are not written in this
				// branch.
				ret.Add(new Setting("Swap Mode", SwapModeEnum.Never.ToString()));
				ret.Add(new Setting("Focus Follows Mouse", true));

				if (this.WheelSwitcherKey != null)
				{ ret.Add(new Setting("WheelSwitcher Key", this.WheelSwitcherKey.ToString())); }

				Set sRegions = new Set("Regions");
				ret.Add(sRegions);

				Set sSlots = new Set("Slots");
				ret.Add(sSlots);

				List<VFXLayout> VFXLayouts = new List<VFXLayout>();

				// Layout 1 serves swap group 0 and always exists. Others are added on demand so
				// that VFXLayouts[g] serves swap group g with LayoutNumber g + 1.
				VFXLayout l1 = new VFXLayout(this) { LayoutNumber = 1 };
				VFXLayouts.Add(l1);

				// Highest slot number on any region; container regions take the slot numbers after
				// it.
				uint nRoamingSlot = 0;
				// Regions are 1-indexed
				if (this.Regions != null)
				{
					for (int i = 0; i < this.Regions.Count; i++)
					{
						Region r = this.Regions[i];

						// FIRST: Process this Original Region
						Set sRegion = new Set((i + 1).ToString());
						// Each original region is still exported under its own 1-based number, and
						// the VFX data is added alongside it.
						r.GenerateInnerSpaceSettings(sRegion);

						//		1. Add a slot setting which references the VFX Layout regions
						if (r.CharacterSetSlot > 0)
						{
							// A slot already in Slots means it is claimed twice, which aborts the
							// export.
							SlotSetting slotsetting = (SlotSetting)sSlots.FindSetting(r.CharacterSetSlot.ToString());
							if (slotsetting == null)
							{
								// find or create a VFX Layout for this Swap Group
								if (r.SwapGroup > 0)
								{
									// Grows the list until index r.SwapGroup exists. Groups
									// skipped over get empty layouts, which produce no output
									// because they have no regions.
									while (VFXLayouts.Count <= r.SwapGroup)
									{
										VFXLayouts.Add(new VFXLayout(this) { LayoutNumber = VFXLayouts.Count + 1, SwapGroup = (uint)VFXLayouts.Count });
									}
								}
								// Indexes SwapGroups by the region's group, so every slotted
								// region needs a swap group at that index.
								SwapGroup sg = this.SwapGroups[(int)r.SwapGroup];
								VFXLayout layout = VFXLayouts[(int)r.SwapGroup];
								// Every region of the group writes the same PiPSqueak slot here,
								// so the last write equals the first.
								layout.RoamingSlot = sg.PiPSqueakSlot;

								// create a VFX region in the container
								var vfxregion = new VFXLayout.Region(layout, layout.Regions.Count + 1) { DesktopRect = new WindowSnapperProfile.Rect(r.Rect) };
								layout.Regions.Add(vfxregion);

								// create a VFX slot for each slot
								nRoamingSlot = Math.Max(nRoamingSlot, r.CharacterSetSlot);
								// The session name is "is" plus the slot number, and the home is
								// the VFX region just added.
								layout.Slots.Add(new VFXLayout.Slot(layout, (int)r.CharacterSetSlot) { SessionName = "is" + r.CharacterSetSlot, HomeRegion = vfxregion.RegionNumber });

								// add the slot setting referencing the VFX layout
								slotsetting = new SlotSetting(r.CharacterSetSlot)
								{
									Region = (uint)(sg.ActiveRegion + 1), // 0 = roaming, >0 = homes
									SwapGroup = r.SwapGroup + 1,
									Permanent = r.Permanent,
								};
								sSlots.Add(slotsetting);
							}
							else
							{
								throw new InnerSpaceExportException("Window Layout '" + this.Name + "' has Character Set Slot " + r.CharacterSetSlot + " assigned to more than one Home Region, or both a Home Region and the Roaming Slot!");
							}
						}

						//		2. Add the background monitor per VFX layout before adding other settings
						if (this.UserScreenSet != null)
						{
							// The monitor is the user screen containing the region's centre, and a
							// screen without a device name adds nothing. The region's Rect must be
							// non-null.
							UserScreen userscreen = this.UserScreenSet.FromPoint(r.Rect.CenterPoint);
							if (userscreen != null)
							{
								if (!String.IsNullOrEmpty(userscreen.DeviceName))
								{
									sRegion.Add(new Setting("Monitor", userscreen.DeviceName));
								}
							}
						}

						//		3. Add Region setting to the final array
						sRegions.Add(sRegion);
					}

				}

				Set sSwapGroups = new Set("Swap Groups");
				ret.Add(sSwapGroups);

				if (this.SwapGroups != null)
				{
					for (int i = 0; i < this.SwapGroups.Count; i++)
					{
						Set sSwapGroup = new Set((i + 1).ToString());
						this.SwapGroups[i].GenerateInnerSpaceSettings(sSwapGroup);
						// Overrides what SwapGroup wrote so every group exports no reset region
						// and no PiPSqueak slot. The PiPSqueak slot is still exported below as a
						// slot setting.
						sSwapGroup.FindSetting("Reset Region").Value = "0";
						sSwapGroup.FindSetting("PiPSqueak Slot").Value = "0";

						// add each pipsqueak slot setting
						uint nSlot = this.SwapGroups[i].PiPSqueakSlot;
						if (nSlot > 0)
						{
							SlotSetting s = (SlotSetting)sSlots.FindSetting(nSlot.ToString());
							if (s == null)
							{
								// A PiPSqueak slot's home is its group's active region, 1-based.
								s = new SlotSetting(nSlot) { SwapGroup = (uint)(i + 1) };
								s.Region = (uint)(this.SwapGroups[i].ActiveRegion + 1);
								sSlots.Add(s);
							}
							else
							{
								throw new InnerSpaceExportException("Window Layout '" + this.Name + "' has Character Set Slot " + nSlot + " assigned to more than one Home Region, or both a Home Region and the Roaming Slot!");
							}
						}

						sSwapGroups.Add(sSwapGroup);
					}

					// The VFX Layouts subset is only written when SwapGroups is non-null.
					Set s2VFXLayouts = new Set("VFX Layouts");
					ret.Add(s2VFXLayouts);
					uint nVFXRegionOffset = 0;
					foreach (VFXLayout layout in VFXLayouts)
					{
						if (layout.Regions.Count > 0)
						{
							// Container slots follow the highest region slot. Example: regions on
							// slots 1 to 3 and one layout give a container on slot 4, exported as
							// region Regions.Count + 1. A second layout would get slot 5 and the
							// next region number.
							uint CharacterSetSlot = nRoamingSlot + nVFXRegionOffset;

							// for each VFX layout, add a region and layout
							Region r1 = new Region()
							{
								AlwaysOnTopMode = AlwaysOnTopModeEnum.Normal,
								BorderStyle = BorderStyleEnum.None,
								Permanent = true,
								CharacterSetSlot = CharacterSetSlot + 1,
								SwapGroup = layout.SwapGroup,
								Rect = layout.GetContainerRect(),
							};
							uint RegionNumber = (uint)this.Regions.Count + nVFXRegionOffset + 1;
							Set sR1 = new Set(RegionNumber.ToString()); // 1-indexed
							r1.GenerateInnerSpaceSettings(sR1);
							if (this.UserScreenSet != null)
							{
								UserScreen userscreen = this.UserScreenSet.FromPoint(r1.Rect.CenterPoint);
								if (userscreen != null)
								{
									if (!String.IsNullOrEmpty(userscreen.DeviceName))
									{
										sR1.Add(new Setting("Monitor", userscreen.DeviceName));
									}
								}
							}
							sRegions.Add(sR1);

							Set sVFXLayout1 = new Set(layout.LayoutNumber.ToString()); // 1-indexed
							s2VFXLayouts.Add(sVFXLayout1);

							// The roaming slot joins the layout's slots with HomeRegion left at 0.
							if (layout.RoamingSlot > 0)
							{
								sVFXLayout1.Add(new Setting("RoamingSlot", layout.RoamingSlot));
								VFXLayout.Slot s1 = new VFXLayout.Slot(layout, (int)layout.RoamingSlot) { SessionName = "is" + layout.RoamingSlot };
								layout.Slots.Add(s1);
							}

							Set sVFXLayout1_Slots = new Set("Slots");
							sVFXLayout1.Add(sVFXLayout1_Slots);

							Set sVFXLayout1_Regions = new Set("Regions");
							sVFXLayout1.Add(sVFXLayout1_Regions);

							foreach (VFXLayout.Slot s in layout.Slots)
							{
								sVFXLayout1_Slots.Add(s);
							}
							foreach (VFXLayout.Region vr in layout.Regions)
							{
								sVFXLayout1_Regions.Add(vr);
							}

							// The container's slot setting carries VideoFXLayout, linking the slot
							// to its layout number; it is only added while that slot number is
							// still free.
							SlotSetting s1v = (SlotSetting)sSlots.FindSetting(r1.CharacterSetSlot.ToString());
							if (s1v == null)
							{
								s1v = new SlotSetting(r1.CharacterSetSlot)
								{
									Region = RegionNumber,
									SwapGroup = r1.SwapGroup + 1,
									Permanent = r1.Permanent,
									VideoFXLayout = layout.LayoutNumber
								};
								sSlots.Add(s1v);
							}

							// Only layouts that produced output advance the offset, so container
							// slot and region numbers stay consecutive.
							nVFXRegionOffset++;
						}
					}
				}

				return ret;
			}
			else
			{
				if (this.FocusClickMode != FocusClickModeEnum.ApplicationDefined)
				{
					ret.Add(new Setting("Focus Click", this.FocusClickMode.ToString()));
				}

				ret.Add(new Setting("Use Video FX Layout", this.UseVideoFXLayout));
				ret.Add(new Setting("Instant Swap", this.InstantSwap));
				// Skipped for the modes that swap on their own, which Copy(WindowSnapperProfile)
				// also pairs with FocusFollowsMouse false.
				if (this.SwapMode != SwapModeEnum.Always &&
					this.SwapMode != SwapModeEnum.AlwaysForGames &&
					this.SwapMode != SwapModeEnum.AnyInternal) // the conversions in the constructor above take care of most of this...
				{ ret.Add(new Setting("Focus Follows Mouse", this.FocusFollowsMouse)); }
				ret.Add(new Setting("Swap Mode", this.SwapMode.ToString()));
				if (this.SwapHotkey != null)
				{ ret.Add(new Setting("Swap Hotkey", this.SwapHotkey.NumericCombo)); }
				if (this.RolloverStyle != null)
				{
					ret.Add(new Setting("RollOver Enabled", this.RolloverStyle.Enabled));
					ret.Add(new Setting("RollOver Scale", this.RolloverStyle.Scale));
					ret.Add(new Setting("Rollover RollUp Enabled", this.RolloverStyle.Rollup));
					ret.Add(new Setting("Rollover RollUp Frames", this.RolloverStyle.Frames));
				}

				if (this.WheelSwitcherKey != null)
				{ ret.Add(new Setting("WheelSwitcher Key", this.WheelSwitcherKey.ToString())); }

				Set sRegions = new Set("Regions");
				ret.Add(sRegions);

				Set sSlots = new Set("Slots");
				ret.Add(sSlots);

				// Regions are 1-indexed
				if (this.Regions != null)
				{
					for (int i = 0; i < this.Regions.Count; i++)
					{
						Set sRegion = new Set((i + 1).ToString());
						this.Regions[i].GenerateInnerSpaceSettings(sRegion);

						//		1. Add a slot setting which references the slot setting
						if (this.Regions[i].CharacterSetSlot > 0)
						{
							SlotSetting slotsetting = (SlotSetting)sSlots.FindSetting(this.Regions[i].CharacterSetSlot.ToString());
							if (slotsetting == null)
							{
								// Here the slot's home is the region itself, numbered i + 1.
								slotsetting = new SlotSetting(this.Regions[i].CharacterSetSlot)
								{
									Region = (uint)(i + 1), // 0 = roaming, >0 = homes
									SwapGroup = this.Regions[i].SwapGroup + 1,
									Permanent = this.Regions[i].Permanent
								};
								sSlots.Add(slotsetting);
							}
							else
							{
								throw new InnerSpaceExportException("Window Layout '" + this.Name + "' has Character Set Slot " + this.Regions[i].CharacterSetSlot + " assigned to more than one Home Region, or both a Home Region and the Roaming Slot!");
							}
						}

						//		2. Add the background monitor per VFX layout before adding other settings
						if (this.UserScreenSet != null)
						{
							UserScreen userscreen = this.UserScreenSet.FromPoint(this.Regions[i].Rect.CenterPoint);
							if (userscreen != null)
							{
								if (!String.IsNullOrEmpty(userscreen.DeviceName))
								{
									sRegion.Add(new Setting("Monitor", userscreen.DeviceName));
								}
							}
						}

						//		3. Add Region setting to the final array
						sRegions.Add(sRegion);
					}
				}

				Set sSwapGroups = new Set("Swap Groups");
				ret.Add(sSwapGroups);
				if (this.SwapGroups != null)
				{
					for (int i = 0; i < this.SwapGroups.Count; i++)
					{
						Set sSwapGroup = new Set((i + 1).ToString());
						this.SwapGroups[i].GenerateInnerSpaceSettings(sSwapGroup);

						//		1. Add a slot setting which references the slot setting
						uint nSlot = this.SwapGroups[i].PiPSqueakSlot;
						if (nSlot > 0)
						{
							SlotSetting s = (SlotSetting)sSlots.FindSetting(nSlot.ToString());
							if (s == null)
							{
								s = new SlotSetting(nSlot) { SwapGroup = (uint)(i + 1) };
								// Outside Never mode the PiPSqueak slot keeps Region 0, the
								// roaming value.
								if (this.SwapMode == SwapModeEnum.Never)
								{
									s.Region = (uint)(this.SwapGroups[i].ActiveRegion + 1);
								}
								sSlots.Add(s);
							}
							else
							{
								throw new InnerSpaceExportException("Window Layout '" + this.Name + "' has Character Set Slot " + nSlot + " assigned to more than one Home Region, or both a Home Region and the Roaming Slot!");
							}
						}

						//		2. Add Swap Group setting to the final array
						sSwapGroups.Add(sSwapGroup);
					}
				}

				// Error Checking
				if (this.SwapMode == SwapModeEnum.Never)
				{
					// With swapping off, every slot, region or PiPSqueak, needs a home region, and
					// all are marked Permanent. Example: a PiPSqueak group whose ActiveRegion is
					// -1 exports Region 0 and aborts here.
					foreach (SlotSetting s in sSlots.Settings)
					{
						if (s.Region == 0)
						{ throw new InnerSpaceExportException("Window Layout '" + this.Name + "' has swapping disabled, but Character Set Slot " + s.Name + " has no Home Region!"); }
						s.Permanent = true;
					}
				}

				return ret;
			}
		}

		/// <summary>
		/// Refers to regions by zero-based index into the owning layout's Regions, with -1 meaning
		/// none. It holds no reference to the layout, so the lookups take it as an argument.
		/// </summary>
		[Serializable]
		public class SwapGroup
		{
			[XmlAttribute]
			[DefaultValue(-1)]
			public int ResetRegion { get; set; }
			[XmlAttribute]
			[DefaultValue(-1)]
			public int ActiveRegion { get; set; }
			[XmlAttribute]
			[DefaultValue(0)]
			public uint PiPSqueakSlot { get; set; }
			[XmlAttribute]
			[DefaultValue(0)]
			public uint DeactivateSwapGroup { get; set; }

			/// <summary>
			/// -1 matches the DefaultValue, so the XML leaves it out on write and an omitted
			/// attribute keeps this value on read.
			/// </summary>
			public SwapGroup()
			{
				this.ResetRegion = -1;
				this.ActiveRegion = -1;
				this.DeactivateSwapGroup = 0;
			}

			/// <summary>
			/// Starts from the same defaults, so a null source yields a group with no regions.
			/// </summary>
			public SwapGroup(SwapGroup copyfrom)
			{
				this.ResetRegion = -1;
				this.ActiveRegion = -1;
				this.DeactivateSwapGroup = 0;

				this.Copy(copyfrom);
			}

			public void Copy(SwapGroup copyfrom)
			{
				if (copyfrom == null)
				{ return; }

				this.DeactivateSwapGroup = copyfrom.DeactivateSwapGroup;
				this.ResetRegion = copyfrom.ResetRegion;
				this.ActiveRegion = copyfrom.ActiveRegion;
				this.PiPSqueakSlot = copyfrom.PiPSqueakSlot;
			}

			/// <summary>
			/// Null when the index is -1 or past the end, or when the layout or its list is
			/// missing; a stale index does not throw.
			/// </summary>
			public Region GetActiveRegion(WindowLayout wl)
			{
				if (this.ActiveRegion < 0 ||
					wl == null ||
					wl.Regions == null ||
					this.ActiveRegion >= wl.Regions.Count)
				{ return null; }

				return wl.Regions[this.ActiveRegion];
			}

			/// <summary>
			/// Same bounds checks as GetActiveRegion, applied to ResetRegion.
			/// </summary>
			public Region GetResetRegion(WindowLayout wl)
			{
				if (this.ResetRegion < 0 ||
					wl == null ||
					wl.Regions == null ||
					this.ResetRegion >= wl.Regions.Count)
				{ return null; }

				return wl.Regions[this.ResetRegion];
			}

			/// <summary>
			/// compareto must be non-null.
			/// </summary>
			public bool IsEquivalent(SwapGroup compareto)
			{
				if (this.ResetRegion != compareto.ResetRegion) { return false; }
				if (this.ActiveRegion != compareto.ActiveRegion) { return false; }
				if (this.PiPSqueakSlot != compareto.PiPSqueakSlot) { return false; }
				return true;
			}

			/// <summary>
			/// Region indexes are written 1-based, so -1 (none) becomes 0. PiPSqueak slots are
			/// already 1-based, with 0 for none.
			/// </summary>
			public void GenerateInnerSpaceSettings(Set set)
			{
				set.Add(new Setting("Active Region", ActiveRegion + 1));
				set.Add(new Setting("Reset Region", ResetRegion + 1));
				set.Add(new Setting("PiPSqueak Slot", PiPSqueakSlot));
			}
		}

		public enum ActiveWindowsModeEnum
		{
			One, OnePerSwapGroup
		}

		/// <summary>
		/// One window area. CharacterSetSlot 0 means no slot, and SwapGroup is a zero-based index
		/// into the layout's SwapGroups.
		/// </summary>
		[Serializable]
		public class Region
		{
			[DefaultValue(0)]
			public uint CharacterSetSlot { get; set; }
			
			[DefaultValue(0)]
			public uint SwapGroup { get; set; }
			
			[DefaultValue(false)]
			public bool Permanent { get; set; }

			/// <summary>
			/// The constructor sets the same value, so omitted XML reads back as SometimesOnTop.
			/// </summary>
			[DefaultValue(AlwaysOnTopModeEnum.SometimesOnTop)]
			public AlwaysOnTopModeEnum AlwaysOnTopMode { get; set; }

			public WindowSnapperProfile.Rect Rect { get; set; }

			[DefaultValue(BorderStyleEnum.None)]
			public BorderStyleEnum BorderStyle { get; set; }

			/// <summary>
			/// Returns 0 when there is no Rect instead of throwing.
			/// </summary>
			[XmlIgnore]
			public double AspectRatio 
			{ 
				get 
				{ 
					if (this.Rect == null)
						return 0;
					return this.Rect.AspectRatio; 
				} 
			}

			public Region() 
			{ 
				AlwaysOnTopMode = AlwaysOnTopModeEnum.SometimesOnTop;
				BorderStyle = BorderStyleEnum.None;
			}

			/// <summary>
			/// Does not run the parameterless constructor. A null source leaves the enums at their
			/// type defaults (Normal, None) and Rect null.
			/// </summary>
			public Region(Region copyfrom)
			{
				this.Copy(copyfrom);
			}

			public void Copy(Region copyfrom)
			{
				if (copyfrom == null)
				{ return; }

				this.AlwaysOnTopMode = copyfrom.AlwaysOnTopMode;
				this.BorderStyle = copyfrom.BorderStyle;
				this.CharacterSetSlot = copyfrom.CharacterSetSlot;
				this.SwapGroup = copyfrom.SwapGroup;
				this.Permanent = copyfrom.Permanent;
				this.SwapGroup = copyfrom.SwapGroup;

				// A missing source Rect becomes an empty Rect, so the copy always has one.
				if (copyfrom.Rect != null)
				{ this.Rect = new WindowSnapperProfile.Rect(copyfrom.Rect); }
				else
				{ this.Rect = new WindowSnapperProfile.Rect(); }
			}

			/// <summary>
			/// Screen.FromRectangle returns the screen holding the largest part of the rectangle,
			/// or the nearest screen; Rect must be non-null.
			/// </summary>
			public Screen GetScreen()
			{
				return Screen.FromRectangle(this.Rect.Rectangle);
			}

			/// <summary>
			/// Both Rects must be non-null; compares slot, group, style, size and location.
			/// </summary>
			public bool IsEquivalent(Region compareto)
			{
				if (this.AlwaysOnTopMode != compareto.AlwaysOnTopMode) { return false; }
				if (this.BorderStyle != compareto.BorderStyle) { return false; }
				if (this.CharacterSetSlot != compareto.CharacterSetSlot) { return false; }
				if (this.SwapGroup != compareto.SwapGroup) { return false; }
				if (this.Rect.Size != compareto.Rect.Size) { return false; }
				if (this.Rect.Location != compareto.Rect.Location) { return false; }
				return true;
			}

			/// <summary>
			/// Rect writes its own settings first; Swap Group is written 1-based.
			/// </summary>
			public void GenerateInnerSpaceSettings(Set set)
			{
				this.Rect.GenerateInnerSpaceSettings(set);
				set.Add(new Setting("Always On Top", this.AlwaysOnTopMode.ToString()));
				set.Add(new Setting("Border", this.BorderStyle.ToString()));
				set.Add(new Setting("Character Set Slot", this.CharacterSetSlot));
				set.Add(new Setting("Swap Group", this.SwapGroup + 1));
			}
		}

		/// <summary>
		/// MyEnumConverter shows these Description texts in the UI and parses them back.
		/// </summary>
		[TypeConverter(typeof(MyEnumConverter))]
		public enum BorderStyleEnum
		{
			[Description("No border")]
			None, 
			[Description("Thin (Fixed-size window)")]
			Thin, 
			[Description("Thick (Resizable window)")]
			Thick, 
			[Description("Application-defined (game default)")]
			ApplicationDefined
		}

		[TypeConverter(typeof(MyEnumConverter))]
		public enum AlwaysOnTopModeEnum
		{
			[Description("Off")]
			Normal, 
			[Description("On")]
			AlwaysOnTop, 
			[Description("On, if a game window is foreground")]
			SometimesOnTop
		}

		/// <summary>
		/// A Setting named by its slot number. SwapGroup and Region are 1-based numbers, and Region
		/// 0 means no home.
		/// </summary>
		public class SlotSetting : Setting
		{
			[XmlAttribute]
			public uint SwapGroup;
			[XmlAttribute]
			public uint Region;
			[XmlAttribute]
			public bool Permanent;
			/// <summary>
			/// -1 means no Video FX layout, and as the DefaultValue it is left out of the XML.
			/// </summary>
			[XmlAttribute]
			[DefaultValue(-1)]
			public int VideoFXLayout;

			public SlotSetting()
			{
				this.VideoFXLayout = -1;
			}

			/// <summary>
			/// The name is the slot number as text, which is how FindSetting locates the entry in
			/// the Slots set.
			/// </summary>
			public SlotSetting(uint nSlot)
			{
				this.VideoFXLayout = -1;
				this.Name = nSlot.ToString();
			}
		}

		/// <summary>
		/// Collects the slotted regions of one swap group for the Video FX export. Its Slots and
		/// Regions are written into the VFX Layouts set, with region positions relative to the
		/// rectangle from GetContainerRect.
		/// </summary>
		public class VFXLayout
		{
			/// <summary>
			/// The PiPSqueak slot of this layout's swap group, 0 for none.
			/// </summary>
			public uint RoamingSlot;

			[XmlIgnore]
			public WindowLayout WindowLayout { get; set; }
			public int LayoutNumber { get; set; }
			public uint SwapGroup { get; set; }
			public List<Slot> Slots { get; set; }
			public List<Region> Regions { get; set; }
			public bool UseClickToFocus { get; set; }
			public MappedKeyLooseRef MouseoverMappedKey { get; set; }

			public VFXLayout(WindowLayout wl)
			{
				this.WindowLayout = wl;
				this.Slots = new List<Slot>();
				this.Regions = new List<Region>();
			}

			/// <summary>
			/// Starts from the first region's desktop rectangle and adjusts its edges for each
			/// further region that reaches farther left, right, up or down. When UserScreenSet
			/// finds a screen with a device name at the result's centre, the working area is
			/// returned if it contains both corners, and otherwise the screen bounds. An empty list
			/// gives an empty Rect.
			/// </summary>
			public WindowSnapperProfile.Rect GetContainerRect()
			{
				if (this.Regions.Count < 1)
				{ return new WindowSnapperProfile.Rect(); }

				WindowSnapperProfile.Rect container = new WindowSnapperProfile.Rect(this.Regions[0].DesktopRect);
				for (int i = 1; i < this.Regions.Count; i++)
				{
					WindowSnapperProfile.Rect rect = this.Regions[i].DesktopRect;
					if (rect.Left < container.Left)
					{ container.SlideLeft(rect.Left - container.Left); }
					if (rect.Right > container.Right)
					{ container.Right = rect.Right; }
					if (rect.Top < container.Top)
					{ container.SlideTop(rect.Top - container.Top); }
					if (rect.Bottom > container.Bottom)
					{ container.Bottom = rect.Bottom; }
				}

				UserScreen userscreen = null;
				if (this.WindowLayout.UserScreenSet != null)
				{ userscreen = this.WindowLayout.UserScreenSet.FromPoint(container.CenterPoint); }
				if (userscreen != null && !String.IsNullOrEmpty(userscreen.DeviceName))
				{
					WindowSnapperProfile.Rect workingarea = userscreen.WorkingArea;
					if (workingarea.Contains(container.Location) && workingarea.Contains(container.BottomRight))
					{ return new WindowSnapperProfile.Rect(workingarea); }
					return new WindowSnapperProfile.Rect(userscreen.Bounds);
				}

				return container;
			}

			/// <summary>
			/// Written as a Setting whose X and Y are offsets from the container, while DesktopRect
			/// keeps absolute desktop coordinates.
			/// </summary>
			public class Region : Setting
			{
				[XmlIgnore]
				public VFXLayout Layout { get; set; }
				[XmlAttribute]
				public int RegionNumber { get; set; }

				[XmlAttribute]
				public int X
				{
					// Each read recomputes the container, and Layout must be set. Example: a
					// container left of 1920 and a desktop left of 2880 give X 960, and setting X
					// to 960 writes 2880 back.
					get { return this.DesktopRect.Left - this.Layout.GetContainerRect().Left; }
					set { this.DesktopRect.Left = value + this.Layout.GetContainerRect().Left; }
				}

				[XmlAttribute]
				public int Y
				{
					get { return this.DesktopRect.Top - this.Layout.GetContainerRect().Top; }
					set { this.DesktopRect.Top = value + this.Layout.GetContainerRect().Top; }
				}

				[XmlAttribute]
				public int Width
				{
					// Width and Height pass through unchanged because moving the origin does not
					// change the size.
					get { return this.DesktopRect.Width; }
					set { this.DesktopRect.Width = value; }
				}

				[XmlAttribute]
				public int Height
				{
					get { return this.DesktopRect.Height; }
					set { this.DesktopRect.Height = value; }
				}

				[XmlIgnore]
				public WindowSnapperProfile.Rect DesktopRect { get; set; }

				public Region() { }

				public Region(VFXLayout layout, int regionNumber)
				{
					this.Layout = layout;
					this.RegionNumber = regionNumber;
					this.Name = regionNumber.ToString();
				}

				/// <summary>
				/// Applies the same offset as X and Y, but against a container the caller supplies.
				/// The result is a new Rect, leaving DesktopRect as it was.
				/// </summary>
				public WindowSnapperProfile.Rect ConvertRect(WindowSnapperProfile.Rect containerRect)
				{
					WindowSnapperProfile.Rect rect = new WindowSnapperProfile.Rect(this.DesktopRect);
					rect.Left -= containerRect.Left;
					rect.Top -= containerRect.Top;
					return rect;
				}
			}

			/// <summary>
			/// SessionName is "is" plus the slot number. HomeRegion is the VFX region number within
			/// the layout, and it is 0 for the roaming slot.
			/// </summary>
			public class Slot : Setting
			{
				[XmlIgnore]
				public VFXLayout Layout { get; set; }
				[XmlAttribute]
				public int SlotNumber { get; set; }
				[XmlAttribute]
				public string SessionName { get; set; }
				[XmlAttribute]
				public int HomeRegion { get; set; }

				public Slot() { }

				public Slot(VFXLayout layout, int slotNumber)
				{
					this.Layout = layout;
					this.SlotNumber = slotNumber;
					this.Name = slotNumber.ToString();
				}
			}
		}

		/// <summary>
		/// The Description texts are what the UI shows and what MyEnumConverter.ConvertFrom matches
		/// when reading back.
		/// </summary>
		[TypeConverter(typeof(MyEnumConverter))]
		public enum SwapModeEnum
		{
			[Description("never")]
			Never,
			[Description("always")]
			Always,
			[Description("always, for game windows")]
			AlwaysForGames,
			[Description("only when I press a Slot activate hotkey")]
			SlotActivate,
			[Description("only when I press the Activate Current Window Hotkey")]
			SpecificHotkey,
			[Description("any time ISBoxer focuses a window")]
			AnyInternal,
		}

		[TypeConverter(typeof(MyEnumConverter))]
		public enum FocusClickModeEnum
		{
			[Description("do what it normally does")]
			ApplicationDefined,
			[Description("ignore the click")]
			Ignore,
			[Description("treat it like any other click")]
			Click,
		}

		/// <summary>
		/// Eight members with underlying values 0 to 7, the same range AreAspectRatiosMaintained
		/// indexes.
		/// </summary>
		[TypeConverter(typeof(MyEnumConverter))]
		public enum SwapGroupEnum
		{
			[Description("Swap Group 1")]
			SwapGroup1,
			[Description("Swap Group 2")]
			SwapGroup2,
			[Description("Swap Group 3")]
			SwapGroup3,
			[Description("Swap Group 4")]
			SwapGroup4,
			[Description("Swap Group 5")]
			SwapGroup5,
			[Description("Swap Group 6")]
			SwapGroup6,
			[Description("Swap Group 7")]
			SwapGroup7,
			[Description("Swap Group 8")]
			SwapGroup8,
		}

		/// <summary>
		/// Converts enum values to and from their Description text for the UI. A member without a
		/// Description uses its name.
		/// </summary>
		public class MyEnumConverter : EnumConverter 
		{
			private Type _enumType;
			public MyEnumConverter(Type type) : base(type) 
			{ 
				this._enumType = type; 
			}

			public override bool CanConvertTo(ITypeDescriptorContext context, Type destType) 
			{
				return destType == typeof(string);
			}

			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
			{
				// Enum.GetName gives null for a value that is not a declared member, so value must
				// be one of the named constants.
				FieldInfo fi = this._enumType.GetField(Enum.GetName(this._enumType, value));
				DescriptionAttribute dna = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));
				if (dna != null)
					return dna.Description;
				else
					return value.ToString();
			}

			public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
			{
				return srcType == typeof(string);
			}

			/// <summary>
			/// Description text is matched exactly and case-sensitively first; failing that, the
			/// string is parsed as a member name, and Enum.Parse throws if neither matches.
			/// Example: "never" gives SwapModeEnum.Never by description, and "Never" gives it by
			/// name.
			/// </summary>
			public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
			{
				foreach (FieldInfo fi in this._enumType.GetFields())
				{
					DescriptionAttribute dna = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));

					if ((dna != null) && ((string)value == dna.Description))
						return Enum.Parse(this._enumType, fi.Name);
				}

				return Enum.Parse(this._enumType, (string)value);
			}
		}

		/// <summary>
		/// Applies the same Description mapping to SwapGroupEnum and hands other conversions and
		/// sub-property lists to an ExpandableObjectConverter.
		/// </summary>
		private class SwapGroupEnumConverter : EnumConverter
		{
			private Type _enumType;
			ExpandableObjectConverter ExpandableConverter;
			public SwapGroupEnumConverter(Type type)
				: base(type)
			{
				_enumType = type;
				ExpandableConverter = new ExpandableObjectConverter();
			}

			public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
			{
				if (destType == typeof(string))
				{ return true; }

				return ExpandableConverter.CanConvertTo(context, destType);
			}

			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
			{
				// Only SwapGroupEnum values take the description path; any other value goes to the
				// expandable converter.
				if (destType == typeof(string) && value is SwapGroupEnum)
				{
					FieldInfo fi = _enumType.GetField(Enum.GetName(_enumType, value));
					DescriptionAttribute dna = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));
					if (dna != null)
					{ return dna.Description; }
					else
					{ return value.ToString(); }
				}

				return ExpandableConverter.ConvertTo(context, culture, value, destType);
			}

			public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
			{
				if (srcType == typeof(string))
				{ return true; }

				return ExpandableConverter.CanConvertFrom(context, srcType);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
			{
				// Strings are matched by Description, then by member name; any other input goes to
				// the expandable converter.
				if (value is string)
				{
					foreach (FieldInfo fi in _enumType.GetFields())
					{
						DescriptionAttribute dna = (DescriptionAttribute)
						   Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));

						if ((dna != null) && ((string)value == dna.Description))
						{ return Enum.Parse(_enumType, fi.Name); }
					}

					return Enum.Parse(_enumType, (string)value);
				}
				return ExpandableConverter.ConvertFrom(context, culture, value);
			}

			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
			{
				return ExpandableConverter.GetProperties(context, value, attributes);
			}

			public override bool GetPropertiesSupported(ITypeDescriptorContext context)
			{
				return ExpandableConverter.GetPropertiesSupported(context);
			}
		}
		#region IImportable Member

		/// <summary>
		/// Overload that discards the stop flag.
		/// </summary>
		public WindowLayout OnImported()
		{
			bool stop;
			return OnImported(out stop);
		}

		/// <summary>
		/// Adds this layout to the profile under a free name and asks through ImportConflict
		/// whenever the name is taken. Rename loops back to check the new name, and Replace copies
		/// this layout into the existing one and returns that object. Skip returns null, and Stop
		/// returns null with stop set. Any other resolution shows the dialog again.
		/// </summary>
		public WindowLayout OnImported(out bool stop)
		{
			stop = false;
			WindowLayout found;
			while (true)
			{
				found = Program.ToolkitProfile.FindWindowLayout(this.Name);
				if (found == null)
				{
					Program.ToolkitProfile.WindowLayouts.Add(this);
					return this;
				}
				else
				{
					using (ImportConflict resolver = new ImportConflict(Terms.WindowLayout, this.Name))
					{
						resolver.ShowDialog();

						switch (resolver.Resolution)
						{
							case ImportConflict.ImportResolution.Rename:
								this.Name = resolver.NewName;
								break;
							case ImportConflict.ImportResolution.Replace:
								// Keeps the existing object, so character sets that hold it see
								// the imported content.
								found.Copy(this);
								return found;
							case ImportConflict.ImportResolution.Skip:
								return null;
							case ImportConflict.ImportResolution.Stop:
								stop = true;
								return null;
						}
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// The display text is the name, so a null Name gives null.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}

		/// <summary>
		/// Runs the same conflict loop as OnImported(out bool) but reports only whether importing
		/// should go on. It returns true for added, replaced or skipped, and false for Stop.
		/// </summary>
		bool IImportable.OnImported()
		{
			WindowLayout found;
			while (true)
			{
				found = Program.ToolkitProfile.FindWindowLayout(this.Name);
				if (found == null)
				{
					Program.ToolkitProfile.WindowLayouts.Add(this);
					return true;
				}
				else
				{
					using (ImportConflict resolver = new ImportConflict(Terms.WindowLayout, this.Name))
					{
						resolver.ShowDialog();

						switch (resolver.Resolution)
						{
							case ImportConflict.ImportResolution.Rename:
								this.Name = resolver.NewName;
								break;
							case ImportConflict.ImportResolution.Replace:
								found.Copy(this);
								return true;
							case ImportConflict.ImportResolution.Skip:
								return true;
							case ImportConflict.ImportResolution.Stop:
								return false;
						}
					}
				}
			}
		}
	}
}

/*
 * Turns a Character Set and a set of monitors into candidate Window Layouts, each a list of
 * Regions (screen rectangles, mostly bound to Character Set slots) plus Swap Groups that say which
 * region is active, which resets and which slot roams. The public properties are edited through a
 * property grid. The nested converter and collection editor let that grid edit the per-monitor
 * SwapGroups counts and the monitor list, and ScreensChanged keeps SwapGroups the same length as
 * AllScreens. GenerateWindowLayouts walks all 32 combinations of five boolean flags, drops the
 * combinations that contradict the non-null settings, and runs every layout style for each
 * remaining combination. Every style hands its result to AddWindowLayout, which collects it in
 * GeneratedWindowLayouts and discards layouts equivalent to one already held. Nothing clears that
 * list except ClearGeneratedWindowLayouts, so call it before regenerating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit
{
	/// <summary>
	/// Generates window layout 
	/// </summary>
	class WindowLayoutGenerator
	{
		#region Configuration options

		/// <summary>
		/// Source of the slot count that decides how many regions each style builds. It is hidden
		/// from the grid, and GenerateWindowLayouts returns without output while it or its Slots is
		/// null or empty.
		/// </summary>
		[Browsable(false)]
		public CharacterSet CharacterSet { get; set; }

		/// <summary>
		/// AllScreens reads and writes through this object, so it must be set before AllScreens or
		/// ScreensChanged is used. Each generated layout receives its own UserScreenSet built from
		/// it.
		/// </summary>
		[Browsable(false)]
		public UserScreenSet UserScreenSet { get; set; }

		/// <summary>
		/// Accumulates layouts across generation runs. When MaintainAspectRatio is true,
		/// GenerateWindowLayouts replaces it with a new filtered list, so callers holding the old
		/// reference will not see later additions.
		/// </summary>
		[Browsable(false)]
		public List<WindowLayout> GeneratedWindowLayouts { get; private set; }

		/// <summary>
		/// When true, the styles count only NonDxNothingSlots instead of all slots, and most styles
		/// mark their layout with UseVideoFXLayout. The stacked full-screen style always sets
		/// UseVideoFXLayout false.
		/// </summary>
		[DisplayName("Use Video FX")]
		[Category("Video FX"), Description("If enabled, for applicable Window Layout styles, inactive windows will be shown over a DxNothing window via Video FX, rather than moving the actual game windows. A DxNothing Character will automatically be added to the Character Set if needed.")]
		public bool UseVideoFX { get; set; }

		#endregion

		#region Enums

		/// <summary>
		/// Used by PreferEdge and DockRegion. Top/Bottom lay small regions out in horizontal lines,
		/// and Left/Right lay them out in vertical lines.
		/// </summary>
		public enum EdgeEnum : int
		{
			Top = 0,
			Left = 1,
			Bottom = 2,
			Right = 3,
		}

		/// <summary>
		/// In the corner layout, the axis the placement cursor is currently moving along. The
		/// cursor switches axis when it runs off the grid.
		/// </summary>
		private enum LineDirection : int
		{
			X = 0,
			Y = 1,
		}

		#endregion

		#region Swap Groups / Screens

		/// <summary>
		/// One count per entry of AllScreens, matched by index. GenerateMultiSwapLayout reads entry
		/// i as the number of slots placed on screen i. A value below 1 skips that screen, and 1
		/// gives it a single undivided window.
		/// </summary>
		[Category("Multiple monitors"), DisplayName("Swap Groups"), Description("Swap Groups define which windows will work together and share some of the same characteristics, like where to go when activated. Changing these values will define how many windows will be in a Swap Group on a given monitor, for related styles."), TypeConverterAttribute(typeof(SwapInfoConverter))]
		public int[] SwapGroups { get; set; }
		
		/// <summary>
		/// Shows the SwapGroups array in the grid as an expandable node with one editable child per
		/// monitor, instead of the default array editor.
		/// </summary>
		class SwapInfoConverter : ExpandableObjectConverter
		{
			Type _mainType;

			public SwapInfoConverter(Type type)
			{
				_mainType = type;
			}

			/// <summary>
			/// Collapsed, the node shows fixed placeholder text rather than the array contents.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(string))
				{
					return "Expand to modify...";
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}

			/// <summary>
			/// Builds one child descriptor per array element. The cast assumes the converter only
			/// ever sits on a WindowLayoutGenerator property, and any other owner throws an
			/// InvalidCastException. Each child is bound to the generator and an index rather than
			/// to this array instance.
			/// </summary>
			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
			{
				WindowLayoutGenerator generator = (WindowLayoutGenerator)context.Instance;

				int[] counts = (int[])value;

				PropertyDescriptorCollection sicpdc = new PropertyDescriptorCollection(null);

				for (int i = 0; i < counts.Length; i++)
				{
					SwapInfoCollectionPropertyDescriptor sicpd = new SwapInfoCollectionPropertyDescriptor(generator, i);
					sicpdc.Add(sicpd);
				}

				return sicpdc;
			}

			/// <summary>
			/// Returning true makes the grid show an expand glyph so the children from
			/// GetProperties are reachable.
			/// </summary>
			public override bool GetPropertiesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			/// <summary>
			/// Reads and writes Generator.SwapGroups[Index] on every access. If ScreensChanged
			/// swaps in a new array, an existing descriptor works on the new array at the same
			/// index.
			/// </summary>
			public class SwapInfoCollectionPropertyDescriptor : PropertyDescriptor
			{
				public WindowLayoutGenerator Generator { get; private set; }
				public int Index { get; private set; }

				/// <summary>
				/// The internal name is "#" plus the index, for example "#1" for the second
				/// monitor. The grid shows DisplayName instead.
				/// </summary>
				public SwapInfoCollectionPropertyDescriptor(WindowLayoutGenerator wlg, int idx) : base("#" + idx.ToString(), null)
				{
					Generator = wlg;
					Index = idx;
				}

				public override AttributeCollection Attributes
				{
					get
					{
						return new AttributeCollection(null);
					}
				}

				public override bool CanResetValue(object component)
				{
					return true;
				}

				public override Type ComponentType
				{
					get { return typeof(int[]); }
				}

				/// <summary>
				/// Looks up the monitor by the same index, so AllScreens must be at least as long
				/// as SwapGroups. ScreensChanged keeps the two the same length.
				/// </summary>
				public override string DisplayName
				{
					get { return Generator.AllScreens[Index].DeviceName; }
				}

				public override string Description
				{
					get
					{
						return String.Format("{0} will host this number of Slots from your Character Set", DisplayName);
					}
				}

				/// <summary>
				/// The component argument is ignored, and the value always comes from the
				/// generator's current array.
				/// </summary>
				public override object GetValue(object component)
				{
					return Generator.SwapGroups[Index];
				}

				public override bool IsReadOnly
				{
					get { return false; }
				}

				public override string Name
				{
					get { return "#" + Index.ToString(); }
				}

				public override Type PropertyType
				{
					get { return typeof(int); }
				}

				/// <summary>
				/// Resetting to 0 means the monitor hosts no slots, which GenerateMultiSwapLayout
				/// then skips.
				/// </summary>
				public override void ResetValue(object component)
				{
					Generator.SwapGroups[Index] = 0;
				}

				/// <summary>
				/// Always true, so the grid treats every count as a non-default value.
				/// </summary>
				public override bool ShouldSerializeValue(object component)
				{
					return true;
				}

				/// <summary>
				/// Unboxes straight to int. The grid supplies an int because PropertyType is int,
				/// and any other boxed type throws an InvalidCastException.
				/// </summary>
				public override void SetValue(object component, object value)
				{
					Generator.SwapGroups[Index] = (int)value;
				}
			}
		}

		/// <summary>
		/// Has no storage of its own and proxies UserScreenSet.AllScreens. Order matters: the
		/// multi-monitor styles take index 0 as the main screen, and GenerateAutoLayoutv1 puts the
		/// small windows on index 1.
		/// </summary>
		[Category("Multiple monitors"), DisplayName("Use monitors"), Description("This setting defines which monitors may be used by the generated styles. If you would like to swap which monitor is used as the primary, for example, move it to the top in this collection.")]
		[Editor(typeof(UserSceensEditor), typeof(UITypeEditor))]
		public List<UserScreen> AllScreens
		{
			get { return UserScreenSet.AllScreens; }
			set { UserScreenSet.AllScreens = value; }
		}

		/// <summary>
		/// Collection editor for the monitor list that raises the generator's OnScreensEdited when
		/// its dialog closes.
		/// </summary>
		public class UserSceensEditor : CollectionEditor
		{
			public UserSceensEditor(Type type)
				: base(type)
			{
			}
			
			/// <summary>
			/// Hooks FormClosed on each form the base editor creates, so the notification fires
			/// once per dialog session.
			/// </summary>
			protected override CollectionForm CreateCollectionForm()
			{
				CollectionForm collectionForm = base.CreateCollectionForm();
				
				collectionForm.FormClosed += new FormClosedEventHandler(collectionForm_FormClosed);
				return collectionForm;
			}

			/// <summary>
			/// Raises OnScreensEdited directly and does not call ScreensChanged, so SwapGroups
			/// keeps its old length until ScreensChanged runs. It does nothing when the editor is
			/// not editing a WindowLayoutGenerator.
			/// </summary>
			void collectionForm_FormClosed(object sender, FormClosedEventArgs e)
			{
				if (Context == null || !(Context.Instance is WindowLayoutGenerator))
				{
					return;
				}

				WindowLayoutGenerator cfg = (WindowLayoutGenerator)Context.Instance;
				if (cfg.OnScreensEdited != null) cfg.OnScreensEdited(cfg, new EventArgs());
			}

			void propertyGrid_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
			{
				ScreensChanged();
			}

			/// <summary>
			/// Forwards to the generator's ScreensChanged, which resizes SwapGroups and raises
			/// OnScreensEdited, but only when the editing context belongs to a
			/// WindowLayoutGenerator.
			/// </summary>
			void ScreensChanged()
			{
				if (Context == null || !(Context.Instance is WindowLayoutGenerator))
				{
					return;
				}

				WindowLayoutGenerator cfg = (WindowLayoutGenerator)Context.Instance;
				
				cfg.ScreensChanged();
			}
		}

		/// <summary>
		/// Raised by ScreensChanged and by the monitor editor's close. Because the editor is a
		/// nested type, it can invoke this event from outside the generator instance.
		/// </summary>
		public event EventHandler OnScreensEdited;

		/// <summary>
		/// Rebuilds SwapGroups with exactly one entry per monitor. Existing counts are copied by
		/// index, so extra entries are dropped and new monitors get 0. When there is no array yet,
		/// it seeds one from the slot count. The event fires even when AllScreens is null or empty,
		/// and in that case SwapGroups is left untouched.
		/// </summary>
		public void ScreensChanged()
		{
			if (AllScreens != null && AllScreens.Count > 0)
			{
				int[] swapgroups = new int[AllScreens.Count];

				// Example: the old array is [2,3] and a third monitor is added. The copy loop
				// stops at the shorter length, so the result is [2,3,0].
				if (SwapGroups != null)
				{
					for (int i = 0; i < SwapGroups.Length && i < swapgroups.Length; i++)
					{
						swapgroups[i] = SwapGroups[i];
					}
				}
				else if (CharacterSet != null && CharacterSet.Slots != null)
				{
					// A single monitor takes every slot.
					if (AllScreens.Count == 1)
					{
						swapgroups[0] = CharacterSet.Slots.Count;
					}
					else
					{
						// With two or more monitors, the first gets one slot and the second the
						// rest, and any others stay 0. For example, 3 monitors and 5 slots give
						// [1,4,0].
						int left = CharacterSet.Slots.Count;
						swapgroups[0] = 1;
						left -= 1;
						swapgroups[1] = left;
					}
				}

				// A new array is assigned rather than the old one being edited, so grid
				// descriptors see the new length through Generator.SwapGroups.
				SwapGroups = swapgroups;
			}

			if (OnScreensEdited != null)
			{
				OnScreensEdited(this, new EventArgs());
			}
		}

		#endregion

		#region Generator options

		/// <summary>
		/// Default settings: bottom edge, swapping on, instant swapping on, and cross-monitor
		/// swapping off. LeaveHole, MaintainAspectRatio and AvoidTaskbar stay null, which means
		/// both variants of each are generated. ScreensChanged runs last while SwapGroups is still
		/// null, so it seeds the counts from the slot count.
		/// </summary>
		public WindowLayoutGenerator(CharacterSet cset, UserScreenSet screens)
		{
			CharacterSet = cset;
			UserScreenSet = screens;

			PreferEdge = EdgeEnum.Bottom;
			EnableSwapping = true;
			InstantSwap = true;

			GeneratedWindowLayouts = new List<WindowLayout>();
			// Set to false before ApplyOSFixes so the OS check can override it.
			CrossMonitorSwapping = false;

			ApplyOSFixes();
			ScreensChanged();
		}

		/// <summary>
		/// On Windows NT with a major version of 6 or higher, cross-monitor swapping becomes null,
		/// so layouts are generated both with and without it. Older systems keep false, so only
		/// non-cross-monitor variants appear.
		/// </summary>
		private void ApplyOSFixes()
		{
			OperatingSystem os = Environment.OSVersion;
			Version ver = os.Version;
			if (os.Platform == PlatformID.Win32NT && ver.Major >= 6)
			{
				CrossMonitorSwapping = null;
			}
		}

		[DisplayName("Preferred edge"), Category("Common"), Description("Window Layout styles that line windows up along an edge will use this one.")]
		public EdgeEnum PreferEdge { get; set; }

		/// <summary>
		/// Null applies no filter. A non-null value must equal Options.LeaveHole, which reads true
		/// only when swapping is also on. So true also drops every non-swapping combination.
		/// </summary>
		[DisplayName("Leave a hole"), Category("Common"), Description("When enabled, Window Layout styles that use Swapping will leave a 'hole' where the activated window came from. When disabled, the 'hole' is filled in by a specific Slot called a Roaming Slot (which does not have its own Home region). Enabling this option will cause an 'extra' region to be used if Swapping is enabled. If no value is selected, both versions will be presented where available.")]
		public bool? LeaveHole
		{
			get;
			set;
		}
		
		/// <summary>
		/// Size.Empty (0x0) means unset, and every style tests IsEmpty before using it. When set,
		/// the main region takes this size at the position the style would otherwise use.
		/// </summary>
		[Category("Resolution"), DisplayName("Main Window Size"), Description("This will set a custom size for the main, or active, window(s).")]
		public Size MainRegionSize
		{
			get;
			set;
		}
		
		/// <summary>
		/// When set, styles add one more region of this size and point their Swap Group's
		/// ResetRegion at it. Layouts built from it get InstantSwap true regardless of the
		/// InstantSwap setting.
		/// </summary>
		[Category("Resolution"), DisplayName("3D Render"), Description("This will set a custom resolution for the game to render at. Instant Swapping will be enabled so that the 3D Render resolution will be scaled to fit the window size.")]
		public Size ResetRegionSize
		{
			get;
			set;
		}

		/// <summary>
		/// Null applies no filter. True both filters flag combinations and, after generation, keeps
		/// only layouts whose AreAspectRatiosMaintained is true, so layouts from other styles are
		/// dropped too.
		/// </summary>
		[DisplayName("Maintain aspect ratio"), Description("When enabled, the Window Layout generator will attempt to maintain aspect ratios. If no value is selected, both versions will be presented where available.")]
		[Category("Common")]
		public bool? MaintainAspectRatio
		{
			get;
			set;
		}

		/// <summary>
		/// Copied into Options and ORed with a non-empty ResetRegionSize by most styles. The
		/// single-window style ignores it.
		/// </summary>
		[Description("Instant Swapping synchronizes the rendering resolution for each Swap Group, meaning that the rendering will be scaled from its original size to fit the various window sizes. This may decrease overall performance, but comes with benefits in switching characters (making it instantaneous in any situation) as well as enabling perfect mouse broadcasting. If Aspect Ratios do not match and Instant Swapping is enabled, the environment will probably look short and fat, or tall and skinny."), DisplayName("Instant Swapping"), Category("Common")]
		public bool InstantSwap
		{
			get;
			set;
		}

		/// <summary>
		/// Passed to UserScreen.GetBounds by every style, so with the taskbar avoided every
		/// rectangle is based on the reduced screen bounds.
		/// </summary>
		[Category("Common"), DisplayName("Avoid taskbar"), Description("When enabled, the Window Layout generator will avoid overlapping the taskbar with any regions.")]
		public bool? AvoidTaskbar
		{
			get;
			set;
		}

		/// <summary>
		/// Null generates both variants. Options.CrossMonitorSwapping reads false whenever swapping
		/// is off, so false matches every non-swapping combination.
		/// </summary>
		[DisplayName("Cross-monitor swapping"), Description("When enabled, allows Window Swapping to move windows from one monitor to another. Depending on your hardware configuration and Windows version, this may incur a very significant performance penalty: For Windows XP and earlier, this option should NOT be enabled; For Windows Vista and later, this option MAY be enabled if the monitors are physically connected to the same video card. If no value is selected, both versions will be presented where available.")]
		[Category("Multiple monitors")]
		public bool? CrossMonitorSwapping { get; set; }

		/// <summary>
		/// Null generates both swapping and non-swapping layouts, and the constructor defaults it
		/// to true.
		/// </summary>
		[Description("When Swapping is enabled, windows may be moved from their Home Region to the Active Region when activated."), Category("Common")]
		[DisplayName("Enable Swapping")]
		public bool? EnableSwapping
		{
			get;
			set;
		}

		/// <summary>
		/// Linear scan with IsEquivalent, so a batch of n layouts costs O(n²) comparisons. Many
		/// flag combinations yield the same layout because a style ignores some flags, and this
		/// check is what collapses those repeats.
		/// </summary>
		public void AddWindowLayout(WindowLayout wl)
		{
			// A missing list is recreated here, so the first layout after a null list is added
			// without any comparison.
			if (GeneratedWindowLayouts == null)
			{
				GeneratedWindowLayouts = new List<WindowLayout>();
			}
			else
			{
				// Skip layouts that are equivalent to one already generated.
				foreach (WindowLayout candidate in GeneratedWindowLayouts)
				{
					if (candidate.IsEquivalent(wl))
					{
						return;
					}
				}
			}

			GeneratedWindowLayouts.Add(wl);
		}

		/// <summary>
		/// Snapshot of the generator's settings for a single flag combination. The five booleans
		/// are packed into Flags so the GenerateWindowLayouts loop counter can be assigned
		/// directly.
		/// </summary>
		public class Options
		{
			/// <summary>
			/// Each value is a single bit, so any integer from 0 to 31 is a valid combination.
			/// </summary>
			[Flags]
			public enum FlagsEnum : int
			{
				LeaveHole = 1,
				MaintainAspectRatio = 2,
				EnableSwapping = 4,
				CrossMonitorSwapping = 8,
				AvoidTaskbar = 16,

				/// <summary>
				/// 31 = 1+2+4+8+16, every bit set. GenerateWindowLayouts counts down from this
				/// value to 0.
				/// </summary>
				All = 31
			}

			public EdgeEnum PreferEdge { get; set; }
			public CharacterSet CharacterSet { get; set; }
			public List<UserScreen> AllScreens { get; set; }
			public Size MainRegionSize { get; set; }
			public Size ResetRegionSize { get; set; }
			public int[] SwapGroups { get; set; }
			public bool InstantSwap { get; set; }

			/// <summary>
			/// The setters only touch their own bit. Reading LeaveHole or CrossMonitorSwapping can
			/// still return false with their bit set, because the getters also require the
			/// EnableSwapping bit.
			/// </summary>
			public FlagsEnum Flags { get; set; }

			public bool AvoidTaskbar
			{
				get
				{
					return (Flags & FlagsEnum.AvoidTaskbar) == FlagsEnum.AvoidTaskbar;
				}
				set
				{
					if (value)
					{
						Flags |= FlagsEnum.AvoidTaskbar;
					}
					else
					{
						Flags &= ~FlagsEnum.AvoidTaskbar;
					}
				}
			}

			/// <summary>
			/// Reads true only when both the EnableSwapping and CrossMonitorSwapping bits are set.
			/// For example, Flags = 8 reads false, so combinations 8 and 0 look the same to the
			/// styles.
			/// </summary>
			public bool CrossMonitorSwapping
			{
				get
				{
					return (Flags & (FlagsEnum.EnableSwapping | FlagsEnum.CrossMonitorSwapping))
						== (FlagsEnum.EnableSwapping | FlagsEnum.CrossMonitorSwapping);
				}
				set
				{
					if (value)
					{
						Flags |= FlagsEnum.CrossMonitorSwapping;
					}
					else
					{
						Flags &= ~FlagsEnum.CrossMonitorSwapping;
					}
				}
			}

			/// <summary>
			/// Like CrossMonitorSwapping, this requires EnableSwapping: Flags = 1 reads false, and
			/// Flags = 5 reads true.
			/// </summary>
			public bool LeaveHole
			{
				get
				{
					return (Flags & (FlagsEnum.LeaveHole | FlagsEnum.EnableSwapping)) == (FlagsEnum.LeaveHole | FlagsEnum.EnableSwapping);
				}
				set
				{
					if (value)
					{
						Flags |= FlagsEnum.LeaveHole;
					}
					else
					{
						Flags &= ~FlagsEnum.LeaveHole;
					}
				}
			}

			public bool MaintainAspectRatio
			{
				get
				{
					return (Flags & FlagsEnum.MaintainAspectRatio) != 0;
				}
				set
				{
					if (value)
					{
						Flags |= FlagsEnum.MaintainAspectRatio;
					}
					else
					{
						Flags &= ~FlagsEnum.MaintainAspectRatio;
					}
				}
			}

			public bool EnableSwapping
			{
				get
				{
					return (Flags & FlagsEnum.EnableSwapping) != 0;
				}
				set
				{
					if (value)
					{
						Flags |= FlagsEnum.EnableSwapping;
					}
					else
					{
						Flags &= ~FlagsEnum.EnableSwapping;
					}
				}
			}

			/// <summary>
			/// Builds the human-readable sentence appended to layout descriptions. Sizes are
			/// mentioned only when set, aspect ratio only for multi-monitor layouts, and
			/// cross-monitor swapping never.
			/// </summary>
			public string DescribeFlags(bool multimonitor)
			{
				string msg = string.Empty;

				if (!MainRegionSize.IsEmpty)
				{
					msg += "Main window size: " + MainRegionSize.Width + "x" + MainRegionSize.Height + ". ";
				}
				if (!ResetRegionSize.IsEmpty)
				{
					msg += "Game resolution: " + ResetRegionSize.Width + "x" + ResetRegionSize.Height + ". ";
				}
				if (EnableSwapping)
				{
					msg += "Swapping enabled.";
				}
				else
				{
					msg += "Swapping disabled.";
				}
				if (LeaveHole)
				{
					msg += " Includes a home region for every window.";
				}
				else
				{
					msg += " Does not include a home for every window.";
				}
				// Single-monitor styles pass false, which keeps the aspect-ratio sentence out of
				// their descriptions.
				if (multimonitor)
				{
					if (MaintainAspectRatio)
					{
						msg += " All home regions have the same aspect ratio as the main region.";
					}
					else
					{
						msg += " Home regions will not have the same aspect ratio as the main region.";
					}
				}
				if (AvoidTaskbar)
				{
					msg += " Leaves space for the Windows taskbar.";
				}
				else
				{
					msg += " Does not leave space for the Windows taskbar.";
				}

				return msg;
			}

			/// <summary>
			/// Builds the suffix appended to layout names. With swapping and the taskbar avoided,
			/// for example, it returns " (Swapping,Avoid Taskbar)". It returns an empty string when
			/// no flag applies, and cross-monitor swapping is never listed.
			/// </summary>
			public string ShortFlags(bool multimonitor)
			{
				string msg = string.Empty;
				if (EnableSwapping)
				{
					if (msg.Length > 0)
					{
						msg += ",";
					}

					msg += "Swapping";
				}
				if (LeaveHole)
				{
					if (msg.Length > 0)
					{
						msg += ",";
					}

					msg += "Leave Hole";
				}
				if (multimonitor && MaintainAspectRatio)
				{
					if (msg.Length > 0)
					{
						msg += ",";
					}

					msg += "Maintain Aspect";
				}
				if (AvoidTaskbar)
				{
					if (msg.Length > 0)
					{
						msg += ",";
					}

					msg += "Avoid Taskbar";
				}

				// The leading space lets callers append the result directly after a device name.
				if (msg.Length > 0)
				{
					return " (" + msg + ")";
				}
				else
				{
					return string.Empty;
				}
			}

		}

		/// <summary>
		/// Empties the shared result list. GenerateWindowLayouts does not clear it itself, so call
		/// this before generating again to avoid mixing old and new results.
		/// </summary>
		public void ClearGeneratedWindowLayouts()
		{
			if (GeneratedWindowLayouts != null)
			{
				GeneratedWindowLayouts.Clear();
			}
		}

		/// <summary>
		/// Entry point. It checks the inputs, generates layouts for every allowed flag combination,
		/// applies the aspect-ratio filter, then sorts. With the defaults on NT 6+ (swapping on,
		/// cross-monitor null, the rest null), the 16 combinations that have bit 4 set pass the
		/// filters. Where cross-monitor is false, the 8 combinations with bit 4 set and bit 8 clear
		/// pass.
		/// </summary>
		public void GenerateWindowLayouts()
		{
			// Missing slots or monitors produce no layouts and no error, and the result list is
			// left as it was.
			if (CharacterSet == null ||
				CharacterSet.Slots == null ||
				CharacterSet.Slots.Count == 0 ||
				UserScreenSet == null ||
				UserScreenSet.AllScreens == null ||
				UserScreenSet.AllScreens.Count == 0)
			{
				return;
			}

			// AllScreens and SwapGroups are passed by reference, not copied, so the styles see the
			// live lists.
			Options options = new Options();
			options.AllScreens = AllScreens;
			options.CharacterSet = CharacterSet;
			options.MainRegionSize = MainRegionSize;
			options.PreferEdge = PreferEdge;
			options.InstantSwap = InstantSwap;
			options.ResetRegionSize = ResetRegionSize;
			options.SwapGroups = SwapGroups;

			// Counting down makes combinations with more flags set generate first. That order
			// decides which of several equivalent layouts AddWindowLayout keeps.
			for (int i = (int)Options.FlagsEnum.All; i >= 0; i--)
			{
				options.Flags = (Options.FlagsEnum)i;

				// Each non-null generator setting must equal the derived Options value, or the
				// combination is skipped. Null settings accept either value.
				if (EnableSwapping != null)
				{
					if (options.EnableSwapping != EnableSwapping.Value)
					{
						continue;
					}
				}

				// Options.LeaveHole depends on the swapping bit, so LeaveHole false also accepts
				// combinations whose hole bit is set but whose swapping bit is clear.
				if (LeaveHole != null)
				{
					if (options.LeaveHole != LeaveHole.Value)
					{
						continue;
					}
				}

				if (AvoidTaskbar != null)
				{
					if (options.AvoidTaskbar != AvoidTaskbar.Value)
					{
						continue;
					}
				}

				if (MaintainAspectRatio != null)
				{
					if (options.MaintainAspectRatio != MaintainAspectRatio.Value)
					{
						continue;
					}
				}

				// On NT 6+ this is null by default, so both cross-monitor variants pass.
				if (CrossMonitorSwapping != null)
				{
					if (options.CrossMonitorSwapping != CrossMonitorSwapping.Value)
					{
						continue;
					}
				}

				GenerateWindowLayouts(options);
			}

			// Filters the whole list after generation, so styles that never maintain aspect are
			// dropped even though they were generated.
			if (MaintainAspectRatio != null && MaintainAspectRatio == true)
			{
				List<WindowLayout> maintain_aspect_styles = new List<WindowLayout>();
				foreach (WindowLayout wl in GeneratedWindowLayouts)
				{
					if (wl.AreAspectRatiosMaintained)
					{
						maintain_aspect_styles.Add(wl);
					}
				}
				GeneratedWindowLayouts = maintain_aspect_styles;
			}

			// Orders the final list with ISBoxerTreeNode.CompareNamed.
			GeneratedWindowLayouts.Sort(ISBoxerTreeNode.CompareNamed);

		}

		/// <summary>
		/// Runs every style for one flag combination. The public overload assumes CharacterSet, its
		/// Slots and AllScreens are non-null, because only the parameterless overload checks them.
		/// </summary>
		public void GenerateWindowLayouts(Options options)
		{
			// With Video FX, DxNothing slots get no regions in the styles that use this count.
			int screenslots = UseVideoFX ? options.CharacterSet.NonDxNothingSlots : options.CharacterSet.Slots.Count;

			// Uses the full slot count, so a set with one real slot plus a DxNothing slot takes
			// the multi-slot path.
			if (options.CharacterSet.Slots.Count == 1)
			{
				// If there is a single slot in the character set,
				//	display it differently:
				//	- fullscreen friendly mode
				foreach (UserScreen screen in options.AllScreens)
				{
					GenerateSingleWindowLayout(screen, options);
				}
			}
			else
			{
				// If there's multiple slots in the Character Set, the following will
				//	be generated for each available monitor:
				for (int i = 0; i < options.AllScreens.Count; i++)
				{
					// The per-screen auto layout only leaves a hole when swapping is on, which
					// matches how Options.LeaveHole already reads.
					GenerateAutoLayoutv1(options, options.AllScreens[i], screenslots, options.PreferEdge, options.EnableSwapping, options.EnableSwapping && options.LeaveHole);
					// One corner
					GenerateCornerLayout(options, options.AllScreens[i]);
					// Tile the screen, disable swapping.
					GenerateTileLayout(options, options.AllScreens[i]);
					GenerateStackedFullScreen(options, options.AllScreens[i]);
				}
			}
			
			// If there is more than one monitor,
			//	we'll make some layouts that span across more than one monitor.
			if (options.AllScreens.Count > 1)
			{
				// Produces the one-window-per-screen layout only when every slot can get its own
				// monitor. For example, 3 monitors and 2 slots qualify, while 2 monitors and 3
				// slots do not.
				if (options.AllScreens.Count >= options.CharacterSet.Slots.Count)
				{
					// If they have the same amount of monitors as characters they'd probably
					// best suited to windowed mode for all the characters.

					GenerateOnePerScreenLayout(options);
				}

				// Options.CrossMonitorSwapping already includes the swapping bit, so this AND
				// repeats the condition the getter already applies.
				bool swapping = options.EnableSwapping && options.CrossMonitorSwapping;

				if (options.EnableSwapping)
				{
					// Auto Arrange Left(/bottom/top/right?) will always at least 
					//	create a Home region per windows. This is for a purer 'swapping'
					//	experience.
					if (options.CrossMonitorSwapping)
					{
						// The two-monitor auto layout is built twice, first with the small windows
						// in a single line and then tiled in a grid. With swapping on but
						// cross-monitor off, neither is built.
						GenerateAutoLayoutv1(options, options.AllScreens, screenslots, options.PreferEdge,
							swapping,
							swapping && options.LeaveHole,
							options.MaintainAspectRatio, false);

						GenerateAutoLayoutv1(options, options.AllScreens, screenslots, options.PreferEdge,
							swapping,
							swapping && options.LeaveHole,
							options.MaintainAspectRatio, true);
					}
				}
				else
				{
					// But if 'swapping' is disabled, we generate a version that doesn't have
					//	Home regions for each window at the end.
					GenerateAutoLayoutv1(options, options.AllScreens, screenslots, options.PreferEdge,
						false, false,
						options.MaintainAspectRatio, false);

					GenerateAutoLayoutv1(options, options.AllScreens, screenslots, options.PreferEdge,
						false, false,
						options.MaintainAspectRatio, true);
				}

				// Attempted for every combination on multi-monitor setups. It returns null when no
				// monitor hosts more than one slot, and that result is ignored here.
				GenerateMultiSwapLayout(options, options.AllScreens, options.SwapGroups, options.PreferEdge);
			}
		}

				

		private void GenerateSingleWindowLayout(UserScreen screen, Options options)
		{
			// The simplest way for a single user to switch between windows.
			// Properties: 
			//	- 1 slot in the character set.
			//	- ignores most of the Options and only provides:
			//		- Full screen 
			//		- 'Feels like' windowed mode
			if (options.ResetRegionSize.IsEmpty && options.MainRegionSize.IsEmpty)
			{
				// The plain case uses the full screen bounds, slot 1 and no swap groups.
				// InstantSwap is false here whatever options.InstantSwap says.
				WindowLayout wl = new WindowLayout()
				{
					Description = "This Window Layout features a single window with no border, the size of the full screen.",
					Name = "Single full screen-ish window on " + screen.DeviceName,
					Regions = new List<WindowLayout.Region>(),
					UserScreenSet = new UserScreenSet(this.UserScreenSet),
					InstantSwap = false,
					SwapGroups = new List<WindowLayout.SwapGroup>(),
					UseVideoFXLayout = false
				};

				wl.Regions.Add(new WindowLayout.Region()
				{
					BorderStyle = WindowLayout.BorderStyleEnum.None,
					Rect = new WindowSnapperProfile.Rect(screen.GetBounds(options.AvoidTaskbar)),
					CharacterSetSlot = 1
				});

				AddWindowLayout(wl);
			}
			else
			{
				// The 'full screen' but with a bit of control
				WindowLayout wl = new WindowLayout()
				{
					Description = "This Window Layout features a single window with no border, the size of the full screen.",
					Name = "Single full screen-ish window on " + screen.DeviceName,
					Regions = new List<WindowLayout.Region>(),
					UserScreenSet = new UserScreenSet(this.UserScreenSet),
					InstantSwap = !options.ResetRegionSize.IsEmpty,
					SwapGroups = new List<WindowLayout.SwapGroup>(),
					UseVideoFXLayout = false
				};

				// The region starts at the screen bounds, and only its size is replaced below, so
				// a custom main size keeps the screen's top-left corner.
				WindowLayout.Region main = new WindowLayout.Region()
				{
					BorderStyle = WindowLayout.BorderStyleEnum.None,
					Rect = new WindowSnapperProfile.Rect(screen.GetBounds(options.AvoidTaskbar)),
					CharacterSetSlot = 1
				};

				// Name and description change only when a custom main size is set. With only a 3D
				// render size, this layout is named like the plain full-screen one.
				if (!options.MainRegionSize.IsEmpty)
				{
					main.Rect.Width = options.MainRegionSize.Width;
					main.Rect.Height = options.MainRegionSize.Height;
					wl.Description = "This Window Layout features a single " + options.MainRegionSize.Width + "x" + options.MainRegionSize.Height + " window with no border.";
					wl.Name = "Single " + options.MainRegionSize.Width + "x" + options.MainRegionSize.Height + " window on " + screen.DeviceName;
				}

				wl.Regions.Add(main);


				if (!options.ResetRegionSize.IsEmpty)
				{
					// The reset region gets no CharacterSetSlot. The swap group below points its
					// ResetRegion at index 1, which is this region, and its ActiveRegion at index
					// 0.
					main = new WindowLayout.Region()
					{
						BorderStyle = WindowLayout.BorderStyleEnum.None,
						Rect = new WindowSnapperProfile.Rect(screen.GetBounds(options.AvoidTaskbar))
					};
					main.Rect.Width = options.ResetRegionSize.Width;
					main.Rect.Height = options.ResetRegionSize.Height;

					wl.Regions.Add(main);
					WindowLayout.SwapGroup sg = new WindowLayout.SwapGroup();
					sg.ActiveRegion = 0;
					sg.ResetRegion = 1;
					wl.SwapGroups.Add(sg);

				}

				AddWindowLayout(wl);
			}
		}

		/// <summary>
		/// One region per monitor, up to the slot count. Two families exist: "One screen per
		/// Character" when aspect must be kept or a main size is set, and "Full screen per
		/// Character" otherwise. Within each family, only a swapping-with-cross-monitor variant or
		/// a no-swapping variant is built. Swapping without cross-monitor swapping produces
		/// nothing.
		/// </summary>
		private void GenerateOnePerScreenLayout(Options options)
		{
			// The caller only invokes this when the monitor count is at least the slot count, so
			// the loops below stop on the slot count, not the monitor count.
			int nSessions = options.CharacterSet.Slots.Count;

			// This branch always returns, so the full-screen family below runs only when neither
			// condition holds.
			if (options.MaintainAspectRatio || !options.MainRegionSize.IsEmpty)
			{
				// The first monitor's bounds are the aspect-ratio reference that the other
				// monitors are shrunk to match.
				WindowSnapperProfile.Rect first = options.AllScreens[0].GetBounds(options.AvoidTaskbar);

				// One shared Swap Group. Region 0 on the first monitor is both active and reset
				// and has no fixed slot, while monitors 2 onward hold slots 2, 3 and so on. Slot 1
				// roams as the PiPSqueak slot.
				if (options.EnableSwapping && options.CrossMonitorSwapping)
				{
					WindowLayout layout = new WindowLayout()
					{
						Description = "This Window Layout features a single window with no border, on each of " + nSessions + " screens. Swapping enabled.",
						Name = "One screen per Character" + options.ShortFlags(true),
						Regions = new List<WindowLayout.Region>(),
						UserScreenSet = new UserScreenSet(this.UserScreenSet),
						InstantSwap = (options.InstantSwap || !options.ResetRegionSize.IsEmpty),
						SwapMode = WindowLayout.SwapModeEnum.AlwaysForGames,
						UseVideoFXLayout = UseVideoFX
					};

					// Counts both the slot number and the number of regions added. Once it passes
					// nSessions, the rest of the monitors are ignored.
					uint session = 1;
					foreach (UserScreen screen in options.AllScreens)
					{
						WindowLayout.Region region = new WindowLayout.Region()
						{
							BorderStyle = WindowLayout.BorderStyleEnum.None,
							Rect = new WindowSnapperProfile.Rect(screen.GetBounds(options.AvoidTaskbar)),
						};

						// A custom main size overrides every region, including the first
						// monitor's.
						if (!options.MainRegionSize.IsEmpty)
						{
							region.Rect.Size = options.MainRegionSize;
						}
						else if (session > 1 && first.Size != region.Rect.Size)
						{
							// Shrinks the region to the first monitor's aspect. For example, with
							// a 1920x1080 first monitor and a 1280x1024 screen taking the else
							// branch, the width stays 1280 and the height becomes 1280*1080/1920 =
							// 720.
							if (region.Rect.AspectRatio > first.AspectRatio)
							{
								if (region.Rect.Height > first.Height)
									region.Rect.Height = first.Height;
								region.Rect.Width = (int)(region.Rect.Height * ((double)first.Width / first.Height));
							}
							else
							{
								if (region.Rect.Width > first.Width)
									region.Rect.Width = first.Width;
								region.Rect.Height = (int)(region.Rect.Width * ((double)first.Height / first.Width));
							}
						}

						// The first region keeps its default slot, so whichever window is
						// activated lands there.
						if (session > 1)
						{
							region.CharacterSetSlot = session;
							region.AlwaysOnTopMode = WindowLayout.AlwaysOnTopModeEnum.SometimesOnTop;
						}

						layout.Regions.Add(region);

						session++;
						if (session > nSessions) break;
					}

					layout.SwapGroups = new List<WindowLayout.SwapGroup>();
					WindowLayout.SwapGroup sg = new WindowLayout.SwapGroup();
					// The Swap Group is given its own index (0), read from the count before Add.
					// The same pattern is used for every group in this file.
					sg.DeactivateSwapGroup = (uint)layout.SwapGroups.Count;

					layout.SwapGroups.Add(sg);
					sg.ActiveRegion = 0;
					sg.ResetRegion = 0;

					// The reset region is added after all monitor regions, so its index equals
					// Regions.Count at this point. It is placed at the first monitor's origin.
					if (!options.ResetRegionSize.IsEmpty)
					{
						sg.ResetRegion = layout.Regions.Count;

						WindowLayout.Region region = new WindowLayout.Region()
						{
							BorderStyle = WindowLayout.BorderStyleEnum.None,
							Rect = new WindowSnapperProfile.Rect(first),
						};
						region.Rect.Size = options.ResetRegionSize;
						layout.Regions.Add(region);
					}

					// Slot 1 has no home region in this variant, so it is made the roaming slot.
					sg.PiPSqueakSlot = 1;

					AddWindowLayout(layout);
					return;
				}

				// Each monitor gets a fixed slot and no swapping. A Swap Group per monitor appears
				// only when a 3D render size is set, and each pairs that monitor's region with its
				// own reset region.
				if (options.EnableSwapping == false)
				{
					WindowLayout layout = new WindowLayout()
					{
						Description = "This Window Layout features a single window with no border, on each of " + nSessions + " screens. No window swapping.",
						Name = "One screen per Character" + options.ShortFlags(true),
						Regions = new List<WindowLayout.Region>(),
						UserScreenSet = new UserScreenSet(this.UserScreenSet),
						InstantSwap = !options.ResetRegionSize.IsEmpty,
						SwapGroups = new List<WindowLayout.SwapGroup>(),
						SwapMode = WindowLayout.SwapModeEnum.Never,
						UseVideoFXLayout = UseVideoFX
					};

					uint session = 1;
					foreach (UserScreen screen in options.AllScreens)
					{
						WindowLayout.Region region = new WindowLayout.Region()
						{
							BorderStyle = WindowLayout.BorderStyleEnum.None,
							Rect = new WindowSnapperProfile.Rect(screen.GetBounds(options.AvoidTaskbar)),
							CharacterSetSlot = session,
							AlwaysOnTopMode = WindowLayout.AlwaysOnTopModeEnum.SometimesOnTop,
							SwapGroup = (uint)layout.SwapGroups.Count
						};
						// The region is added to the list before it is resized below. This works
						// because Region is a reference type, as Regions[0] is changed through the
						// list indexer elsewhere.
						layout.Regions.Add(region);

						if (!options.MainRegionSize.IsEmpty)
						{
							region.Rect.Size = options.MainRegionSize;
						}
						else if (session > 1 && first.Size != region.Rect.Size)
						{
							if (region.Rect.AspectRatio > first.AspectRatio)
							{
								if (region.Rect.Height > first.Height)
									region.Rect.Height = first.Height;
								region.Rect.Width = (int)(region.Rect.Height * ((double)first.Width / first.Height));
							}
							else
							{
								if (region.Rect.Width > first.Width)
									region.Rect.Width = first.Width;
								region.Rect.Height = (int)(region.Rect.Width * ((double)first.Height / first.Width));
							}
						}

						// With several monitors and a render size, regions alternate: main, reset,
						// main, reset. Each monitor's SwapGroup index is taken before its own
						// group is added, so it matches that group.
						if (!options.ResetRegionSize.IsEmpty)
						{
							WindowLayout.SwapGroup sg = new WindowLayout.SwapGroup();
							sg.DeactivateSwapGroup = (uint)layout.SwapGroups.Count;

							// ActiveRegion is the region just added, and ResetRegion is the index
							// the next Add will use.
							sg.ActiveRegion = layout.Regions.Count - 1;
							sg.ResetRegion = layout.Regions.Count;
							sg.PiPSqueakSlot = 0;
							layout.SwapGroups.Add(sg);

							region = new WindowLayout.Region()
							{
								BorderStyle = WindowLayout.BorderStyleEnum.None,
								Rect = new WindowSnapperProfile.Rect(screen.GetBounds(options.AvoidTaskbar)),
								SwapGroup = (uint)(layout.SwapGroups.Count - 1)
							};
							region.Rect.Size = options.ResetRegionSize;
							layout.Regions.Add(region);
						}

						session++;
						if (session > nSessions) break;
					}

					AddWindowLayout(layout);
				}
				// Reached when swapping is on but cross-monitor swapping is off, and returns with
				// no layout.
				return;
			}

			// Same shape as the aspect-kept swapping variant, but each region keeps its monitor's
			// full bounds. The reset region here is the one built from the first monitor's bounds.
			if (options.EnableSwapping && options.CrossMonitorSwapping)
			{
				WindowLayout layout = new WindowLayout()
				{
					Description = "This Window Layout features a single window with no border, the size of the full screen, on each of " + nSessions + " screens. Swapping enabled.",
					Name = "Full screen per Character (Swapping)",
					Regions = new List<WindowLayout.Region>(),
					UserScreenSet = new UserScreenSet(this.UserScreenSet),
					InstantSwap = (options.InstantSwap || !options.ResetRegionSize.IsEmpty),
					SwapMode = WindowLayout.SwapModeEnum.AlwaysForGames,
					UseVideoFXLayout = UseVideoFX
				};

				// Region 0 gets no slot and is the active and reset region, while later monitors
				// get slots 2, 3 and so on.
				uint session = 1;
				foreach (UserScreen screen in options.AllScreens)
				{
					WindowLayout.Region region = new WindowLayout.Region()
					{
						BorderStyle = WindowLayout.BorderStyleEnum.None,
						Rect = new WindowSnapperProfile.Rect(screen.GetBounds(options.AvoidTaskbar)),
					};

					if (session > 1)
					{
						region.CharacterSetSlot = session;
						region.AlwaysOnTopMode = WindowLayout.AlwaysOnTopModeEnum.SometimesOnTop;
					}

					layout.Regions.Add(region);

					session++;
					if (session > nSessions) break;
				}

				// DeactivateSwapGroup reads the count before Add, which is 0, the index of this
				// only group.
				layout.SwapGroups = new List<WindowLayout.SwapGroup>();
				WindowLayout.SwapGroup sg = new WindowLayout.SwapGroup();
				sg.DeactivateSwapGroup = (uint)layout.SwapGroups.Count;

				layout.SwapGroups.Add(sg);
				sg.ActiveRegion = 0;
				sg.ResetRegion = 0;
				sg.PiPSqueakSlot = 1;

				// The reset region is placed at the first monitor's origin, and its index is taken
				// before it is added.
				if (!options.ResetRegionSize.IsEmpty)
				{
					WindowLayout.Region region = new WindowLayout.Region()
					{
						BorderStyle = WindowLayout.BorderStyleEnum.None,
						Rect = new WindowSnapperProfile.Rect(options.AllScreens[0].GetBounds(options.AvoidTaskbar))
					};
					region.Rect.Size = options.ResetRegionSize;

					sg.ResetRegion = layout.Regions.Count;
					layout.Regions.Add(region);
				}

				AddWindowLayout(layout);
				return;
			}

			// Fixed slot per monitor. When a render size is set, each monitor's main region is
			// followed by its reset region in its own Swap Group.
			if (options.EnableSwapping == false)
			{
				WindowLayout layout = new WindowLayout()
				{
					Description = "This Window Layout features a single window with no border, the size of the full screen, on each of " + nSessions + " screens. No window swapping.",
					Name = "Full screen per Character",
					Regions = new List<WindowLayout.Region>(),
					UserScreenSet = new UserScreenSet(this.UserScreenSet),
					InstantSwap = !options.ResetRegionSize.IsEmpty,
					SwapGroups = new List<WindowLayout.SwapGroup>(),
					SwapMode = WindowLayout.SwapModeEnum.Never,
					UseVideoFXLayout = UseVideoFX
				};

				uint session = 1;
				foreach (UserScreen screen in options.AllScreens)
				{
					WindowLayout.Region region = new WindowLayout.Region()
					{
						BorderStyle = WindowLayout.BorderStyleEnum.None,
						Rect = new WindowSnapperProfile.Rect(screen.GetBounds(options.AvoidTaskbar)),
						CharacterSetSlot = session,
						AlwaysOnTopMode = WindowLayout.AlwaysOnTopModeEnum.SometimesOnTop,
						SwapGroup = (uint)layout.SwapGroups.Count
					};
					layout.Regions.Add(region);

					// The slot counter advances before the reset region is built. The loop ends
					// only after that monitor's reset region has been added.
					session++;

					if (!options.ResetRegionSize.IsEmpty)
					{
						WindowLayout.SwapGroup sg = new WindowLayout.SwapGroup();
						sg.DeactivateSwapGroup = (uint)layout.SwapGroups.Count;

						sg.ActiveRegion = layout.Regions.Count - 1;
						sg.ResetRegion = layout.Regions.Count;
						sg.PiPSqueakSlot = 0;
						layout.SwapGroups.Add(sg);

						WindowLayout.Region resetRegion = new WindowLayout.Region()
						{
							BorderStyle = WindowLayout.BorderStyleEnum.None,
							Rect = new WindowSnapperProfile.Rect(screen.GetBounds(options.AvoidTaskbar))
						};
						resetRegion.Rect.Size = options.ResetRegionSize;
						// The main region was given the group count before this group was added,
						// so both regions share this new group's index.
						resetRegion.SwapGroup = region.SwapGroup;
						layout.Regions.Add(resetRegion);
					}

					if (session > nSessions) break;
				}

				AddWindowLayout(layout);
			}
		}

		/// <summary>
		/// Puts the main window in one corner of a square grid of nRows x nRows cells, taking
		/// nRows-1 cells each way. The small windows walk along one edge and turn at the corner
		/// down the adjacent edge. For nSessions of 5 or more, the two edges hold 2*nRows-1 cells,
		/// which is at least nSessions, so the windows fit.
		/// </summary>
		private void GenerateCornerLayout(Options options, UserScreen screen)
		{
			WindowLayout layout = new WindowLayout()
			{
				Description = "This Window Layout features maximum usage of a single monitor, with small windows wrapping around a corner. " + options.DescribeFlags(false),
				Name = "Single monitor corner layout on " + screen.DeviceName + options.ShortFlags(false),
				Regions = new List<WindowLayout.Region>(),
				UserScreenSet = new UserScreenSet(this.UserScreenSet),
				InstantSwap = (options.InstantSwap || !options.ResetRegionSize.IsEmpty),
				UseVideoFXLayout = UseVideoFX
			};

			// Counts non-DxNothing slots when Video FX is on.
			int nSessions = (UseVideoFX) ? options.CharacterSet.NonDxNothingSlots : options.CharacterSet.Slots.Count;

			// LeaveHole reads false whenever swapping is off, so non-swapping variants also drop
			// slot 1 from the small windows.
			if (options.LeaveHole == false)
				nSessions -= 1;

			// A two-slot set without a hole leaves one small window, and a one-slot set leaves
			// none and returns with no layout.
			if (nSessions < 1) return;

			WindowSnapperProfile.Rect mainrect = new WindowSnapperProfile.Rect();
			WindowSnapperProfile.Rect sessionrect = new WindowSnapperProfile.Rect();
			WindowSnapperProfile.Rect screenrect = new WindowSnapperProfile.Rect(screen.GetBounds(options.AvoidTaskbar));

			// Below 5, the grid is sized as if there were 5 windows, so a few windows are not made
			// huge.
			int minconfig_nousers = nSessions;
			if (nSessions < 5) minconfig_nousers = 5;

			// Example: 4 slots with no hole gives nSessions 3, padded to 5, so nRows = 5/2+1 = 3.
			int nRows = minconfig_nousers / 2 + 1;

			int dirX = 1;
			int dirY = 1;

			int curX = 0;
			int curY = 0;

			// not users, but the dimensions of the grid
			int regionwidth = screenrect.Width / nRows;
			// On a 1920x1080 screen with nRows 3, each cell is 640x360 and the main region is
			// 1280x720.
			int regionheight = screenrect.Height / nRows;

			// configure the main window
			LineDirection linedir = LineDirection.X;
			// The small window size is fixed for the whole walk, and only its location changes per
			// window.
			sessionrect.Size = new Size(regionwidth, regionheight);
			mainrect.Size = new Size(screenrect.Width - regionwidth, screenrect.Height - regionheight);

			// A custom main size rescales the cells to fractions of the main region rather than
			// the screen, so the walk can step past the screen edge. The clamps in the loop pull
			// such windows back inside.
			if (!options.MainRegionSize.IsEmpty)
			{
				mainrect.Size = options.MainRegionSize;
				regionwidth = mainrect.Width / (nRows - 1);
				regionheight = mainrect.Height / (nRows - 1);
				sessionrect.Size = new Size(regionwidth, regionheight);
			}

			// Each edge picks the walk's start cell, its direction and first axis, and the corner
			// the main region sits in. For example, Bottom starts at the bottom-left cell and
			// moves right with the main region at the top-left, then climbs the right column.
			switch (options.PreferEdge)
			{
				case EdgeEnum.Top:
					dirY = 1;
					linedir = LineDirection.X;
					mainrect.Location = new Point(screenrect.Left, screenrect.Top + regionheight);
					break;
				case EdgeEnum.Left:
					dirX = 1;
					linedir = LineDirection.Y;
					mainrect.Location = new Point(screenrect.Left + regionwidth, screenrect.Top);
					break;
				// Bottom trace with nRows 3: windows go to cells (0,2), (1,2) and (2,2), then the
				// cursor turns and continues at (2,1).
				case EdgeEnum.Bottom:
					dirY = -1;
					linedir = LineDirection.X;
					curY = nRows - 1;
					mainrect.Location = new Point(screenrect.Left, screenrect.Top);
					break;
				case EdgeEnum.Right:
					curX = nRows - 1;
					dirX = -1;
					linedir = LineDirection.Y;
					mainrect.Location = new Point(screenrect.Left, screenrect.Top);
					break;
			}

			// Without a hole, slot 1 roams and the small windows start at slot 2.
			uint session = 1;
			if (options.LeaveHole == false) session++;

			layout.SwapGroups = new List<WindowLayout.SwapGroup>();
			WindowLayout.SwapGroup sg = new WindowLayout.SwapGroup();
			sg.DeactivateSwapGroup = (uint)layout.SwapGroups.Count;

			layout.SwapGroups.Add(sg);
			// The swap group is only given an active and reset region when swapping is on. It is
			// otherwise added without either.
			if (options.EnableSwapping)
			{
				sg.ActiveRegion = 0;
				sg.ResetRegion = 0;
				layout.SwapMode = WindowLayout.SwapModeEnum.AlwaysForGames;
			}
			else
			{
				layout.SwapMode = WindowLayout.SwapModeEnum.Never;
			}
			// This also happens in non-swapping variants, because LeaveHole reads false there.
			if (options.LeaveHole == false)
			{
				sg.PiPSqueakSlot = 1;
			}

			// Region 0 is the main region. It has slot 0 (no fixed slot) and sits in group 0 with
			// every small window.
			layout.Regions.Add(new WindowLayout.Region()
			{
				BorderStyle = WindowLayout.BorderStyleEnum.None,
				Rect = new WindowSnapperProfile.Rect(mainrect),
				CharacterSetSlot = 0,
				SwapGroup = 0,
			});

			for (int i = 0; i < nSessions; i++)
			{
				// The position comes from the current grid cell, and the cursor advances
				// afterwards, so the first window lands on the start cell.
				sessionrect.Location = new Point(screenrect.Left + (curX * regionwidth), screenrect.Top + (curY * regionheight));

				// keep inside the screen
				if (sessionrect.Right > screenrect.Right)
					sessionrect.Left -= sessionrect.Right - screenrect.Right;
				else if (sessionrect.Left < screenrect.Left)
					sessionrect.Left += (screenrect.Left - sessionrect.Left);

				// keep inside the screen
				if (sessionrect.Bottom > screenrect.Bottom)
					sessionrect.Top -= sessionrect.Bottom - screenrect.Bottom;
				else if (sessionrect.Top < screenrect.Top)
					sessionrect.Top += (screenrect.Top - sessionrect.Top);

				// When the cursor steps off the grid along its current axis, it is pulled back to
				// the last cell and moves one step along the other axis. This produces the turn
				// around the corner.
				if (linedir == LineDirection.X)
				{
					curX += dirX;
					if (curX < 0)
					{
						curX = 0;
						linedir = LineDirection.Y;
						curY += dirY;
					}
					else if (curX >= nRows)
					{
						curX = nRows - 1;
						linedir = LineDirection.Y;
						curY += dirY;
					}
				}
				else
				{
					curY += dirY;
					if (curY < 0)
					{
						curY = 0;
						linedir = LineDirection.X;
						curX += dirX;
					}
					else if (curY >= nRows)
					{
						curY = nRows - 1;
						linedir = LineDirection.X;
						curX += dirX;
					}
				}

				// Slots are numbered consecutively starting from the value chosen above.
				layout.Regions.Add(new WindowLayout.Region()
				{
					BorderStyle = WindowLayout.BorderStyleEnum.None,
					AlwaysOnTopMode = WindowLayout.AlwaysOnTopModeEnum.SometimesOnTop,
					Rect = new WindowSnapperProfile.Rect(sessionrect),
					CharacterSetSlot = session,
					SwapGroup = 0,
				});

				session++;
			}

			// The reset region starts at the screen bounds' origin and is sized to the render
			// size, and ResetRegion takes its index before it is added.
			if (!options.ResetRegionSize.IsEmpty)
			{
				sg.ResetRegion = layout.Regions.Count;
				WindowLayout.Region region = new WindowLayout.Region()
				{
					BorderStyle = WindowLayout.BorderStyleEnum.None,
					Rect = new WindowSnapperProfile.Rect(screen.GetBounds(options.AvoidTaskbar))
				};
				region.Rect.Size = options.ResetRegionSize;
				layout.Regions.Add(region);
			}

			AddWindowLayout(layout);
		}

		/// <summary>
		/// Tiles every slot across one monitor in a square-ish grid with no swapping and focus
		/// following the mouse. It ignores every flag except AvoidTaskbar, so repeat combinations
		/// produce equivalent layouts that AddWindowLayout drops.
		/// </summary>
		private void GenerateTileLayout(Options options, UserScreen screen)
		{
			WindowLayout layout = new WindowLayout()
			{
				Description = "This Window Layout features tiled usage of a single monitor. Swapping disabled." + (options.AvoidTaskbar ? " Leaves space for the Windows taskbar." : " Does not leave space for the Windows taskbar."),
				Name = "Single monitor tiled layout on " + screen.DeviceName + " (No Swapping" + (options.AvoidTaskbar ? ",Avoid Taskbar" : "") + ")",
				Regions = new List<WindowLayout.Region>(),
				UserScreenSet = new UserScreenSet(this.UserScreenSet),
				InstantSwap = !options.ResetRegionSize.IsEmpty,
				SwapMode = WindowLayout.SwapModeEnum.Never,
				FocusFollowsMouse = true,
				UseVideoFXLayout = UseVideoFX
			};

			// Uses the same Video FX slot rule as the other styles.
			int nSessions = (UseVideoFX) ? options.CharacterSet.NonDxNothingSlots : options.CharacterSet.Slots.Count;

			// With one slot there is nothing to tile.
			if (nSessions < 2) return;

			WindowSnapperProfile.Rect rect = new WindowSnapperProfile.Rect();
			WindowSnapperProfile.Rect screenrect = new WindowSnapperProfile.Rect(screen.GetBounds(options.AvoidTaskbar));
			// Picks the smallest side k with k*k at least nSessions, for up to 49 windows. For
			// example, 2 gives 2, 5 gives 3 and 10 gives 4.
			int nRows = nSessions;
			if (nSessions > 36)
				nRows = 7;
			else if (nSessions > 25)
				nRows = 6;
			else if (nSessions > 16)
				nRows = 5;
			else if (nSessions > 9)
				nRows = 4;
			else if (nSessions > 4)
				nRows = 3;
			else if (nSessions > 2)
				nRows = 2;

			// Example: 5 slots on 1920x1080 gives 640x360 tiles, three per row.
			rect.Size = new Size(screenrect.Width / nRows, screenrect.Height / nRows);

			// A custom main size is used for every tile, but only if it fits within a computed
			// tile. Otherwise this style produces no layout.
			if (!options.MainRegionSize.IsEmpty)
			{
				if (options.MainRegionSize.Width > rect.Width || options.MainRegionSize.Height > rect.Height)
				{
					return;
				}

				rect.Size = options.MainRegionSize;
			}

			uint session = 1;

			layout.SwapGroups = new List<WindowLayout.SwapGroup>();
			layout.SwapMode = WindowLayout.SwapModeEnum.Never;

			for (int i = 0; i < nSessions; i++)
			{
				// DockRegion fills a row or column of nRows tiles along the preferred edge, then
				// starts the next one.
				rect.Location = DockRegion(screenrect, rect.Size, options.PreferEdge, i, nRows);

				layout.Regions.Add(new WindowLayout.Region()
				{
					BorderStyle = WindowLayout.BorderStyleEnum.None,
					AlwaysOnTopMode = WindowLayout.AlwaysOnTopModeEnum.SometimesOnTop,
					Rect = new WindowSnapperProfile.Rect(rect),
					CharacterSetSlot = session,
					SwapGroup = 0,
				});

				session++;
			}

			// The single Swap Group is added after the regions and has no active region. It only
			// gains a reset region when a render size is set.
			WindowLayout.SwapGroup sg = new WindowLayout.SwapGroup();
			sg.DeactivateSwapGroup = (uint)layout.SwapGroups.Count;

			if (!options.ResetRegionSize.IsEmpty)
			{
				sg.ResetRegion = layout.Regions.Count;

				WindowLayout.Region region = new WindowLayout.Region()
				{
					BorderStyle = WindowLayout.BorderStyleEnum.None,
					Rect = new WindowSnapperProfile.Rect(screenrect),
					SwapGroup = 0
				};
				region.Rect.Size = options.ResetRegionSize;

				layout.Regions.Add(region);
			}

			layout.SwapGroups.Add(sg);

			AddWindowLayout(layout);
		}

		/// <summary>
		/// Stacks one window per slot on the same monitor rect, each Permanent with normal z-order.
		/// The Swap Group's active and reset indices of -1 mean no region is used for them.
		/// </summary>
		private void GenerateStackedFullScreen(Options options, UserScreen screen)
		{
			// The caller's loop already guarantees at least one screen. This guard only matters if
			// the method is called another way.
			if (options.AllScreens == null || options.AllScreens.Count < 1) return;

			int nSessions = (UseVideoFX) ? options.CharacterSet.NonDxNothingSlots : options.CharacterSet.Slots.Count;

			// With neither custom size set, every window fills the screen bounds and InstantSwap
			// follows the option.
			if (
				options.MainRegionSize.IsEmpty &&
				options.ResetRegionSize.IsEmpty)
			{
				WindowLayout layout = new WindowLayout()
				{
					Description = "This Window Layout features stacked windows with no border, the size of the full screen, on " + screen.DeviceName + ". Swapping disabled." + (options.AvoidTaskbar ? " Leaves space for the Windows taskbar." : " Does not leave space for the Windows taskbar.") + " This style is great in conjunction with Video FX to see parts of, or all of, the other windows.",
					Name = "Stacked full screen on " + screen.DeviceName + " (No Swapping" + (options.AvoidTaskbar ? ",Avoid Taskbar" : "") + ")",
					Regions = new List<WindowLayout.Region>(),
					UserScreenSet = new UserScreenSet(this.UserScreenSet),
					InstantSwap = options.InstantSwap,
					SwapMode = WindowLayout.SwapModeEnum.Never,
					UseVideoFXLayout = false
				};

				// Add a window per session
				for (uint i = 0; i < nSessions; i++)
				{
					// Each slot from 1 to nSessions gets an identical full-bounds region.
					WindowLayout.Region region = new WindowLayout.Region()
					{
						BorderStyle = WindowLayout.BorderStyleEnum.None,
						Rect = new WindowSnapperProfile.Rect(screen.GetBounds(options.AvoidTaskbar)),
					};

					region.CharacterSetSlot = i + 1;
					region.AlwaysOnTopMode = WindowLayout.AlwaysOnTopModeEnum.Normal;
					region.Permanent = true; // only Video FX, so don't step all over the VFX setup!

					layout.Regions.Add(region);
				}

				// The group is added before its fields are set, which works because SwapGroup is
				// modified through the reference.
				layout.SwapGroups = new List<WindowLayout.SwapGroup>();

				WindowLayout.SwapGroup sg = new WindowLayout.SwapGroup();
				sg.DeactivateSwapGroup = (uint)layout.SwapGroups.Count;

				layout.SwapGroups.Add(sg);
				sg.ActiveRegion = -1;
				sg.ResetRegion = -1;
				sg.PiPSqueakSlot = 0;

				AddWindowLayout(layout);
			}
			else
			{
				// Add a window per session, sized to the Main Window Size if one is set
				WindowLayout layout = new WindowLayout()
				{
					Description = "This Window Layout features stacked windows with no border, the size of the full screen, on " + screen.DeviceName + ". Swapping disabled." + (options.AvoidTaskbar ? " Leaves space for the Windows taskbar." : " Does not leave space for the Windows taskbar.") + " This style is great in conjunction with Video FX to see parts of, or all of, the other windows.",
					Name = "Stacked full screen on " + screen.DeviceName + " (No Swapping" + (options.AvoidTaskbar ? ",Avoid Taskbar" : "") + ")",
					Regions = new List<WindowLayout.Region>(),
					UserScreenSet = new UserScreenSet(this.UserScreenSet),
					InstantSwap = (options.InstantSwap || !options.ResetRegionSize.IsEmpty),
					SwapMode = WindowLayout.SwapModeEnum.Never,
					UseVideoFXLayout = false
				};

				// Sized variant: windows take the main size when one is set, and a reset region is
				// added when a render size is set.
				for (uint i = 0; i < nSessions; i++)
				{
					WindowLayout.Region region = new WindowLayout.Region()
					{
						BorderStyle = WindowLayout.BorderStyleEnum.None,
						Rect = new WindowSnapperProfile.Rect(screen.GetBounds(options.AvoidTaskbar)),
					};

					// The name and description are rewritten on every pass with the same values.
					if (!options.MainRegionSize.IsEmpty)
					{
						region.Rect.Size = options.MainRegionSize;
						layout.Description = "This Window Layout features stacked " + options.MainRegionSize.Width + "x" + options.MainRegionSize.Height + " windows with no border, on " + screen.DeviceName + ". Swapping disabled." + (options.AvoidTaskbar ? " Leaves space for the Windows taskbar." : " Does not leave space for the Windows taskbar.") + " This style is great in conjunction with Video FX to see parts of, or all of, the other windows.";
						layout.Name = "Stacked " + options.MainRegionSize.Width + "x" + options.MainRegionSize.Height + " on " + screen.DeviceName + " (No Swapping" + (options.AvoidTaskbar ? ",Avoid Taskbar" : "") + ")";
					}

					region.CharacterSetSlot = i + 1;
					region.AlwaysOnTopMode = WindowLayout.AlwaysOnTopModeEnum.Normal;
					region.Permanent = true; // only Video FX, so don't step all over the VFX setup!

					layout.Regions.Add(region);
				}

				layout.SwapGroups = new List<WindowLayout.SwapGroup>();

				WindowLayout.SwapGroup sg = new WindowLayout.SwapGroup();
				sg.DeactivateSwapGroup = (uint)layout.SwapGroups.Count;

				// ResetRegion stays -1 unless a render size adds a reset region below, and
				// ActiveRegion stays -1.
				sg.ActiveRegion = -1;
				sg.ResetRegion = -1;
				sg.PiPSqueakSlot = 0;

				if (!options.ResetRegionSize.IsEmpty)
				{
					WindowLayout.Region region = new WindowLayout.Region()
					{
						BorderStyle = WindowLayout.BorderStyleEnum.None,
						Rect = new WindowSnapperProfile.Rect(screen.GetBounds(options.AvoidTaskbar))
					};
					region.Rect.Size = options.ResetRegionSize;

					sg.ResetRegion = layout.Regions.Count;

					layout.Regions.Add(region);

				}

				layout.SwapGroups.Add(sg);

				AddWindowLayout(layout);
			}
		}

		private static EdgeEnum Reverse(EdgeEnum edge)
		{
			switch (edge)
			{
				case EdgeEnum.Top:
					return EdgeEnum.Bottom;
				case EdgeEnum.Bottom:
					return EdgeEnum.Top;
				case EdgeEnum.Left:
					return EdgeEnum.Right;
				case EdgeEnum.Right:
					return EdgeEnum.Left;
				default:
					return EdgeEnum.Top;
			}
		}

		/// <summary>
		/// Converts a running index into a position along an edge. The row is idx / rowmax, and the
		/// position within the row is idx % rowmax. Rows move inward from the edge. For example,
		/// with Bottom, rowmax 3, 640x360 cells in 0,0,1920x1080 and idx 4: row 1 and column 1, so
		/// X = 640 and Y = 1080-720 = 360.
		/// </summary>
		private static Point DockRegion(WindowSnapperProfile.Rect bounds, Size size, EdgeEnum edge, int idx, int rowmax)
		{
			Point p = new Point();

			// rowmax must be at least 1, or the division throws.
			int row = idx / rowmax;
			idx = idx % rowmax;

			switch (edge)
			{
				case EdgeEnum.Top:
					p.Y = bounds.Top + size.Height * row;
					p.X = bounds.Left + size.Width * idx;
					break;
				// Bottom and Right count back from the far edge, so row 0 sits flush against that
				// edge.
				case EdgeEnum.Bottom:
					p.Y = bounds.Bottom - size.Height * (row + 1);
					p.X = bounds.Left + size.Width * idx;
					break;
				case EdgeEnum.Left:
					p.X = bounds.Left + size.Width * row;
					p.Y = bounds.Top + size.Height * idx;
					break;
				case EdgeEnum.Right:
					p.X = bounds.Right - size.Width * (row + 1);
					p.Y = bounds.Top + size.Height * idx;
					break;
			}

			return p;
		}

		private static double GetAspectRatio(Size size)
		{
			return (double)size.Width / size.Height;
		}

		// nSessions[i] determines how many sessions on displays[i]
		// If nSessions[i] == 1, then the we'll generate a single window display

		private WindowLayout GenerateMultiSwapLayout(Options options, List<UserScreen> screens, int[] nSessions, EdgeEnum edge)
		{
			// Gives each monitor its own Swap Group. A monitor with count 1 shows one undivided
			// window, and one with a larger count gets a main region plus a strip of small windows
			// along the edge. Slot numbers run on across monitors. For example, [1,4] with no hole
			// gives monitor 0 slot 1, monitor 1 PiPSqueak slot 2, and small regions for slots 3, 4
			// and 5.
			if (screens.Count < 2)
				return null;

			// Unless at least one monitor hosts more than one slot, this style adds nothing and
			// returns null.
			bool swapping = false;
			foreach (int i in nSessions)
			{
				if (i > 1)
					swapping = true;
			}

			if (!swapping) return null;

			WindowLayout layout = new WindowLayout()
			{
				Description = "This Window Layout features per-monitor window swapping. " + options.DescribeFlags(true),
				Name = "Multi-monitor with per-monitor swapping " + options.ShortFlags(true),
				Regions = new List<WindowLayout.Region>(),
				SwapGroups = new List<WindowLayout.SwapGroup>(),
				UserScreenSet = new UserScreenSet(this.UserScreenSet),
				InstantSwap = (options.InstantSwap || !options.ResetRegionSize.IsEmpty),
				UseVideoFXLayout = UseVideoFX
			};

			if (options.EnableSwapping)
			{
				layout.SwapMode = WindowLayout.SwapModeEnum.AlwaysForGames;
			}
			else
			{
				layout.SwapMode = WindowLayout.SwapModeEnum.Never;
			}

			// The monitor index follows position in nSessions, so nSessions must not be longer
			// than screens. ScreensChanged keeps them the same length.
			int monitor = 0;
			uint session = 1;

			foreach (int nSessionsForMonitor in nSessions)
			{
				// Skipped monitors still advance the monitor index, so later counts stay matched
				// to their screens.
				if (nSessionsForMonitor < 1) // Just don't bother. Keep going.
				{
					monitor++;
					continue;
				}

				UserScreen screen = screens[monitor];
				WindowSnapperProfile.Rect screenrect = screen.GetBounds(options.AvoidTaskbar);

				// If there is only ONE session on a screen we don't
				//	subdivide the screen in any way.
				if (nSessionsForMonitor == 1)
				{
					// A one-slot monitor gets its own Swap Group and a region with a fixed slot.
					// An active and reset region is only set when a render size adds a reset
					// region.
					WindowLayout.SwapGroup sg = new WindowLayout.SwapGroup();
					sg.DeactivateSwapGroup = (uint)layout.SwapGroups.Count;
					layout.SwapGroups.Add(sg);

					WindowLayout.Region main = new WindowLayout.Region()
					{
						BorderStyle = WindowLayout.BorderStyleEnum.None,
						Rect = new WindowSnapperProfile.Rect(screenrect),
						CharacterSetSlot = session,
						SwapGroup = (uint)(layout.SwapGroups.Count - 1),
					};
					if (!options.MainRegionSize.IsEmpty)
					{
						main.Rect.Size = options.MainRegionSize;
					}

					layout.Regions.Add(main);

					if (!options.ResetRegionSize.IsEmpty)
					{
						sg.ActiveRegion = layout.Regions.Count - 1;
						sg.ResetRegion = layout.Regions.Count;

						WindowLayout.Region region = new WindowLayout.Region()
						{
							BorderStyle = WindowLayout.BorderStyleEnum.None,
							Rect = new WindowSnapperProfile.Rect(screenrect),
							CharacterSetSlot = 0,
							SwapGroup = (uint)(layout.SwapGroups.Count - 1),
						};
						region.Rect.Size = options.ResetRegionSize;

						layout.Regions.Add(region);
					}

					// One slot has been used on this monitor.
					session++;
				}
				// Otherwise, create the main region, and then for each session on
				//	the monitor create a small region (so windows can be spread around)			
				else
				{
					// Without a hole, the first slot on this monitor roams and needs no small
					// region.
					int nRows = nSessionsForMonitor;
					if (options.LeaveHole == false)
						nRows--;

					WindowSnapperProfile.Rect mainRect = new WindowSnapperProfile.Rect();
					WindowSnapperProfile.Rect sessionRect = new WindowSnapperProfile.Rect();

					// The strip is sized as if at least three windows were present, so one or two
					// small windows don't stretch across it.
					int minconfig_nousers = nRows;
					if (nRows < 3) minconfig_nousers = 3;


					#region Sizing/Positioning

					Size size;
					// Without a main size, the screen is cut into minconfig+1 bands. For Bottom
					// with 3 windows on 1920x1080, the small regions are 640x270 and the main
					// region is 1920x810 at the top.
					if (options.MainRegionSize.IsEmpty)
					{
						switch (edge)
						{
							case EdgeEnum.Top:
								sessionRect.Size = new Size(screenrect.Width / minconfig_nousers, screenrect.Height / (minconfig_nousers + 1));
								mainRect.Size = new Size(screenrect.Width, minconfig_nousers * sessionRect.Height);
								mainRect.Location = new Point(screenrect.Left, screenrect.Top + sessionRect.Height);
								break;
							case EdgeEnum.Bottom:
								sessionRect.Size = new Size(screenrect.Width / minconfig_nousers, screenrect.Height / (minconfig_nousers + 1));
								mainRect.Size = new Size(screenrect.Width, minconfig_nousers * sessionRect.Height);
								mainRect.Location = new Point(screenrect.Left, screenrect.Top);
								break;
							case EdgeEnum.Left:
								sessionRect.Size = new Size(screenrect.Width / (minconfig_nousers + 1), screenrect.Height / minconfig_nousers);
								mainRect.Size = new Size(minconfig_nousers * sessionRect.Width, screenrect.Height);
								mainRect.Location = new Point(screenrect.Left + sessionRect.Width, screenrect.Top);
								break;
							case EdgeEnum.Right:
								sessionRect.Size = new Size(screenrect.Width / (minconfig_nousers + 1), screenrect.Height / minconfig_nousers);
								mainRect.Size = new Size(minconfig_nousers * sessionRect.Width, screenrect.Height);
								mainRect.Location = new Point(screenrect.Left, screenrect.Top);
								break;
						}
					}
					else
					{
						// With a main size, the strip gets the leftover screen depth, and small
						// regions are scaled to the main region's AspectRatio. If they would
						// overflow the strip's length, they are shrunk to an equal share of it.
						mainRect.Size = options.MainRegionSize;
						size = screenrect.Size;
						switch (edge)
						{
							case EdgeEnum.Top:
								if (screenrect.Height > options.MainRegionSize.Height)
								{
									size.Height = screenrect.Height - options.MainRegionSize.Height;
								}
								// tallest holds a width: the strip depth times the main region's
								// AspectRatio. If minconfig of these exceed the screen width, the
								// width is cut to width/minconfig and the height is rescaled.
								int tallest = (int)(size.Height * mainRect.AspectRatio);
								if (tallest * minconfig_nousers > size.Width)
								{
									tallest = size.Width / minconfig_nousers;
									sessionRect.Size = new Size(tallest, (int)((1.0 / mainRect.AspectRatio) * tallest));
								}
								else
								{
									sessionRect.Size = new Size(tallest, size.Height);
								}

								mainRect.Location = new Point(screenrect.Left, screenrect.Top + sessionRect.Height);
								break;
							case EdgeEnum.Bottom:
								if (screenrect.Height > options.MainRegionSize.Height)
								{
									size.Height = screenrect.Height - options.MainRegionSize.Height;
								}
								int tallest2 = (int)(size.Height * mainRect.AspectRatio);
								if (tallest2 * minconfig_nousers > size.Width)
								{
									tallest2 = size.Width / minconfig_nousers;
									sessionRect.Size = new Size(tallest2, (int)((1.0 / mainRect.AspectRatio) * tallest2));
								}
								else
								{
									sessionRect.Size = new Size(tallest2, size.Height);
								}
								mainRect.Location = new Point(screenrect.Left, screenrect.Top);
								break;
							case EdgeEnum.Left:
								if (screenrect.Width > options.MainRegionSize.Width)
								{
									size.Width = screenrect.Width - options.MainRegionSize.Width;
								}
								int leftest = (int)((1.0 / mainRect.AspectRatio) * size.Width);
								if (leftest * minconfig_nousers > size.Height)
								{
									leftest = size.Height / minconfig_nousers;
									sessionRect.Size = new Size((int)(mainRect.AspectRatio * leftest), leftest);
								}
								else
								{
									sessionRect.Size = new Size(size.Width, leftest);
								}
								mainRect.Location = new Point(screenrect.Left + sessionRect.Width, screenrect.Top);
								break;
							case EdgeEnum.Right:
								if (screenrect.Width > options.MainRegionSize.Width)
								{
									size.Width = screenrect.Width - options.MainRegionSize.Width;
								}
								int rightest = (int)((1.0 / mainRect.AspectRatio) * size.Width);
								if (rightest * minconfig_nousers > size.Height)
								{
									rightest = size.Height / minconfig_nousers;
									sessionRect.Size = new Size((int)(mainRect.AspectRatio * rightest), rightest);
								}
								else
								{
									sessionRect.Size = new Size(size.Width, rightest);
								}
								mainRect.Location = new Point(screenrect.Left, screenrect.Top);
								break;
						}
					}

					#endregion

					// This monitor's group index is recorded before adding, so the main and small
					// regions point at it.
					uint sg_idx = (uint)layout.SwapGroups.Count;
					WindowLayout.SwapGroup sg = new WindowLayout.SwapGroup();
					sg.DeactivateSwapGroup = (uint)layout.SwapGroups.Count;
					layout.SwapGroups.Add(sg);

					// The main region becomes active and reset when swapping is on or a render
					// size exists. Otherwise the group gets neither.
					if (options.EnableSwapping || !options.ResetRegionSize.IsEmpty)
					{
						sg.ActiveRegion = layout.Regions.Count;
						sg.ResetRegion = layout.Regions.Count;
					}

					// Unless they don't want the "hole" where a window came from
					if (options.LeaveHole == false)
					{
						// then the first slot of the session will default to PiPSqueak.
						// clicking it will move that character to the center.
						sg.PiPSqueakSlot = session;
					}

					// The roaming slot takes one number, so the small regions start after it.
					if (options.LeaveHole == false)
						session++;

					// The main region has slot 0 (no fixed slot) and sits in this monitor's group.
					layout.Regions.Add(new WindowLayout.Region()
					{
						BorderStyle = WindowLayout.BorderStyleEnum.None,
						Rect = new WindowSnapperProfile.Rect(mainRect),
						CharacterSetSlot = 0,
						SwapGroup = sg_idx,
					});

					// Add a region for each character
					int maxdim = nRows;
					// maxdim equals nRows, so all small regions sit in one line along the edge.
					for (int i = 0; i < nRows; i++)
					{
						sessionRect.Location = DockRegion(screenrect, sessionRect.Size, edge, i, maxdim);

						layout.Regions.Add(new WindowLayout.Region()
						{
							BorderStyle = WindowLayout.BorderStyleEnum.None,
							AlwaysOnTopMode = WindowLayout.AlwaysOnTopModeEnum.SometimesOnTop,
							Rect = new WindowSnapperProfile.Rect(sessionRect),
							CharacterSetSlot = session,
							SwapGroup = sg_idx
						});

						session++;
					}

					// The reset region overrides the ResetRegion set above. It sits at this
					// monitor's origin with the render size.
					if (!options.ResetRegionSize.IsEmpty)
					{
						sg.ResetRegion = layout.Regions.Count;

						WindowLayout.Region region = new WindowLayout.Region()
						{
							BorderStyle = WindowLayout.BorderStyleEnum.None,
							Rect = new WindowSnapperProfile.Rect(screenrect),
							CharacterSetSlot = 0,
							SwapGroup = sg_idx
						};

						region.Rect.Size = options.ResetRegionSize;
						layout.Regions.Add(region);
					}
				}

				// Advances to the next screen whether or not this monitor was subdivided.
				monitor++;
			}

			// The layout is added even when every monitor holds a single slot, as long as one
			// count was above 1.
			AddWindowLayout(layout);
			return layout;
		}




		// In this layout, the first session goes to a group of one
		//	and every session after that is part of a single group.
		private WindowLayout GenerateAutoLayoutv1(Options options, List<UserScreen> screens, int nSessions, EdgeEnum edge, bool swapping, bool leaveholebehindslot1, bool maintain_aspect, bool tile)
		{
			// Puts a main region on screens[0] and docks the other windows on screens[1]. Screens
			// past the second are not used. When tile is true, the small windows form a grid
			// instead of one line.
			if (screens.Count < 2)
				return null;

			// Without swapping no window can roam, so a hole is never left.
			if (swapping == false)
				leaveholebehindslot1 = false;

			WindowLayout layout = new WindowLayout()
			{
				Description = "This Window Layout features a full screen-ish main window on " + screens[0].DeviceName + " and the rest on " + screens[1].DeviceName + ". " + options.DescribeFlags(true),
				Name = "Multi-monitor on " + screens[0].DeviceName + " and " + screens[1].DeviceName + options.ShortFlags(true),
				Regions = new List<WindowLayout.Region>(),
				UserScreenSet = new UserScreenSet(this.UserScreenSet),
				InstantSwap = (options.InstantSwap || !options.ResetRegionSize.IsEmpty),
				UseVideoFXLayout = UseVideoFX
			};

			// Without a hole, slot 1 gets no small region.
			int rows = nSessions;
			if (leaveholebehindslot1 == false)
				rows -= 1;
			// One slot without a hole leaves nothing for the second screen.
			if (rows < 1)
				return null;

			// Tile the small windows on the second screen when requested
			int numtiles = rows;
			// Tiling picks the smallest square grid side for the window count, as the tile layout
			// does. Without tiling, numtiles equals rows, giving one line.
			if (tile)
			{
				if (rows > 36) // 7x7
					numtiles = 7;
				else if (rows > 25)
					numtiles = 6;
				else if (rows > 16)
					numtiles = 5;
				else if (rows > 9)
					numtiles = 4; // 4x4
				else if (rows > 4)
					numtiles = 3;
				else if (rows > 2)
					numtiles = 2; // 2x2
			}

			WindowSnapperProfile.Rect mainRect = new WindowSnapperProfile.Rect();
			WindowSnapperProfile.Rect sessionRect = new WindowSnapperProfile.Rect();

			// Main Screen
			UserScreen screen0 = screens[0];
			// The main region covers all of screen 0, or the main size placed at screen 0's
			// origin.
			WindowSnapperProfile.Rect screen0Rect = screen0.GetBounds(options.AvoidTaskbar);
			mainRect.Location = screen0Rect.Location;
			mainRect.Size = screen0Rect.Size;

			if (!options.MainRegionSize.IsEmpty)
			{
				mainRect.Size = options.MainRegionSize;
			}

			// Slot 0 here means no fixed slot. The non-swapping branch below assigns slot 1 to it.
			layout.Regions.Add(new WindowLayout.Region()
			{
				BorderStyle = WindowLayout.BorderStyleEnum.None,
				Rect = new WindowSnapperProfile.Rect(mainRect),
				CharacterSetSlot = 0,
				SwapGroup = 0
			});

			// Give 'positioning' to the second screen:

			// Second Screen
			UserScreen screen1 = screens[1];
			// This copy may be reshaped for aspect below. The inset copy keeps the full bounds and
			// is used for docking positions.
			WindowSnapperProfile.Rect screen1Rect = new WindowSnapperProfile.Rect(screen1.GetBounds(options.AvoidTaskbar));

			WindowSnapperProfile.Rect screen1Inset = new WindowSnapperProfile.Rect(screen1Rect);
			// Both branches end with the same cell size. The difference lies in whether
			// screen1Rect was reshaped first.
			if (maintain_aspect)
			{
				// One window is shrunk to the main region's shape.
				if (rows < 2)
				{
					if (mainRect.Size != screen1Rect.Size)
					{
						if (screen1Rect.AspectRatio > mainRect.AspectRatio)
						{
							if (screen1Rect.Height > mainRect.Height)
								screen1Rect.Height = mainRect.Height;
							screen1Rect.Width = (int)(screen1Rect.Height * ((double)mainRect.Width / mainRect.Height));
						}
						else
						{
							if (screen1Rect.Width > mainRect.Width)
								screen1Rect.Width = mainRect.Width;
							screen1Rect.Height = (int)(screen1Rect.Width * ((double)mainRect.Height / mainRect.Width));
						}
					}
				}
				else
				{
					// With several windows, one dimension of the second screen is rescaled so the
					// whole strip matches the main region's aspect. For example, main 1920x1080,
					// screen 1280x1024 and Bottom give height 1280*1080/1920 = 720, so three
					// windows are 426x240.
					switch (edge)
					{
						case EdgeEnum.Top:
						case EdgeEnum.Bottom:
							if (mainRect.Width < 1) return null;
							// The width check guards the division by mainRect.Width, and the
							// method returns null rather than dividing by zero.
							screen1Rect.Height = (int)(screen1Rect.Width * ((double)mainRect.Height / mainRect.Width));
							break;
						case EdgeEnum.Left:
						case EdgeEnum.Right:
							if (mainRect.Height < 1) return null;
							screen1Rect.Width = (int)(screen1Rect.Height * ((double)mainRect.Width / mainRect.Height));
							break;
					}
				}

				// Cell size is the reshaped screen1Rect divided by the grid side in both
				// directions.
				sessionRect.Size = new Size(screen1Rect.Width / numtiles, screen1Rect.Height / numtiles);
			}
			else
			{
				sessionRect.Size = new Size(screen1Rect.Width / numtiles, screen1Rect.Height / numtiles);
			}


			// Add Main Window Group
			uint session = 1;
			// Slot numbering on the second screen starts at 2 unless a hole is left.
			if (leaveholebehindslot1 == false) session++;

			layout.SwapGroups = new List<WindowLayout.SwapGroup>();
			WindowLayout.SwapGroup sg = new WindowLayout.SwapGroup();
			sg.DeactivateSwapGroup = (uint)layout.SwapGroups.Count;

			layout.SwapGroups.Add(sg);
			// With swapping, region 0 is the active and reset region, and slot 1 roams unless a
			// hole is left.
			if (swapping)
			{
				sg.ActiveRegion = 0;
				sg.ResetRegion = 0;
				layout.SwapMode = WindowLayout.SwapModeEnum.AlwaysForGames;

				if (leaveholebehindslot1 == false)
				{
					sg.PiPSqueakSlot = 1;
				}
			}
			else
			{
				layout.SwapMode = WindowLayout.SwapModeEnum.Never;
				// Without swapping, slot 1 is fixed in the main region, and the small windows take
				// slots 2 onward because the hole flag was forced off above.
				layout.Regions[0].CharacterSetSlot = 1;
			}

			// Add a region for each character
			for (int i = 0; i < rows; i++)
			{
				// Positions come from the full bounds in screen1Inset, so reshaped cells are
				// docked against the real screen edge.
				sessionRect.Location = DockRegion(screen1Inset, sessionRect.Size, edge, i, numtiles);

				layout.Regions.Add(new WindowLayout.Region()
				{
					BorderStyle = WindowLayout.BorderStyleEnum.None,
					AlwaysOnTopMode = WindowLayout.AlwaysOnTopModeEnum.SometimesOnTop,
					Rect = new WindowSnapperProfile.Rect(sessionRect),
					CharacterSetSlot = session,
					SwapGroup = 0
				});

				session++;
			}

			// The reset region sits at screen 1's origin with the render size.
			if (!options.ResetRegionSize.IsEmpty)
			{
				sg.ResetRegion = layout.Regions.Count;

				WindowLayout.Region region = new WindowLayout.Region()
				{
					BorderStyle = WindowLayout.BorderStyleEnum.None,
					AlwaysOnTopMode = WindowLayout.AlwaysOnTopModeEnum.SometimesOnTop,
					Rect = new WindowSnapperProfile.Rect(screen1Inset),
					SwapGroup = 0
				};

				region.Rect.Size = options.ResetRegionSize;
				layout.Regions.Add(region);
			}

			AddWindowLayout(layout);

			return layout;
		}

		// edge is either Top, Left, Right or Bottom. Determines along which edge we start
		//   the resizing of windows. 
		// swapping is a boolean which tells us whether we add "return locations" for windows
		// The first region is the main region, while the rest line up along the edge for each window.
		private void GenerateAutoLayoutv1(Options options, UserScreen screen, int nSessions, EdgeEnum edge, bool swapping, bool leaveholebehindslot1)
		{
			// Single-monitor counterpart of the per-monitor strip in GenerateMultiSwapLayout. It
			// uses the same sizing rules, one Swap Group and slot numbering that skips slot 1 when
			// there is no hole.
			WindowLayout layout = new WindowLayout()
			{
				Description = "This Window Layout features maximum usage of a single monitor. " + options.DescribeFlags(false),
				Name = "Single monitor layout on " + screen.DeviceName + options.ShortFlags(false),
				Regions = new List<WindowLayout.Region>(),
				UserScreenSet = new UserScreenSet(this.UserScreenSet),
				InstantSwap = (options.InstantSwap || !options.ResetRegionSize.IsEmpty),
				UseVideoFXLayout = UseVideoFX
			};

			// Without a hole, slot 1 gets no small region, and one slot then leaves nothing to lay
			// out.
			int rows = nSessions;
			if (leaveholebehindslot1 == false)
				rows -= 1;
			if (rows < 1)
				return;

			WindowSnapperProfile.Rect mainRect = new WindowSnapperProfile.Rect();
			WindowSnapperProfile.Rect sessionRect = new WindowSnapperProfile.Rect();
			WindowSnapperProfile.Rect screenRect = new WindowSnapperProfile.Rect(screen.GetBounds(options.AvoidTaskbar));

			// Padded to 3, but the docking below uses rows, not the padded value. Two windows
			// therefore fill only part of the strip.
			int minconfig_nousers = rows;
			if (rows < 3) minconfig_nousers = 3;

			#region Size and Positioning Logic

			Size size;
			// Bottom trace with 2 windows on 1920x1080: minconfig 3 makes the small regions
			// 640x270 and the main region 1920x810 at the top. The windows dock at X 0 and 640, Y
			// 810.
			if (options.MainRegionSize.IsEmpty)
			{
				switch (edge)
				{
					case EdgeEnum.Top:
						sessionRect.Size = new Size(screenRect.Width / minconfig_nousers, screenRect.Height / (minconfig_nousers + 1));
						mainRect.Size = new Size(screenRect.Width, minconfig_nousers * sessionRect.Height);
						mainRect.Location = new Point(screenRect.Left, screenRect.Top + sessionRect.Height);
						break;
					case EdgeEnum.Bottom:
						sessionRect.Size = new Size(screenRect.Width / minconfig_nousers, screenRect.Height / (minconfig_nousers + 1));
						mainRect.Size = new Size(screenRect.Width, minconfig_nousers * sessionRect.Height);
						mainRect.Location = new Point(screenRect.Left, screenRect.Top);
						break;
					case EdgeEnum.Left:
						sessionRect.Size = new Size(screenRect.Width / (minconfig_nousers + 1), screenRect.Height / minconfig_nousers);
						mainRect.Size = new Size(minconfig_nousers * sessionRect.Width, screenRect.Height);
						mainRect.Location = new Point(screenRect.Left + sessionRect.Width, screenRect.Top);
						break;
					case EdgeEnum.Right:
						sessionRect.Size = new Size(screenRect.Width / (minconfig_nousers + 1), screenRect.Height / minconfig_nousers);
						mainRect.Size = new Size(minconfig_nousers * sessionRect.Width, screenRect.Height);
						mainRect.Location = new Point(screenRect.Left, screenRect.Top);
						break;
				}
			}
			else
			{
				// With a main size, the strip gets the leftover depth, and small regions follow
				// the main region's AspectRatio, shrinking to fit minconfig of them along the
				// strip.
				mainRect.Size = options.MainRegionSize;
				size = screenRect.Size;
				switch (edge)
				{
					case EdgeEnum.Top:
						if (screenRect.Height > options.MainRegionSize.Height)
						{
							size.Height = screenRect.Height - options.MainRegionSize.Height;
						}
						int tallest = (int)(size.Height * mainRect.AspectRatio);
						if (tallest * minconfig_nousers > size.Width)
						{
							tallest = size.Width / minconfig_nousers;
							sessionRect.Size = new Size(tallest, (int)((1.0 / mainRect.AspectRatio) * tallest));
						}
						else
						{
							sessionRect.Size = new Size(tallest, size.Height);
						}

						mainRect.Location = new Point(screenRect.Left, screenRect.Top + sessionRect.Height);
						break;
					case EdgeEnum.Bottom:
						if (screenRect.Height > options.MainRegionSize.Height)
						{
							size.Height = screenRect.Height - options.MainRegionSize.Height;
						}
						int tallest2 = (int)(size.Height * mainRect.AspectRatio);
						if (tallest2 * minconfig_nousers > size.Width)
						{
							tallest2 = size.Width / minconfig_nousers;
							sessionRect.Size = new Size(tallest2, (int)((1.0 / mainRect.AspectRatio) * tallest2));
						}
						else
						{
							sessionRect.Size = new Size(tallest2, size.Height);
						}
						mainRect.Location = new Point(screenRect.Left, screenRect.Top);
						break;
					case EdgeEnum.Left:
						if (screenRect.Width > options.MainRegionSize.Width)
						{
							size.Width = screenRect.Width - options.MainRegionSize.Width;
						}
						int leftest = (int)((1.0 / mainRect.AspectRatio) * size.Width);
						if (leftest * minconfig_nousers > size.Height)
						{
							leftest = size.Height / minconfig_nousers;
							sessionRect.Size = new Size((int)(mainRect.AspectRatio * leftest), leftest);
						}
						else
						{
							sessionRect.Size = new Size(size.Width, leftest);
						}
						mainRect.Location = new Point(screenRect.Left + sessionRect.Width, screenRect.Top);
						break;
					case EdgeEnum.Right:
						if (screenRect.Width > options.MainRegionSize.Width)
						{
							size.Width = screenRect.Width - options.MainRegionSize.Width;
						}
						int rightest = (int)((1.0 / mainRect.AspectRatio) * size.Width);
						if (rightest * minconfig_nousers > size.Height)
						{
							rightest = size.Height / minconfig_nousers;
							sessionRect.Size = new Size((int)(mainRect.AspectRatio * rightest), rightest);
						}
						else
						{
							sessionRect.Size = new Size(size.Width, rightest);
						}
						mainRect.Location = new Point(screenRect.Left, screenRect.Top);
						break;
				}
			}

			#endregion

			// The caller passes the hole flag only when swapping is on, so non-swapping layouts
			// start at slot 2 and also set PiPSqueakSlot 1 below.
			uint session = 1;
			if (leaveholebehindslot1 == false) session++;


			layout.SwapGroups = new List<WindowLayout.SwapGroup>();
			WindowLayout.SwapGroup sg = new WindowLayout.SwapGroup();
			sg.DeactivateSwapGroup = (uint)layout.SwapGroups.Count;

			layout.SwapGroups.Add(sg);
			// Only swapping layouts get an active and reset region for the group.
			if (swapping)
			{
				sg.ActiveRegion = 0;
				sg.ResetRegion = 0;
				layout.SwapMode = WindowLayout.SwapModeEnum.AlwaysForGames;
			}
			else
			{
				layout.SwapMode = WindowLayout.SwapModeEnum.Never;
			}

			// Unless they don't want the "hole" where a window came from
			if (leaveholebehindslot1 == false)
			{
				// then the first slot of the session will default to PiPSqueak.
				// clicking it will move that character to the center.
				sg.PiPSqueakSlot = 1;
			}

			// The main region has no fixed slot, even in the non-swapping variant.
			layout.Regions.Add(new WindowLayout.Region()
			{
				BorderStyle = WindowLayout.BorderStyleEnum.None,
				Rect = new WindowSnapperProfile.Rect(mainRect),
				CharacterSetSlot = 0,
				SwapGroup = 0
			});

			// Add a region for each character
			int maxdim = rows;
			for (int i = 0; i < rows; i++)
			{
				// maxdim equals rows, so every small region lies in one line along the edge.
				sessionRect.Location = DockRegion(screenRect, sessionRect.Size, edge, i, maxdim);

				layout.Regions.Add(new WindowLayout.Region()
				{
					BorderStyle = WindowLayout.BorderStyleEnum.None,
					AlwaysOnTopMode = WindowLayout.AlwaysOnTopModeEnum.SometimesOnTop,
					Rect = new WindowSnapperProfile.Rect(sessionRect),
					CharacterSetSlot = session,
					SwapGroup = 0
				});

				session++;
			}

			// The reset region sits at the screen origin with the render size, and ResetRegion
			// takes its index before it is added.
			if (!options.ResetRegionSize.IsEmpty)
			{
				sg.ResetRegion = layout.Regions.Count;

				WindowLayout.Region region = new WindowLayout.Region()
				{
					BorderStyle = WindowLayout.BorderStyleEnum.None,
					AlwaysOnTopMode = WindowLayout.AlwaysOnTopModeEnum.SometimesOnTop,
					Rect = new WindowSnapperProfile.Rect(screenRect),
					SwapGroup = 0
				};

				region.Rect.Size = options.ResetRegionSize;
				layout.Regions.Add(region);
			}

			AddWindowLayout(layout);
		}

		#endregion
	}
}

using System;
using System.ComponentModel;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Editable drop-down of action targets: "all other", optionally "all" and "self", the slots of
	/// the last used Character Set and the profile's Relay Groups. Any other text typed in is kept
	/// as the target as it stands.
	/// </summary>
	public class TargetPicker : ComboPicker
	{
		public TargetPicker()
		{
			this.IncludeRelayGroups = true;
			this.comboItems.DropDownStyle = ComboBoxStyle.DropDown;
		}

		#region Nested Types
			/// <summary>
			/// One entry of the list: the target string stored in the action, and the text shown.
			/// </summary>
			public class Target
			{
				public Target(string target, string display)
				{
					this.TargetString = target;
					this.DisplayText = display;
				}

				public string TargetString { get; private set; }
				public string DisplayText { get; private set; }

				public string ToTargetString()
				{
					return this.TargetString;
				}

				public override string ToString()
				{
					return this.DisplayText;
				}
			}
		#endregion Nested Types

		#region Public Properties
			/// <summary>
			/// The Character Set whose slots are offered as targets. Cleared when a profile is
			/// loaded, and set when the profile holds exactly one Character Set.
			/// </summary>
			public static CharacterSet LastCharacterSet { get; set; }

			/// <summary>
			/// When true, "self" is offered.
			/// </summary>
			public bool AllowSelf { get; set; }

			/// <summary>
			/// When true, the profile's Relay Groups are offered, each also as "other ...".
			/// </summary>
			public bool IncludeRelayGroups { get; set; }

			/// <summary>
			/// The chosen entry, or a new one for typed text; null when the box is empty.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public Target SelectedTarget
			{
				get
				{
					Target item = this.comboItems.SelectedItem as Target;
					if (item != null && item.DisplayText == this.comboItems.Text)
						return item;
					if (string.IsNullOrEmpty(this.comboItems.Text))
						return null;
					return new Target(this.comboItems.Text, this.comboItems.Text);
				}
				set
				{
					this.RefreshTargets(value == null ? null : value.ToTargetString(), this.IncludeLocal);
				}
			}

			/// <summary>
			/// The target string to store; empty when nothing is chosen.
			/// </summary>
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public string SelectedTargetString
			{
				get
				{
					Target t = this.SelectedTarget;
					if (t == null)
						return string.Empty;
					return t.ToTargetString();
				}
				set
				{
					this.RefreshTargets(value, this.IncludeLocal);
				}
			}
		#endregion Public Properties

		#region Private Properties
			/// <summary>
			/// The last value given to RefreshTargets for targets that reach the local window.
			/// </summary>
			private bool IncludeLocal { get; set; }
		#endregion Private Properties

		#region Public Methods
			/// <summary>
			/// Rebuilds the list keeping the current selection.
			/// </summary>
			public void RefreshTargets(bool includeLocal)
			{
				this.RefreshTargets(this.SelectedTargetString, includeLocal);
			}

			/// <summary>
			/// Rebuilds the list and selects the entry whose target string matches select
			/// (case-insensitively). includeLocal adds "all", the one target that always includes
			/// the window the key was pressed in. A target not in the list is shown as typed text.
			/// </summary>
			public void RefreshTargets(string select, bool includeLocal)
			{
				this.IncludeLocal = includeLocal;
				this.comboItems.BeginUpdate();
				this.comboItems.SelectedIndex = -1;
				this.comboItems.Items.Clear();

				if (this.AllowSelf)
					this.AddTarget("self", "self");
				if (includeLocal)
					this.AddTarget("all", "all");
				this.AddTarget("all other", "all other");

				CharacterSet cs = TargetPicker.LastCharacterSet;
				if (cs != null && cs.Slots != null)
				{
					for (int i = 0; i < cs.Slots.Count; i++)
					{
						string slot = (i + 1).ToString();
						Character c = cs.Slots[i].Character;
						this.AddTarget(slot, c == null ? "Slot " + slot : "Slot " + slot + " (" + c.Name + ")");
					}
				}

				if (this.IncludeRelayGroups && Program.ToolkitProfile != null && Program.ToolkitProfile.RelayGroups != null)
				{
					foreach (RelayGroup rg in Program.ToolkitProfile.RelayGroups)
					{
						if (string.IsNullOrEmpty(rg.Name))
							continue;
						this.AddTarget(rg.Name, rg.Name);
						this.AddTarget("other " + rg.Name, "other " + rg.Name);
					}
				}

				this.comboItems.Text = string.Empty;
				if (!string.IsNullOrEmpty(select))
				{
					for (int i = 0; i < this.comboItems.Items.Count; i++)
					{
						Target t = (Target)this.comboItems.Items[i];
						if (t.TargetString.Equals(select, StringComparison.InvariantCultureIgnoreCase))
						{
							this.comboItems.SelectedIndex = i;
							break;
						}
					}
					if (this.comboItems.SelectedIndex < 0)
						this.comboItems.Text = select;
				}
				this.comboItems.EndUpdate();
			}
		#endregion Public Methods

		#region Private Methods
			private void AddTarget(string target, string display)
			{
				this.comboItems.Items.Add(new Target(target, display));
			}
		#endregion Private Methods
	}
}

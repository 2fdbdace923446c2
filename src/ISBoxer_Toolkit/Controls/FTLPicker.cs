/*
 * Shows and edits a choice of left and right Alt, Ctrl and Shift modifiers as six check boxes in a
 * group box, whose caption is also the control's Text. Values go in and come out either as a list
 * or as an FTLModifierSet. The list setter passes through the set setter, so every way of loading
 * values ends in UpdateAvailability. That method disables each box the availability set does not
 * allow and clears its check. Values and limits can therefore be set in either order and still
 * leave no disallowed modifier checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Six check boxes for the left and right Alt, Ctrl and Shift modifiers, in a group whose
	/// caption is the control's Text. FTLModifierAvailabilitySet limits which ones can be
	/// checked.
	/// </summary>
	public class FTLPicker : UserControl
	{
		private IContainer components = null;
		private GroupBox groupModifiers;
		private CheckBox checkLAlt;
		private CheckBox checkLCtrl;
		private CheckBox checkLShift;
		private CheckBox checkRAlt;
		private CheckBox checkRCtrl;
		private CheckBox checkRShift;
		private FTLModifierSet _FTLModifierAvailabilitySet;

		public FTLPicker()
		{
			this.InitializeComponent();
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			// The group box does not exist yet while the base class is being constructed.
			get { return this.groupModifiers == null ? base.Text : this.groupModifiers.Text; }
			set
			{
				if (this.groupModifiers == null)
					base.Text = value;
				else
					this.groupModifiers.Text = value;
			}
		}

		/// <summary>
		/// The checked modifiers, in the order LAlt, LCtrl, LShift, RAlt, RCtrl, RShift.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<FTLModifierEnum> FTLModifiers
		{
			get
			{
				List<FTLModifierEnum> ret = new List<FTLModifierEnum>();
				if (this.checkLAlt.Checked) ret.Add(FTLModifierEnum.LAlt);
				if (this.checkLCtrl.Checked) ret.Add(FTLModifierEnum.LCtrl);
				if (this.checkLShift.Checked) ret.Add(FTLModifierEnum.LShift);
				if (this.checkRAlt.Checked) ret.Add(FTLModifierEnum.RAlt);
				if (this.checkRCtrl.Checked) ret.Add(FTLModifierEnum.RCtrl);
				if (this.checkRShift.Checked) ret.Add(FTLModifierEnum.RShift);
				return ret;
			}
			set
			{
				// Converting to a set here routes list input through the same availability check
				// as set input.
				this.FTLModifierSet = new FTLModifierSet(value);
			}
		}

		/// <summary>
		/// The checked modifiers as a set; the getter builds a new set each time.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FTLModifierSet FTLModifierSet
		{
			get
			{
				return new FTLModifierSet()
				{
					LAlt = this.checkLAlt.Checked,
					LCtrl = this.checkLCtrl.Checked,
					LShift = this.checkLShift.Checked,
					RAlt = this.checkRAlt.Checked,
					RCtrl = this.checkRCtrl.Checked,
					RShift = this.checkRShift.Checked,
				};
			}
			set
			{
				// A null value clears every box.
				FTLModifierSet mods = value ?? new FTLModifierSet();
				this.checkLAlt.Checked = mods.LAlt;
				this.checkLCtrl.Checked = mods.LCtrl;
				this.checkLShift.Checked = mods.LShift;
				this.checkRAlt.Checked = mods.RAlt;
				this.checkRCtrl.Checked = mods.RCtrl;
				this.checkRShift.Checked = mods.RShift;
				// Availability is applied after the new values. For example, with RAlt not
				// allowed, loading LAlt and RAlt leaves only LAlt checked.
				this.UpdateAvailability();
			}
		}

		/// <summary>
		/// The modifiers that may be checked; null (the start value) allows all. A modifier not
		/// allowed is unchecked and disabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FTLModifierSet FTLModifierAvailabilitySet
		{
			get { return this._FTLModifierAvailabilitySet; }
			set
			{
				// Narrowing availability clears a check for good: widening it later re-enables the
				// box but does not restore the check.
				this._FTLModifierAvailabilitySet = value;
				this.UpdateAvailability();
			}
		}

		private void UpdateAvailability()
		{
			FTLModifierSet a = this._FTLModifierAvailabilitySet;
			SetAvailable(this.checkLAlt, a == null || a.LAlt);
			SetAvailable(this.checkLCtrl, a == null || a.LCtrl);
			SetAvailable(this.checkLShift, a == null || a.LShift);
			SetAvailable(this.checkRAlt, a == null || a.RAlt);
			SetAvailable(this.checkRCtrl, a == null || a.RCtrl);
			SetAvailable(this.checkRShift, a == null || a.RShift);
		}

		static void SetAvailable(CheckBox check, bool available)
		{
			check.Enabled = available;
			// A disabled box is also unchecked, so that neither getter reports a modifier that
			// could not be chosen.
			if (!available)
				check.Checked = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds one auto-sized box. The left-hand boxes sit at x 6 and the right-hand ones at x
		/// 72, with rows 23 pixels apart from y 19.
		/// </summary>
		private static CheckBox NewCheck(string name, string text, int x, int y, int tab)
		{
			CheckBox check = new CheckBox();
			check.AutoSize = true;
			check.Location = new Point(x, y);
			check.Name = name;
			check.Size = new Size(70, 17);
			check.TabIndex = tab;
			check.Text = text;
			check.UseVisualStyleBackColor = true;
			return check;
		}

		private void InitializeComponent()
		{
			this.groupModifiers = new GroupBox();
			this.checkLAlt = NewCheck("checkLAlt", "Alt", 6, 19, 0);
			this.checkLCtrl = NewCheck("checkLCtrl", "Ctrl", 6, 42, 1);
			this.checkLShift = NewCheck("checkLShift", "Shift", 6, 65, 2);
			this.checkRAlt = NewCheck("checkRAlt", "Right Alt", 72, 19, 3);
			this.checkRCtrl = NewCheck("checkRCtrl", "Right Ctrl", 72, 42, 4);
			this.checkRShift = NewCheck("checkRShift", "Right Shift", 72, 65, 5);
			this.groupModifiers.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupModifiers
			// 
			this.groupModifiers.Controls.Add(this.checkLAlt);
			this.groupModifiers.Controls.Add(this.checkLCtrl);
			this.groupModifiers.Controls.Add(this.checkLShift);
			this.groupModifiers.Controls.Add(this.checkRAlt);
			this.groupModifiers.Controls.Add(this.checkRCtrl);
			this.groupModifiers.Controls.Add(this.checkRShift);
			this.groupModifiers.Dock = DockStyle.Fill;
			this.groupModifiers.Location = new Point(0, 0);
			this.groupModifiers.Name = "groupModifiers";
			this.groupModifiers.Size = new Size(180, 90);
			this.groupModifiers.TabIndex = 0;
			this.groupModifiers.TabStop = false;
			this.groupModifiers.Text = "FTL Modifiers";
			// 
			// FTLPicker
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.groupModifiers);
			this.Name = "FTLPicker";
			this.Size = new Size(180, 90);
			this.groupModifiers.ResumeLayout(false);
			this.groupModifiers.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}

/*
 * Pairs a target picker with a key-combination box and exposes both as properties. Its own
 * HotkeyChanged event is raised from the box's change event. The constructor swaps the designer's
 * label texts for localized terms and fills the target list before any value is set; setting
 * SelectedTarget rebuilds that list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// A target and the key combination sent to it, as a keystroke-style action uses them.
	/// </summary>
	public class TargetKeystrokeControl : UserControl
	{
		private IContainer components = null;
		private Label labelTarget;
		private TargetPicker targetPicker1;
		private Label labelKeystroke;
		private HotkeyControl hotkeyKeystroke;

		public TargetKeystrokeControl()
		{
			this.InitializeComponent();
			this.labelTarget.Text = Localizers.Terms.Target;
			this.labelKeystroke.Text = Localizers.Terms.KeyCombination;
			this.hotkeyKeystroke.HotkeyChanged += new EventHandler(hotkeyKeystroke_HotkeyChanged);
			// Passing true as includeLocal adds "all" to the list, and AllowSelf, set in
			// InitializeComponent, adds "self". A null selection leaves the box empty.
			this.targetPicker1.RefreshTargets(null, true);
		}

		/// <summary>
		/// The target string; setting it lists the targets again and selects it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedTarget
		{
			get { return this.targetPicker1.SelectedTargetString; }
			// Passes true again, so a rebuilt list still offers "all"; a target not in the list is
			// kept as typed text.
			set { this.targetPicker1.RefreshTargets(value, true); }
		}

		/// <summary>
		/// The key combination sent, with left and right modifiers; null when none is set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FullISKeyCombo Hotkey
		{
			get { return this.hotkeyKeystroke.FullHotkey; }
			set { this.hotkeyKeystroke.FullHotkey = value; }
		}

		/// <summary>
		/// Raised when the user changes the key combination.
		/// </summary>
		public event EventHandler HotkeyChanged;

		private void hotkeyKeystroke_HotkeyChanged(object sender, EventArgs e)
		{
			// The event is raised again with this control as sender, so handlers never see the
			// inner box.
			if (this.HotkeyChanged != null)
				this.HotkeyChanged(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelTarget = new Label();
			this.targetPicker1 = new TargetPicker();
			this.labelKeystroke = new Label();
			this.hotkeyKeystroke = new HotkeyControl();
			this.SuspendLayout();
			// 
			// labelTarget
			// 
			this.labelTarget.AutoSize = true;
			this.labelTarget.Location = new Point(3, 3);
			this.labelTarget.Name = "labelTarget";
			this.labelTarget.Size = new Size(38, 13);
			this.labelTarget.TabIndex = 0;
			this.labelTarget.Text = "Target";
			// 
			// targetPicker1
			// 
			this.targetPicker1.AllowSelf = true;
			this.targetPicker1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.targetPicker1.IncludeRelayGroups = true;
			this.targetPicker1.Location = new Point(6, 19);
			this.targetPicker1.Name = "targetPicker1";
			this.targetPicker1.Size = new Size(238, 21);
			this.targetPicker1.TabIndex = 1;
			// 
			// labelKeystroke
			// 
			this.labelKeystroke.AutoSize = true;
			this.labelKeystroke.Location = new Point(3, 46);
			this.labelKeystroke.Name = "labelKeystroke";
			this.labelKeystroke.Size = new Size(87, 13);
			this.labelKeystroke.TabIndex = 2;
			this.labelKeystroke.Text = "Key combination";
			// 
			// hotkeyKeystroke
			// 
			this.hotkeyKeystroke.AllowInputDevices = false;
			this.hotkeyKeystroke.AllowRightModifiers = true;
			this.hotkeyKeystroke.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.hotkeyKeystroke.Location = new Point(6, 62);
			this.hotkeyKeystroke.Name = "hotkeyKeystroke";
			this.hotkeyKeystroke.Size = new Size(238, 20);
			this.hotkeyKeystroke.TabIndex = 3;
			// 
			// TargetKeystrokeControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.hotkeyKeystroke);
			this.Controls.Add(this.labelKeystroke);
			this.Controls.Add(this.targetPicker1);
			this.Controls.Add(this.labelTarget);
			this.Name = "TargetKeystrokeControl";
			this.Size = new Size(250, 97);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

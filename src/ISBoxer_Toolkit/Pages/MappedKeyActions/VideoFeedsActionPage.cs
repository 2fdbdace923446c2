/*
 * Edits every field of a Video FX Action. ResetChanges copies each field into its control, and
 * ApplyChanges writes them all back and then rebuilds the node text. A null border color means no
 * border: the Border checkbox mirrors that, and the swatch only holds the color. Clicking the
 * swatch opens a color picker and turns the border on. Three static helpers build the repeated
 * number boxes, labels and checkboxes for InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
	/// <summary>
	/// Editor page for a Video FX Action: what is done, the feed name, source or viewer, the
	/// viewer rectangle, opacity and border, the repeat and focus options, the Mapped Key and the
	/// timer.
	/// </summary>
	public class VideoFeedsActionPage : EditorPageBase
	{
		private IContainer components;
		private Label labelTarget;
		private TargetPicker targetPicker1;
		private Label labelAction;
		private ComboBox comboAction;
		private Label labelName;
		private TextBox textName;
		private CheckBox checkIsSource;
		private Label labelX;
		private NumericUpDown numX;
		private Label labelY;
		private NumericUpDown numY;
		private Label labelWidth;
		private NumericUpDown numWidth;
		private Label labelHeight;
		private NumericUpDown numHeight;
		private Label labelAlpha;
		private NumericUpDown numAlpha;
		private CheckBox checkBorder;
		private ColorBox colorBorder;
		private CheckBox checkUseKeyRepeat;
		private CheckBox checkUseMouseRepeat;
		private CheckBox checkUseFocusHotkey;
		private Label labelMappedKey;
		private MiniMappedKeyControl mappedKey;
		private Label labelTimer;
		private ActionTimerControl actionTimer;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VideoFeedsAction VideoFeedsAction { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

		public VideoFeedsActionPage(ISBoxerTreeNode tn, VideoFeedsAction action)
		{
			this.ISBoxerTreeNode = tn;
			this.VideoFeedsAction = action;
			InitializeComponent();
			labelTarget.Text = Localizers.Terms.Target;
			labelAction.Text = Localizers.Terms.Action;
			labelMappedKey.Text = Localizers.Terms.MappedKey;
			labelTimer.Text = Localizers.Terms.Timer;

			// The enum values are added as items so SelectedItem can be set to and cast back from
			// VideoFeedsAction.Action.
			foreach (VideoFeedsAction.FeedsAction fa in Enum.GetValues(typeof(VideoFeedsAction.FeedsAction)))
			{
				comboAction.Items.Add(fa);
			}

			AddUndoApplyMenu();

			ResetChanges();
		}

		public override void ResetChanges()
		{
			targetPicker1.RefreshTargets(VideoFeedsAction.Target, true);
			comboAction.SelectedItem = VideoFeedsAction.Action;
			textName.Text = VideoFeedsAction.Name ?? string.Empty;
			checkIsSource.Checked = VideoFeedsAction.IsSource;
			// Each rect box accepts -100000 to 100000, the range set in NewNumber.
			numX.Value = VideoFeedsAction.Rect.Left;
			numY.Value = VideoFeedsAction.Rect.Top;
			numWidth.Value = VideoFeedsAction.Rect.Width;
			numHeight.Value = VideoFeedsAction.Rect.Height;
			// Clamped because numAlpha is narrowed to 0..255 in InitializeComponent; for example,
			// an Alpha of 300 shows as 255 and -5 shows as 0.
			numAlpha.Value = Math.Max(0, Math.Min(255, VideoFeedsAction.Alpha));
			checkBorder.Checked = VideoFeedsAction.BorderColor != null;
			// With no border, the swatch shows white, so the picker opens at white.
			colorBorder.BackColor = VideoFeedsAction.BorderColor != null ? VideoFeedsAction.BorderColor.Color : Color.White;
			checkUseKeyRepeat.Checked = VideoFeedsAction.UseKeyRepeat;
			checkUseMouseRepeat.Checked = VideoFeedsAction.UseMouseRepeat;
			checkUseFocusHotkey.Checked = VideoFeedsAction.UseFocusHotkey;
			mappedKey.MappedKey = VideoFeedsAction.MappedKey;
			actionTimer.ActionTimer = VideoFeedsAction.ActionTimer;
		}

		public override void ApplyChanges()
		{
			VideoFeedsAction.Target = targetPicker1.SelectedTargetString;
			// The box is a drop-down list; with nothing selected, the action's current Action is
			// kept.
			if (comboAction.SelectedItem != null)
				VideoFeedsAction.Action = (VideoFeedsAction.FeedsAction)comboAction.SelectedItem;
			// An empty name is stored as an empty string, not null.
			VideoFeedsAction.Name = textName.Text;
			VideoFeedsAction.IsSource = checkIsSource.Checked;
			// The boxes hold whole numbers, so the int casts keep their values.
			VideoFeedsAction.Rect = new Rectangle((int)numX.Value, (int)numY.Value, (int)numWidth.Value, (int)numHeight.Value);
			VideoFeedsAction.Alpha = (int)numAlpha.Value;
			// The swatch color is saved only when Border is checked; otherwise BorderColor becomes
			// null and the color is dropped.
			if (checkBorder.Checked)
				VideoFeedsAction.BorderColor = new RGBColor() { Color = colorBorder.BackColor };
			else
				VideoFeedsAction.BorderColor = null;
			VideoFeedsAction.UseKeyRepeat = checkUseKeyRepeat.Checked;
			VideoFeedsAction.UseMouseRepeat = checkUseMouseRepeat.Checked;
			VideoFeedsAction.UseFocusHotkey = checkUseFocusHotkey.Checked;
			// A missing key or a key without a KeyMap clears the reference; otherwise the action
			// gets a new MappedKeyLooseRef made from the control's value.
			if (mappedKey.MappedKey == null || mappedKey.MappedKey.KeyMap == null)
				VideoFeedsAction.MappedKey = null;
			else
				VideoFeedsAction.MappedKey = new MappedKeyLooseRef(mappedKey.MappedKey);
			VideoFeedsAction.ActionTimer = actionTimer.ActionTimer;
			ISBoxerTreeNode.Text = VideoFeedsAction.ToString();
		}

		private void colorBorder_MouseClick(object sender, MouseEventArgs e)
		{
			// The picker starts at the swatch's color; cancelling leaves both the swatch and the
			// checkbox unchanged.
			ColorPicker picker = new ColorPicker() { Color = colorBorder.BackColor };
			if (picker.ShowDialog() != DialogResult.OK) return;
			colorBorder.BackColor = picker.Color;
			// Picking a color implies a border is wanted.
			checkBorder.Checked = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// decimal(int[]) takes {low, mid, high, flags}, and flags of int.MinValue sets the sign
		/// bit, so Maximum is 100000 and Minimum is -100000.
		/// </summary>
		private static NumericUpDown NewNumber(string name, int x, int y, int tabindex)
		{
			return new NumericUpDown()
			{
				Location = new Point(x, y),
				Maximum = new decimal(new int[] { 100000, 0, 0, 0 }),
				Minimum = new decimal(new int[] { 100000, 0, 0, int.MinValue }),
				Name = name,
				Size = new Size(60, 20),
				TabIndex = tabindex,
			};
		}

		private static Label NewLabel(string name, string text, int x, int y, int tabindex)
		{
			return new Label()
			{
				AutoSize = true,
				Location = new Point(x, y),
				Name = name,
				TabIndex = tabindex,
				Text = text,
			};
		}

		private static CheckBox NewCheck(string name, string text, int x, int y, int tabindex)
		{
			return new CheckBox()
			{
				AutoSize = true,
				Location = new Point(x, y),
				Name = name,
				TabIndex = tabindex,
				Text = text,
				UseVisualStyleBackColor = true,
			};
		}

		/// <summary>
		/// The helper-built controls are created before SuspendLayout, and numAlpha's wide default
		/// range is then narrowed to 0..255.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelTarget = NewLabel("labelTarget", "Target", 3, 0, 0);
			this.targetPicker1 = new TargetPicker();
			this.labelAction = NewLabel("labelAction", "Action", 200, 0, 2);
			this.comboAction = new ComboBox();
			this.labelName = NewLabel("labelName", "Video Feed name", 3, 43, 4);
			this.textName = new TextBox();
			this.checkIsSource = NewCheck("checkIsSource", "This is a source (otherwise a viewer)", 200, 59, 6);
			this.labelX = NewLabel("labelX", "X", 3, 88, 7);
			this.numX = NewNumber("numX", 6, 104, 8);
			this.labelY = NewLabel("labelY", "Y", 72, 88, 9);
			this.numY = NewNumber("numY", 75, 104, 10);
			this.labelWidth = NewLabel("labelWidth", "Width", 141, 88, 11);
			this.numWidth = NewNumber("numWidth", 144, 104, 12);
			this.labelHeight = NewLabel("labelHeight", "Height", 210, 88, 13);
			this.numHeight = NewNumber("numHeight", 213, 104, 14);
			this.labelAlpha = NewLabel("labelAlpha", "Opacity (0-255)", 279, 88, 15);
			this.numAlpha = NewNumber("numAlpha", 282, 104, 16);
			this.checkBorder = NewCheck("checkBorder", "Border", 6, 132, 17);
			this.colorBorder = new ColorBox();
			this.checkUseKeyRepeat = NewCheck("checkUseKeyRepeat", "Repeat keyboard to the source", 6, 158, 19);
			this.checkUseMouseRepeat = NewCheck("checkUseMouseRepeat", "Repeat mouse to the source", 6, 181, 20);
			this.checkUseFocusHotkey = NewCheck("checkUseFocusHotkey", "Clicking the viewer focuses the source", 6, 204, 21);
			this.labelMappedKey = NewLabel("labelMappedKey", "Mapped Key", 3, 230, 22);
			this.mappedKey = new MiniMappedKeyControl();
			this.labelTimer = NewLabel("labelTimer", "Timer", 3, 276, 24);
			this.actionTimer = new ActionTimerControl();
			this.SuspendLayout();
			// 
			// targetPicker1
			// 
			this.targetPicker1.AllowSelf = true;
			this.targetPicker1.IncludeRelayGroups = true;
			this.targetPicker1.Location = new Point(6, 16);
			this.targetPicker1.Name = "targetPicker1";
			this.targetPicker1.Size = new Size(181, 21);
			this.targetPicker1.TabIndex = 1;
			// 
			// comboAction
			// 
			this.comboAction.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboAction.FormattingEnabled = true;
			this.comboAction.Location = new Point(203, 16);
			this.comboAction.Name = "comboAction";
			this.comboAction.Size = new Size(121, 21);
			this.comboAction.TabIndex = 3;
			// 
			// textName
			// 
			this.textName.Location = new Point(6, 59);
			this.textName.Name = "textName";
			this.textName.Size = new Size(181, 20);
			this.textName.TabIndex = 5;
			// 
			// numAlpha
			// 
			this.numAlpha.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.numAlpha.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			// 
			// colorBorder
			// 
			this.colorBorder.BorderStyle = BorderStyle.FixedSingle;
			this.colorBorder.Location = new Point(75, 130);
			this.colorBorder.Name = "colorBorder";
			this.colorBorder.Size = new Size(49, 20);
			this.colorBorder.TabIndex = 18;
			this.colorBorder.MouseClick += new MouseEventHandler(this.colorBorder_MouseClick);
			// 
			// mappedKey
			// 
			this.mappedKey.AlwaysIncludeMappedKey = false;
			this.mappedKey.Location = new Point(6, 246);
			this.mappedKey.Name = "mappedKey";
			this.mappedKey.Size = new Size(318, 24);
			this.mappedKey.TabIndex = 23;
			// 
			// actionTimer
			// 
			this.actionTimer.ActionTimer = null;
			this.actionTimer.Location = new Point(38, 292);
			this.actionTimer.Name = "actionTimer";
			this.actionTimer.Size = new Size(374, 20);
			this.actionTimer.TabIndex = 25;
			// 
			// VideoFeedsActionPage
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.Controls.Add(this.actionTimer);
			this.Controls.Add(this.labelTimer);
			this.Controls.Add(this.mappedKey);
			this.Controls.Add(this.labelMappedKey);
			this.Controls.Add(this.checkUseFocusHotkey);
			this.Controls.Add(this.checkUseMouseRepeat);
			this.Controls.Add(this.checkUseKeyRepeat);
			this.Controls.Add(this.colorBorder);
			this.Controls.Add(this.checkBorder);
			this.Controls.Add(this.numAlpha);
			this.Controls.Add(this.labelAlpha);
			this.Controls.Add(this.numHeight);
			this.Controls.Add(this.labelHeight);
			this.Controls.Add(this.numWidth);
			this.Controls.Add(this.labelWidth);
			this.Controls.Add(this.numY);
			this.Controls.Add(this.labelY);
			this.Controls.Add(this.numX);
			this.Controls.Add(this.labelX);
			this.Controls.Add(this.checkIsSource);
			this.Controls.Add(this.textName);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.comboAction);
			this.Controls.Add(this.labelAction);
			this.Controls.Add(this.targetPicker1);
			this.Controls.Add(this.labelTarget);
			this.Name = "VideoFeedsActionPage";
			this.Size = new Size(420, 320);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

/*
 * A one-line editor maps an ActionTimer onto a timer check box, a seconds box, a pool combo and a
 * repeat box, and back again. Setting ActionTimer fills the pool list from Program.ToolkitProfile
 * and loads the values, while reading it builds a fresh timer from the boxes. The timer box only
 * enables or greys out the other boxes, so their values survive being switched off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Edits an action's timer on one line: whether the action waits for a timer, how many
	/// seconds, the Action Timer Pool it runs in, and whether the timer repeats.
	/// </summary>
	public class ActionTimerControl : UserControl
	{
		private IContainer components = null;
		private CheckBox checkTimer;
		private NumericUpDown numericSeconds;
		private ComboBox comboPool;
		private CheckBox checkAutoRecurring;
		private ToolTip toolTip1;

		public ActionTimerControl()
		{
			this.InitializeComponent();
			this.toolTip1.SetToolTip(this.checkTimer, Localizers.Terms.Timer);
			this.toolTip1.SetToolTip(this.numericSeconds, "Seconds");
			this.toolTip1.SetToolTip(this.comboPool, Localizers.Terms.ActionTimerPool);
			this.toolTip1.SetToolTip(this.checkAutoRecurring, "Auto-recurring");
			// The timer box starts unchecked, so the other boxes begin greyed out.
			this.UpdateControls();
		}

		/// <summary>
		/// The timer set up here; the getter builds a new object each time. Enabled follows the
		/// timer box, so an unchecked timer keeps its settings. Null when the box is unchecked and
		/// nothing else is set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ActionTimer ActionTimer
		{
			get
			{
				// When all four boxes are at their defaults there is no timer at all. If any one
				// is set, even while the timer box is unchecked, the result is an object with
				// Enabled false.
				if (!this.checkTimer.Checked && this.numericSeconds.Value == 0 && !this.checkAutoRecurring.Checked && string.IsNullOrEmpty(this.comboPool.Text))
					return null;
				return new ActionTimer()
				{
					Enabled = this.checkTimer.Checked,
					Seconds = (float)this.numericSeconds.Value,
					AutoRecurring = this.checkAutoRecurring.Checked,
					PoolName = string.IsNullOrEmpty(this.comboPool.Text) ? null : this.comboPool.Text,
				};
			}
			set
			{
				// The pool list is filled first; for a null timer this also empties the pool text,
				// so the reset below is complete.
				this.RefreshPools(value == null ? null : value.PoolName);
				if (value == null)
				{
					this.checkTimer.Checked = false;
					this.numericSeconds.Value = 0;
					this.checkAutoRecurring.Checked = false;
				}
				else
				{
					this.checkTimer.Checked = value.Enabled;
					decimal seconds = (decimal)value.Seconds;
					// NumericUpDown throws outside Minimum..Maximum (0 to 86400 here), so the
					// value is clamped first: 100000 becomes 86400 and -1 becomes 0.
					if (seconds < this.numericSeconds.Minimum) seconds = this.numericSeconds.Minimum;
					if (seconds > this.numericSeconds.Maximum) seconds = this.numericSeconds.Maximum;
					this.numericSeconds.Value = seconds;
					this.checkAutoRecurring.Checked = value.AutoRecurring;
				}
				this.UpdateControls();
			}
		}

		/// <summary>
		/// Lists the profile's Action Timer Pools; a name not among them stays as typed text.
		/// </summary>
		private void RefreshPools(string select)
		{
			this.comboPool.Items.Clear();
			if (Program.ToolkitProfile != null && Program.ToolkitProfile.ActionTimerPools != null)
			{
				foreach (ActionTimerPool pool in Program.ToolkitProfile.ActionTimerPools)
				{
					int i = this.comboPool.Items.Add(pool);
					// Pool names match without regard to case; if several pools match, the last
					// one stays selected.
					if (select != null && select.Equals(pool.Name, StringComparison.InvariantCultureIgnoreCase))
						this.comboPool.SelectedIndex = i;
				}
			}
			// When no listed pool matched, the name is kept as typed text, or the text is cleared
			// when no name was given.
			if (this.comboPool.SelectedIndex < 0)
				this.comboPool.Text = select ?? string.Empty;
		}

		private void UpdateControls()
		{
			bool on = this.checkTimer.Checked;
			this.numericSeconds.Enabled = on;
			this.checkAutoRecurring.Enabled = on;
			this.comboPool.Enabled = on;
		}

		private void checkTimer_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateControls();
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
			this.components = new Container();
			this.checkTimer = new CheckBox();
			this.numericSeconds = new NumericUpDown();
			this.comboPool = new ComboBox();
			this.checkAutoRecurring = new CheckBox();
			this.toolTip1 = new ToolTip(this.components);
			((ISupportInitialize)(this.numericSeconds)).BeginInit();
			this.SuspendLayout();
			// 
			// checkTimer
			// 
			this.checkTimer.Location = new Point(0, 3);
			this.checkTimer.Name = "checkTimer";
			this.checkTimer.Size = new Size(15, 14);
			this.checkTimer.TabIndex = 0;
			this.checkTimer.UseVisualStyleBackColor = true;
			this.checkTimer.CheckedChanged += new EventHandler(this.checkTimer_CheckedChanged);
			// 
			// numericSeconds
			// 
			this.numericSeconds.DecimalPlaces = 2;
			this.numericSeconds.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numericSeconds.Location = new Point(18, 0);
			this.numericSeconds.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
			this.numericSeconds.Name = "numericSeconds";
			this.numericSeconds.Size = new Size(60, 20);
			this.numericSeconds.TabIndex = 1;
			// 
			// comboPool
			// 
			this.comboPool.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.comboPool.FormattingEnabled = true;
			this.comboPool.Location = new Point(81, 0);
			this.comboPool.Name = "comboPool";
			this.comboPool.Size = new Size(97, 21);
			this.comboPool.TabIndex = 2;
			// 
			// checkAutoRecurring
			// 
			this.checkAutoRecurring.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.checkAutoRecurring.Location = new Point(181, 2);
			this.checkAutoRecurring.Name = "checkAutoRecurring";
			this.checkAutoRecurring.Size = new Size(57, 17);
			this.checkAutoRecurring.TabIndex = 3;
			this.checkAutoRecurring.Text = "Repeat";
			this.checkAutoRecurring.UseVisualStyleBackColor = true;
			// 
			// ActionTimerControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.checkAutoRecurring);
			this.Controls.Add(this.comboPool);
			this.Controls.Add(this.numericSeconds);
			this.Controls.Add(this.checkTimer);
			this.Name = "ActionTimerControl";
			this.Size = new Size(238, 21);
			((ISupportInitialize)(this.numericSeconds)).EndInit();
			this.ResumeLayout(false);
		}
	}
}

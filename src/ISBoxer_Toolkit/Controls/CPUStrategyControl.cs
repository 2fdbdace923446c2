/*
 * A list of the strategies a CPUStrategyGenerator offers sits beside a group of that generator's
 * settings and a description of the chosen strategy. Nothing is shown until UpdateStrategies runs
 * after the generator is set. Each edit to a setting writes all the settings back into the
 * generator and then calls UpdateStrategies. That method reloads the boxes under the Loading flag
 * so the reloads do not write back again, regenerates the list, and keeps the chosen strategy type
 * where it is still offered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Forms.Wizards.CPUStrategyWizard;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Shows the CPU strategies a CPUStrategyGenerator offers, with the description of the chosen
	/// one, and edits the generator's settings (frame rates, main window, dedicated cores,
	/// hyperthreading). Any settings change lists the strategies again.
	/// </summary>
	public class CPUStrategyControl : UserControl
	{
		private IContainer components = null;
		private ListBox listStrategies;
		private TextBox textDescription;
		private GroupBox groupOptions;
		private Label labelForeground;
		private NumericUpDown numericForegroundFPS;
		private Label labelBackground;
		private NumericUpDown numericBackgroundFPS;
		private Label labelMaster;
		private ComboBox comboMasterSlot;
		private Label labelDedicated;
		private NumericUpDown numericDedicatedCPU;
		private CheckBox checkHyperThreading;

		/// <summary>
		/// True while the option controls are being loaded from the generator, so their change
		/// handlers do not write back.
		/// </summary>
		private bool Loading;

		public CPUStrategyControl()
		{
			this.InitializeComponent();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CPUStrategyGenerator CPUStrategyGenerator { get; set; }

		/// <summary>
		/// The chosen strategy with its options, or null. Setting one selects the listed strategy
		/// of the same type.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CPUStrategyAndOptions SelectedCPUStrategy
		{
			get { return this.listStrategies.SelectedItem as CPUStrategyAndOptions; }
			set
			{
				// The selection is cleared first so that a value with no listed match leaves
				// nothing chosen; matching on Strategy.Type lets a choice carry across a rebuilt
				// list.
				this.listStrategies.SelectedIndex = -1;
				if (value == null || value.Strategy == null)
					return;
				for (int i = 0; i < this.listStrategies.Items.Count; i++)
				{
					CPUStrategyAndOptions item = (CPUStrategyAndOptions)this.listStrategies.Items[i];
					if (item.Strategy.Type == value.Strategy.Type)
					{
						this.listStrategies.SelectedIndex = i;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Loads the settings from the generator and lists its strategies again, keeping the
		/// chosen type when it is still offered, otherwise choosing the first.
		/// </summary>
		public void UpdateStrategies()
		{
			CPUStrategyGenerator generator = this.CPUStrategyGenerator;
			// The choice is captured before the list is cleared so it can be chosen again
			// afterwards.
			CPUStrategyAndOptions selected = this.SelectedCPUStrategy;

			// Setting the values and items below fires option_Changed; this flag makes those calls
			// return at once.
			this.Loading = true;
			this.listStrategies.Items.Clear();
			this.comboMasterSlot.Items.Clear();
			this.groupOptions.Enabled = generator != null;
			if (generator != null)
			{
				SetValue(this.numericForegroundFPS, generator.ForegroundFPS);
				SetValue(this.numericBackgroundFPS, generator.BackgroundFPS);
				SetValue(this.numericDedicatedCPU, generator.DedicatedCPU);
				this.checkHyperThreading.Checked = generator.UseHyperThreading == true;

				this.comboMasterSlot.Items.Add("None");
				if (generator.CharacterSet != null && generator.CharacterSet.Slots != null)
				{
					for (int i = 0; i < generator.CharacterSet.Slots.Count; i++)
					{
						var character = generator.CharacterSet.Slots[i].Character;
						this.comboMasterSlot.Items.Add("Slot " + (i + 1).ToString() + (character == null ? string.Empty : " (" + character.Name + ")"));
					}
				}
				// A MasterSlot of -1 means none and maps to entry 0, while slot index 2 maps to
				// entry 3, "Slot 3". A value outside the list falls back to None.
				int master = generator.MasterSlot + 1;
				this.comboMasterSlot.SelectedIndex = (master >= 0 && master < this.comboMasterSlot.Items.Count) ? master : 0;
				// The dedicated-core count can be edited only while a main window slot is chosen.
				this.numericDedicatedCPU.Enabled = generator.MasterSlot >= 0;

				foreach (CPUStrategyAndOptions strategy in generator.GenerateStrategies())
					this.listStrategies.Items.Add(strategy);
			}
			this.Loading = false;

			this.SelectedCPUStrategy = selected;
			// When the old type is no longer offered, the first strategy is chosen instead.
			if (this.listStrategies.SelectedIndex < 0 && this.listStrategies.Items.Count > 0)
				this.listStrategies.SelectedIndex = 0;
			this.UpdateDescription();
		}

		/// <summary>
		/// Values are clamped to the box's range because an out-of-range Value throws; for example,
		/// 2000 FPS shows as 1000.
		/// </summary>
		static void SetValue(NumericUpDown numeric, int value)
		{
			decimal v = value;
			if (v < numeric.Minimum) v = numeric.Minimum;
			if (v > numeric.Maximum) v = numeric.Maximum;
			numeric.Value = v;
		}

		private void UpdateDescription()
		{
			CPUStrategyAndOptions strategy = this.SelectedCPUStrategy;
			this.textDescription.Text = (strategy == null || strategy.Strategy == null) ? string.Empty : strategy.Strategy.Description;
		}

		/// <summary>
		/// Writes the option controls into the generator and lists the strategies again.
		/// </summary>
		private void option_Changed(object sender, EventArgs e)
		{
			// This ignores the events fired while UpdateStrategies loads the boxes, and any edits
			// made before a generator is set.
			if (this.Loading || this.CPUStrategyGenerator == null)
				return;
			CPUStrategyGenerator generator = this.CPUStrategyGenerator;
			generator.ForegroundFPS = (int)this.numericForegroundFPS.Value;
			generator.BackgroundFPS = (int)this.numericBackgroundFPS.Value;
			generator.DedicatedCPU = (int)this.numericDedicatedCPU.Value;
			generator.UseHyperThreading = this.checkHyperThreading.Checked;
			// Entry 0 is None, so the generator gets -1; entry 3 gives slot index 2.
			generator.MasterSlot = this.comboMasterSlot.SelectedIndex - 1;
			// The list is regenerated from the new settings; the reload runs under Loading, so it
			// does not re-enter this handler.
			this.UpdateStrategies();
		}

		private void listStrategies_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.UpdateDescription();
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
			this.listStrategies = new ListBox();
			this.textDescription = new TextBox();
			this.groupOptions = new GroupBox();
			this.labelForeground = new Label();
			this.numericForegroundFPS = new NumericUpDown();
			this.labelBackground = new Label();
			this.numericBackgroundFPS = new NumericUpDown();
			this.labelMaster = new Label();
			this.comboMasterSlot = new ComboBox();
			this.labelDedicated = new Label();
			this.numericDedicatedCPU = new NumericUpDown();
			this.checkHyperThreading = new CheckBox();
			this.groupOptions.SuspendLayout();
			((ISupportInitialize)(this.numericForegroundFPS)).BeginInit();
			((ISupportInitialize)(this.numericBackgroundFPS)).BeginInit();
			((ISupportInitialize)(this.numericDedicatedCPU)).BeginInit();
			this.SuspendLayout();
			// 
			// listStrategies
			// 
			this.listStrategies.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listStrategies.FormattingEnabled = true;
			this.listStrategies.IntegralHeight = false;
			this.listStrategies.Location = new Point(3, 3);
			this.listStrategies.Name = "listStrategies";
			this.listStrategies.Size = new Size(300, 240);
			this.listStrategies.TabIndex = 0;
			this.listStrategies.SelectedIndexChanged += new EventHandler(this.listStrategies_SelectedIndexChanged);
			// 
			// textDescription
			// 
			this.textDescription.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.textDescription.Location = new Point(3, 249);
			this.textDescription.Multiline = true;
			this.textDescription.Name = "textDescription";
			this.textDescription.ReadOnly = true;
			this.textDescription.Size = new Size(555, 81);
			this.textDescription.TabIndex = 2;
			// 
			// labelForeground
			// 
			this.labelForeground.AutoSize = true;
			this.labelForeground.Location = new Point(6, 22);
			this.labelForeground.Name = "labelForeground";
			this.labelForeground.Text = "Foreground max FPS";
			// 
			// numericForegroundFPS
			// 
			this.numericForegroundFPS.Location = new Point(160, 20);
			this.numericForegroundFPS.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numericForegroundFPS.Name = "numericForegroundFPS";
			this.numericForegroundFPS.Size = new Size(80, 20);
			this.numericForegroundFPS.TabIndex = 0;
			this.numericForegroundFPS.ValueChanged += new EventHandler(this.option_Changed);
			// 
			// labelBackground
			// 
			this.labelBackground.AutoSize = true;
			this.labelBackground.Location = new Point(6, 48);
			this.labelBackground.Name = "labelBackground";
			this.labelBackground.Text = "Background max FPS";
			// 
			// numericBackgroundFPS
			// 
			this.numericBackgroundFPS.Location = new Point(160, 46);
			this.numericBackgroundFPS.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numericBackgroundFPS.Name = "numericBackgroundFPS";
			this.numericBackgroundFPS.Size = new Size(80, 20);
			this.numericBackgroundFPS.TabIndex = 1;
			this.numericBackgroundFPS.ValueChanged += new EventHandler(this.option_Changed);
			// 
			// labelMaster
			// 
			this.labelMaster.AutoSize = true;
			this.labelMaster.Location = new Point(6, 75);
			this.labelMaster.Name = "labelMaster";
			this.labelMaster.Text = "Main window";
			// 
			// comboMasterSlot
			// 
			this.comboMasterSlot.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboMasterSlot.FormattingEnabled = true;
			this.comboMasterSlot.Location = new Point(100, 72);
			this.comboMasterSlot.Name = "comboMasterSlot";
			this.comboMasterSlot.Size = new Size(140, 21);
			this.comboMasterSlot.TabIndex = 2;
			this.comboMasterSlot.SelectedIndexChanged += new EventHandler(this.option_Changed);
			// 
			// labelDedicated
			// 
			this.labelDedicated.AutoSize = true;
			this.labelDedicated.Location = new Point(6, 102);
			this.labelDedicated.Name = "labelDedicated";
			this.labelDedicated.Text = "Dedicated CPU cores";
			// 
			// numericDedicatedCPU
			// 
			this.numericDedicatedCPU.Location = new Point(160, 100);
			this.numericDedicatedCPU.Maximum = new decimal(new int[] { 256, 0, 0, 0 });
			this.numericDedicatedCPU.Name = "numericDedicatedCPU";
			this.numericDedicatedCPU.Size = new Size(80, 20);
			this.numericDedicatedCPU.TabIndex = 3;
			this.numericDedicatedCPU.ValueChanged += new EventHandler(this.option_Changed);
			// 
			// checkHyperThreading
			// 
			this.checkHyperThreading.AutoSize = true;
			this.checkHyperThreading.Location = new Point(9, 128);
			this.checkHyperThreading.Name = "checkHyperThreading";
			this.checkHyperThreading.TabIndex = 4;
			this.checkHyperThreading.Text = "Hyperthreading";
			this.checkHyperThreading.UseVisualStyleBackColor = true;
			this.checkHyperThreading.CheckedChanged += new EventHandler(this.option_Changed);
			// 
			// groupOptions
			// 
			this.groupOptions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.groupOptions.Controls.Add(this.labelForeground);
			this.groupOptions.Controls.Add(this.numericForegroundFPS);
			this.groupOptions.Controls.Add(this.labelBackground);
			this.groupOptions.Controls.Add(this.numericBackgroundFPS);
			this.groupOptions.Controls.Add(this.labelMaster);
			this.groupOptions.Controls.Add(this.comboMasterSlot);
			this.groupOptions.Controls.Add(this.labelDedicated);
			this.groupOptions.Controls.Add(this.numericDedicatedCPU);
			this.groupOptions.Controls.Add(this.checkHyperThreading);
			this.groupOptions.Location = new Point(309, 3);
			this.groupOptions.Name = "groupOptions";
			this.groupOptions.Size = new Size(249, 240);
			this.groupOptions.TabIndex = 1;
			this.groupOptions.TabStop = false;
			this.groupOptions.Text = "Options";
			// 
			// CPUStrategyControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.groupOptions);
			this.Controls.Add(this.textDescription);
			this.Controls.Add(this.listStrategies);
			this.Name = "CPUStrategyControl";
			this.Size = new Size(561, 333);
			((ISupportInitialize)(this.numericForegroundFPS)).EndInit();
			((ISupportInitialize)(this.numericBackgroundFPS)).EndInit();
			((ISupportInitialize)(this.numericDedicatedCPU)).EndInit();
			this.groupOptions.ResumeLayout(false);
			this.groupOptions.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

/*
 * Edits one Computer through two text boxes and two spin boxes. ResetChanges loads them and
 * ApplyChanges writes them back, for the Undo/Apply menu and Finish.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	/// <summary>
	/// Page for one Computer: how to reach it (host and port), its Inner Space uplink name and its
	/// processor count.
	/// </summary>
	public class ComputerLeafPage : EditorPageBase
	{
		private IContainer components;
		private Label labelHost;
		private TextBox textHost;
		private Label labelPort;
		private NumericUpDown numPort;
		private Label labelUplinkName;
		private TextBox textUplinkName;
		private Label labelProcessorCount;
		private NumericUpDown numProcessorCount;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Computer Computer { get; private set; }

		public ComputerLeafPage(Computer computer)
		{
			Computer = computer;
			InitializeComponent();

			AddUndoApplyMenu();

			ResetChanges();
		}

		public override void ResetChanges()
		{
			textHost.Text = Computer.Host ?? string.Empty;
			// The port box spans 0 to 65535, so the (ushort) cast in ApplyChanges always fits.
			numPort.Value = Computer.Port;
			textUplinkName.Text = Computer.UplinkName ?? string.Empty;
			// Clamped into 1..1024 because setting a Value outside the box's range throws. For
			// example, a stored 0 shows as 1 and 2048 shows as 1024, and applying saves the
			// clamped value.
			numProcessorCount.Value = Math.Max((int)numProcessorCount.Minimum, Math.Min((int)numProcessorCount.Maximum, Computer.ProcessorCount));
		}

		public override void ApplyChanges()
		{
			Computer.Host = textHost.Text;
			Computer.Port = (ushort)numPort.Value;
			Computer.UplinkName = textUplinkName.Text;
			Computer.ProcessorCount = (int)numProcessorCount.Value;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			labelHost = new Label();
			textHost = new TextBox();
			labelPort = new Label();
			numPort = new NumericUpDown();
			labelUplinkName = new Label();
			textUplinkName = new TextBox();
			labelProcessorCount = new Label();
			numProcessorCount = new NumericUpDown();
			((ISupportInitialize)numPort).BeginInit();
			((ISupportInitialize)numProcessorCount).BeginInit();
			SuspendLayout();

			labelHost.AutoSize = true;
			labelHost.Location = new Point(3, 6);
			labelHost.Name = "labelHost";
			labelHost.TabIndex = 0;
			labelHost.Text = "Host name or IP address";

			textHost.Location = new Point(150, 3);
			textHost.Name = "textHost";
			textHost.Size = new Size(180, 20);
			textHost.TabIndex = 1;

			labelPort.AutoSize = true;
			labelPort.Location = new Point(3, 32);
			labelPort.Name = "labelPort";
			labelPort.TabIndex = 2;
			labelPort.Text = "Inner Space port";

			numPort.Location = new Point(150, 29);
			numPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			numPort.Name = "numPort";
			numPort.Size = new Size(80, 20);
			numPort.TabIndex = 3;

			labelUplinkName.AutoSize = true;
			labelUplinkName.Location = new Point(3, 58);
			labelUplinkName.Name = "labelUplinkName";
			labelUplinkName.TabIndex = 4;
			labelUplinkName.Text = "Inner Space uplink name";

			textUplinkName.Location = new Point(150, 55);
			textUplinkName.Name = "textUplinkName";
			textUplinkName.Size = new Size(180, 20);
			textUplinkName.TabIndex = 5;

			labelProcessorCount.AutoSize = true;
			labelProcessorCount.Location = new Point(3, 84);
			labelProcessorCount.Name = "labelProcessorCount";
			labelProcessorCount.TabIndex = 6;
			labelProcessorCount.Text = "Number of CPU cores";

			numProcessorCount.Location = new Point(150, 81);
			numProcessorCount.Maximum = new decimal(new int[] { 1024, 0, 0, 0 });
			numProcessorCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			numProcessorCount.Name = "numProcessorCount";
			numProcessorCount.Size = new Size(80, 20);
			numProcessorCount.TabIndex = 7;
			numProcessorCount.Value = new decimal(new int[] { 1, 0, 0, 0 });

			AutoScaleDimensions = new SizeF(6F, 13F);
			Controls.Add(numProcessorCount);
			Controls.Add(labelProcessorCount);
			Controls.Add(textUplinkName);
			Controls.Add(labelUplinkName);
			Controls.Add(numPort);
			Controls.Add(labelPort);
			Controls.Add(textHost);
			Controls.Add(labelHost);
			Name = "ComputerLeafPage";
			Size = new Size(340, 110);
			((ISupportInitialize)numPort).EndInit();
			((ISupportInitialize)numProcessorCount).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Check list of the CPU cores (logical processors) of a computer, numbered from 1 as
	/// Slot.CPUCores holds them.
	/// </summary>
	public class CPUPicker : UserControl
	{
		private IContainer components = null;
		private CheckedListBox listCores;
		private int _ProcessorCount;

		public CPUPicker()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// How many cores are listed. Changing it keeps the checks of the cores still listed.
		/// </summary>
		public int ProcessorCount
		{
			get { return this._ProcessorCount; }
			set
			{
				List<uint> cores = this.CPUCores;
				this._ProcessorCount = value < 0 ? 0 : value;
				this.listCores.Items.Clear();
				for (int i = 0; i < this._ProcessorCount; i++)
					this.listCores.Items.Add("CPU " + (i + 1).ToString());
				this.CPUCores = cores;
			}
		}

		/// <summary>
		/// The number of cores listed.
		/// </summary>
		[Browsable(false)]
		public int CPUCount
		{
			get { return this.listCores.Items.Count; }
		}

		/// <summary>
		/// The checked cores (1-based). The getter never returns null; a null value unchecks all.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<uint> CPUCores
		{
			get
			{
				List<uint> ret = new List<uint>();
				for (int i = 0; i < this.listCores.Items.Count; i++)
				{
					if (this.listCores.GetItemChecked(i))
						ret.Add((uint)(i + 1));
				}
				return ret;
			}
			set
			{
				for (int i = 0; i < this.listCores.Items.Count; i++)
					this.listCores.SetItemChecked(i, value != null && value.Contains((uint)(i + 1)));
			}
		}

		public void SelectAllCPUCores()
		{
			for (int i = 0; i < this.listCores.Items.Count; i++)
				this.listCores.SetItemChecked(i, true);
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
			this.listCores = new CheckedListBox();
			this.SuspendLayout();
			// 
			// listCores
			// 
			this.listCores.CheckOnClick = true;
			this.listCores.Dock = DockStyle.Fill;
			this.listCores.FormattingEnabled = true;
			this.listCores.IntegralHeight = false;
			this.listCores.Location = new Point(0, 0);
			this.listCores.Name = "listCores";
			this.listCores.Size = new Size(121, 114);
			this.listCores.TabIndex = 0;
			// 
			// CPUPicker
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.listCores);
			this.Name = "CPUPicker";
			this.Size = new Size(121, 114);
			this.ResumeLayout(false);
		}
	}
}

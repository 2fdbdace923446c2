using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// Base of the small reference boxes: a read-only box showing the reference, a "&lt;" button
	/// dropping down a menu of choices (FillMenu), and a drop target for a reference of DropType
	/// (OnDropped).
	/// </summary>
	public class MiniPickerControl : UserControl
	{
		private IContainer components = null;
		protected TextBox textValue;
		private Button buttonPicker;
		private ContextMenuStrip menuPicker;

		public MiniPickerControl()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The type of reference the box takes when dropped on it; null takes none.
		/// </summary>
		protected virtual Type DropType
		{
			get { return null; }
		}

		/// <summary>
		/// Fills the emptied menu with the choices, each picking when clicked.
		/// </summary>
		protected virtual void FillMenu(ToolStripItemCollection items)
		{
		}

		/// <summary>
		/// A reference of DropType was dropped on the box.
		/// </summary>
		protected virtual void OnDropped(object dropped)
		{
		}

		private void buttonPicker_Click(object sender, EventArgs e)
		{
			this.menuPicker.Items.Clear();
			this.FillMenu(this.menuPicker.Items);
			this.menuPicker.Show(this.buttonPicker, new Point(0, this.buttonPicker.Height));
		}

		private void textValue_DragEnter(object sender, DragEventArgs e)
		{
			if (this.DropType != null && e.Data.GetDataPresent(this.DropType))
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}

		private void textValue_DragDrop(object sender, DragEventArgs e)
		{
			if (this.DropType == null)
				return;
			object dropped = e.Data.GetData(this.DropType);
			if (dropped == null || !this.DropType.IsInstanceOfType(dropped))
				return;
			this.OnDropped(dropped);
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
			this.textValue = new TextBox();
			this.buttonPicker = new Button();
			this.menuPicker = new ContextMenuStrip(this.components);
			this.SuspendLayout();
			// 
			// textValue
			// 
			this.textValue.AllowDrop = true;
			this.textValue.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.textValue.Location = new Point(0, 0);
			this.textValue.Name = "textValue";
			this.textValue.ReadOnly = true;
			this.textValue.Size = new Size(138, 20);
			this.textValue.TabIndex = 0;
			this.textValue.DragDrop += new DragEventHandler(this.textValue_DragDrop);
			this.textValue.DragEnter += new DragEventHandler(this.textValue_DragEnter);
			// 
			// buttonPicker
			// 
			this.buttonPicker.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonPicker.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.buttonPicker.Location = new Point(118, 3);
			this.buttonPicker.Name = "buttonPicker";
			this.buttonPicker.Size = new Size(17, 14);
			this.buttonPicker.TabIndex = 1;
			this.buttonPicker.Text = "<";
			this.buttonPicker.TextAlign = ContentAlignment.TopCenter;
			this.buttonPicker.UseVisualStyleBackColor = true;
			this.buttonPicker.Click += new EventHandler(this.buttonPicker_Click);
			// 
			// MiniPickerControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.buttonPicker);
			this.Controls.Add(this.textValue);
			this.Name = this.GetType().Name;
			this.Size = new Size(138, 19);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

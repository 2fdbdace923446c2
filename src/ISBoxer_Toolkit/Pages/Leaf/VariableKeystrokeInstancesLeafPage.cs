/*
 * Keeps one row control per Variable Keystroke value in a top-down panel. The
 * VariableKeystrokeInstances property links the rows to the data: its setter rebuilds the rows
 * from new instances made from a list, and its getter collects the rows' instances in panel order,
 * skipping unnamed ones. ResetChanges and ApplyChanges pass that property to and from Owner. Rows
 * come from the Add button (blank), from a dropped Variable Keystroke (name filled in) or from the
 * setter, and each row removes and disposes itself through its OnDelete event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;

namespace ISBoxer_Toolkit.Pages.Leaf
{
	/// <summary>
	/// Lists the values that one Character, Character Set or Slot gives to Variable Keystrokes, one
	/// row each. The rows edit copies; nothing reaches the owner until ApplyChanges or Finish.
	/// A Variable Keystroke dragged from the main tree adds a row for it.
	/// </summary>
	public class VariableKeystrokeInstancesLeafPage : EditorPageBase
	{
		private IContainer components;
		private Label labelVariableKeystrokes;
		private Button buttonAdd;
		private FlowLayoutPanel panelInstances;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IVariableKeystrokeInstances Owner { get; private set; }

		/// <summary>
		/// Used where the page is part of another page; SetCharacter gives it its owner.
		/// </summary>
		public VariableKeystrokeInstancesLeafPage()
		{
			InitializeComponent();
			labelVariableKeystrokes.Text = Localizers.Terms.VariableKeystrokes;
			// AllowDrop is what lets OnDragEnter and OnDragDrop run for this page.
			AllowDrop = true;
		}

		public VariableKeystrokeInstancesLeafPage(Character character)
			: this()
		{
			// Only this constructor adds the Undo and Apply menu.
			AddUndoApplyMenu();
			SetCharacter(character);
		}

		public void SetCharacter(IVariableKeystrokeInstances owner)
		{
			Owner = owner;
			// A new owner replaces all rows, dropping any unapplied ones.
			ResetChanges();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<VariableKeystrokeInstance> VariableKeystrokeInstances
		{
			get
			{
				List<VariableKeystrokeInstance> list = new List<VariableKeystrokeInstance>();
				foreach (Control c in panelInstances.Controls)
				{
					VariableKeystrokeInstanceControl row = c as VariableKeystrokeInstanceControl;
					// A row whose Variable Keystroke was never picked holds nothing to store.
					if (row == null || string.IsNullOrEmpty(row.VariableKeystrokeInstance.Name)) continue;
					list.Add(row.VariableKeystrokeInstance);
				}
				return list;
			}
			set
			{
				panelInstances.Controls.Clear();
				if (value == null) return;
				foreach (VariableKeystrokeInstance vki in value)
				{
					// Each row gets a new instance built from the given one, so the rows do not
					// edit the Owner's list before ApplyChanges.
					AddInstance(new VariableKeystrokeInstance(vki));
				}
			}
		}

		void AddInstance(VariableKeystrokeInstance vki)
		{
			VariableKeystrokeInstanceControl row = new VariableKeystrokeInstanceControl(vki);
			// Rows are 8 narrower than the panel's client area, so a client width of 494 gives
			// rows of 486.
			row.Width = panelInstances.ClientSize.Width - 8;
			row.OnDelete += new EventHandler(row_OnDelete);
			panelInstances.Controls.Add(row);
		}

		void row_OnDelete(object sender, EventArgs e)
		{
			Control row = sender as Control;
			if (row == null) return;
			panelInstances.Controls.Remove(row);
			row.Dispose();
		}

		void buttonAdd_Click(object sender, EventArgs e)
		{
			AddInstance(new VariableKeystrokeInstance());
		}

		void panelInstances_Resize(object sender, EventArgs e)
		{
			foreach (Control c in panelInstances.Controls)
			{
				// The same 8 margin is kept when the panel is resized.
				c.Width = panelInstances.ClientSize.Width - 8;
			}
		}

		protected override void OnDragEnter(DragEventArgs e)
		{
			base.OnDragEnter(e);
			// Only a VariableKeystroke payload gets Copy; anything else gets None, so it is not
			// dropped.
			e.Effect = e.Data.GetDataPresent(typeof(VariableKeystroke)) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			VariableKeystroke vk = e.Data.GetData(typeof(VariableKeystroke)) as VariableKeystroke;
			if (vk == null) return;
			// Only the dropped keystroke's name is taken; the rest of the row starts blank.
			AddInstance(new VariableKeystrokeInstance() { Name = vk.Name });
		}

		public override void ResetChanges()
		{
			VariableKeystrokeInstances = Owner == null ? null : Owner.VariableKeystrokeInstances;
		}

		public override void ApplyChanges()
		{
			// Without an owner nothing is written.
			if (Owner == null) return;
			Owner.VariableKeystrokeInstances = VariableKeystrokeInstances;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			labelVariableKeystrokes = new Label();
			buttonAdd = new Button();
			panelInstances = new FlowLayoutPanel();
			SuspendLayout();

			labelVariableKeystrokes.AutoSize = true;
			labelVariableKeystrokes.Location = new Point(3, 8);
			labelVariableKeystrokes.Name = "labelVariableKeystrokes";
			labelVariableKeystrokes.TabIndex = 0;
			labelVariableKeystrokes.Text = "Variable Keystrokes";

			buttonAdd.Location = new Point(150, 3);
			buttonAdd.Name = "buttonAdd";
			buttonAdd.Size = new Size(75, 23);
			buttonAdd.TabIndex = 1;
			buttonAdd.Text = "Add";
			buttonAdd.UseVisualStyleBackColor = true;
			buttonAdd.Click += new EventHandler(buttonAdd_Click);

			panelInstances.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panelInstances.AutoScroll = true;
			panelInstances.FlowDirection = FlowDirection.TopDown;
			panelInstances.Location = new Point(3, 32);
			panelInstances.Name = "panelInstances";
			panelInstances.Size = new Size(494, 265);
			panelInstances.TabIndex = 2;
			panelInstances.WrapContents = false;
			panelInstances.Resize += new EventHandler(panelInstances_Resize);

			AutoScaleDimensions = new SizeF(6F, 13F);
			Controls.Add(panelInstances);
			Controls.Add(buttonAdd);
			Controls.Add(labelVariableKeystrokes);
			Name = "VariableKeystrokeInstancesLeafPage";
			Size = new Size(500, 300);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

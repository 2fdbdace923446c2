/*
 * Edits one VariableKeystrokeInstance as a row made of a combo of the profile's variable keystroke
 * names, an "is now" label and a hotkey control, and writes each change straight back to the
 * instance. The delete button only raises OnDelete with null event args; removing the row is up to
 * the handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls {
	public class VariableKeystrokeInstanceControl : UserControl {
		private IContainer components;
		private Button buttonDelete;
		private TableLayoutPanel tableLayoutPanel1;
		private Label label1;
		private ComboBox comboVariableKeystroke;
		private HotkeyControl hotkeyMapping;

		public VariableKeystrokeInstanceControl(VariableKeystrokeInstance vki) {
			// Stored before InitializeComponent hooks the combo handlers, which write to this
			// instance whenever the combo changes, including during RefreshVariableKeystrokes.
			this.VariableKeystrokeInstance = vki;
			this.InitializeComponent();
			this.hotkeyMapping.FullHotkey = this.VariableKeystrokeInstance.Combo;
			this.hotkeyMapping.HotkeyChanged += new EventHandler(hotkeyMapping_HotkeyChanged);
			RefreshVariableKeystrokes(this.VariableKeystrokeInstance.Name);
		}

		public VariableKeystrokeInstance VariableKeystrokeInstance { get; private set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VariableKeystroke SelectedVariableKeystroke {
			get {
				return comboVariableKeystroke.SelectedItem as VariableKeystroke;
			}
			set {
				if(value == null) {
					RefreshVariableKeystrokes(string.Empty);
					return;
				}
				RefreshVariableKeystrokes(value.Name);
			}
		}

		/// <summary>
		/// Rebuilds the list from Program.ToolkitProfile and selects the entry named select, or the
		/// last such entry if names repeat. A non-empty name the profile lacks gets a new
		/// VariableKeystroke added and selected, so the name is kept; an empty name leaves nothing
		/// selected. Clearing and reselecting fire the combo handlers, which copy the combo text
		/// into the instance Name along the way.
		/// </summary>
		private void RefreshVariableKeystrokes(string select) {
			comboVariableKeystroke.SelectedIndex = -1;
			comboVariableKeystroke.Items.Clear();
			bool found = false;
			foreach(var vk in Program.ToolkitProfile.VariableKeystrokes) {
				var index = comboVariableKeystroke.Items.Add(vk);
				if(vk.Name == select) {
					comboVariableKeystroke.SelectedIndex = index;
					found = true;
				}
			}
			if(!found && !string.IsNullOrEmpty(select)) {
				var vk = new VariableKeystroke() { Name = select };
				var index = comboVariableKeystroke.Items.Add(vk);
				comboVariableKeystroke.SelectedIndex = index;
				found = true;
			}

		}

		public ComboBox ComboBox {
			get { return this.comboVariableKeystroke; }
		}
		public string SelectedVariableKeystrokeString {
			get {
				return comboVariableKeystroke.Text;
			}
			set {
				if(string.IsNullOrEmpty(value)) {
					SelectedVariableKeystroke = null;
					return;
				}
				// A name the profile lacks is selected as a stand-alone entry, as
				// RefreshVariableKeystrokes does.
				SelectedVariableKeystroke = Program.ToolkitProfile.FindVariableKeystroke(value) ?? new VariableKeystroke() { Name = value };
				comboVariableKeystroke.Text = value;
			}
		}

		private void hotkeyMapping_HotkeyChanged(object sender, EventArgs e) {
			VariableKeystrokeInstance.Combo = hotkeyMapping.FullHotkey;
		}

		public event EventHandler OnDelete;

		private void buttonDelete_Click(object sender, EventArgs e) {
			if(this.OnDelete!=null) {
				this.OnDelete(this, null);
			}
		}

		/// <summary>
		/// Hooked to both SelectedIndexChanged and TextChanged, so a typed name is written to the
		/// instance as well as a picked one.
		/// </summary>
		private void comboVariableKeystroke_SelectedIndexChanged(object sender, EventArgs e) {
			this.VariableKeystrokeInstance.Name = this.SelectedVariableKeystrokeString;
		}

		protected override void Dispose(bool disposing) {
			if(disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.buttonDelete = new Button();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.hotkeyMapping = new HotkeyControl();
			this.label1 = new Label();
			this.comboVariableKeystroke = new ComboBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonDelete
			// 
			this.buttonDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonDelete.Location = new Point(458, 2);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new Size(18, 21);
			this.buttonDelete.TabIndex = 13;
			this.buttonDelete.Text = "x";
			this.buttonDelete.TextAlign = ContentAlignment.TopLeft;
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.hotkeyMapping, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.comboVariableKeystroke, 0, 0);
			this.tableLayoutPanel1.Location = new Point(3, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new Size(454, 26);
			this.tableLayoutPanel1.TabIndex = 12;
			// 
			// hotkeyMapping
			// 
			this.hotkeyMapping.AllowInputDevices = false;
			this.hotkeyMapping.AllowRightModifiers = true;
			this.hotkeyMapping.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.hotkeyMapping.Location = new Point(251, 3);
			this.hotkeyMapping.Name = "hotkeyMapping";
			this.hotkeyMapping.Size = new Size(200, 20);
			this.hotkeyMapping.TabIndex = 6;
			this.hotkeyMapping.TextBackColor = SystemColors.Control;
			this.hotkeyMapping.Tooltip = null;
			this.hotkeyMapping.YesNo_WarningBeforeChanging = null;
			// 
			// label1
			// 
			this.label1.Location = new Point(208, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(37, 26);
			this.label1.TabIndex = 2;
			this.label1.Text = "is now";
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// comboVariableKeystroke
			// 
			this.comboVariableKeystroke.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.comboVariableKeystroke.FormattingEnabled = true;
			this.comboVariableKeystroke.Location = new Point(3, 3);
			this.comboVariableKeystroke.Name = "comboVariableKeystroke";
			this.comboVariableKeystroke.Size = new Size(199, 21);
			this.comboVariableKeystroke.TabIndex = 3;
			this.comboVariableKeystroke.SelectedIndexChanged += new EventHandler(this.comboVariableKeystroke_SelectedIndexChanged);
			this.comboVariableKeystroke.TextChanged += new EventHandler(this.comboVariableKeystroke_SelectedIndexChanged);
			// 
			// VariableKeystrokeInstanceControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "VariableKeystrokeInstanceControl";
			this.Size = new Size(478, 27);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.Controls
{
	/// <summary>
	/// One click action of a Click Bar button: which click (button and modifiers) it answers,
	/// the Mapped Key it executes and on which target, and a button to delete it.
	/// </summary>
	public class ClickBarActionView : UserControl
	{
		private IContainer components = null;
		private Label labelClick;
		private MiniTargetMappedKeyControl mappedKeyControl;
		private Button buttonDelete;

		public ClickBarActionView(ClickBar.ClickAction action)
		{
			this.InitializeComponent();
			this.ClickAction = action;
		}

		private ClickBar.ClickAction _ClickAction;
		/// <summary>
		/// The action shown. Its Mapped Key action is edited in place.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ClickBar.ClickAction ClickAction
		{
			get { return this._ClickAction; }
			set
			{
				this._ClickAction = value;
				if (value == null)
				{
					this.labelClick.Text = string.Empty;
					this.mappedKeyControl.MappedKeyExecuteAction = null;
					return;
				}
				string text = string.Empty;
				if ((value.Modifiers & ISKeyCombo.ModifierKeys.Ctrl) != 0) text += "Ctrl+";
				if ((value.Modifiers & ISKeyCombo.ModifierKeys.Shift) != 0) text += "Shift+";
				if ((value.Modifiers & ISKeyCombo.ModifierKeys.Alt) != 0) text += "Alt+";
				text += value.LeftRight.ToString() + " Click";
				this.labelClick.Text = text;
				// A null action is replaced by the control with a new one, which is stored back so
				// that edits reach the Click Bar.
				this.mappedKeyControl.MappedKeyExecuteAction = value.Action;
				value.Action = this.mappedKeyControl.MappedKeyExecuteAction;
			}
		}

		/// <summary>
		/// Raised by the delete button; the owner removes the view and the action.
		/// </summary>
		public event EventHandler OnDelete;

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			if (this.OnDelete != null)
				this.OnDelete(this, EventArgs.Empty);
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
			this.labelClick = new Label();
			this.mappedKeyControl = new MiniTargetMappedKeyControl();
			this.buttonDelete = new Button();
			this.SuspendLayout();
			// 
			// labelClick
			// 
			this.labelClick.Location = new Point(3, 5);
			this.labelClick.Name = "labelClick";
			this.labelClick.Size = new Size(110, 13);
			this.labelClick.TabIndex = 0;
			// 
			// mappedKeyControl
			// 
			this.mappedKeyControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.mappedKeyControl.Location = new Point(116, 2);
			this.mappedKeyControl.Name = "mappedKeyControl";
			this.mappedKeyControl.Size = new Size(160, 19);
			this.mappedKeyControl.TabIndex = 1;
			// 
			// buttonDelete
			// 
			this.buttonDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonDelete.Location = new Point(280, 1);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new Size(18, 21);
			this.buttonDelete.TabIndex = 2;
			this.buttonDelete.Text = "x";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			// 
			// ClickBarActionView
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.mappedKeyControl);
			this.Controls.Add(this.labelClick);
			this.Name = "ClickBarActionView";
			this.Size = new Size(300, 24);
			this.ResumeLayout(false);
		}
	}
}

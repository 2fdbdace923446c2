/*
 * Edits one ClickBar: its grid and cell sizes, and, for the selected cell's button, the name,
 * text, tooltip, click-through flag, background color or image, text style, click actions and
 * mouseover action. The numeric boxes push sizes into clickBarView1 at once. Most button fields
 * stay in the form until ApplyActions copies them to the button of the cell held in SelectedCell.
 * OnCellClicked drives the flow: a move to a new cell applies the old cell's fields and then
 * ResetActions loads the new one, while a second click on the same cell binds or re-selects a
 * click action. ApplyChanges writes the selected button, the grid sizes and the view's Buttons
 * list back to ClickBar, and ResetChanges reloads the form from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Utils;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Pages.Leaf;

namespace ISBoxer_Toolkit.Pages.Leaf {

	/// <summary>
	/// Grid-size edits change clickBarView1 right away but reach ClickBar only when ApplyChanges
	/// writes them back.
	/// </summary>
	public class ClickBarButtonsLeafPage : ISBoxerPageBase {

		/// <summary>
		/// The bar passed to the constructor. ResetChanges reads from it and ApplyChanges writes
		/// into it.
		/// </summary>
		public ClickBar ClickBar { get; private set; }
		/// <summary>
		/// This page's own record of the selected cell, which can lag clickBarView1.SelectedCell.
		/// OnCellClicked compares the two to spot a new selection, and ApplyActions writes into
		/// this one.
		/// </summary>
		ClickBarViewCell SelectedCell = null;
		/// <summary>
		/// The action view last given the FixedSingle highlight. Its border is set back to Fixed3D
		/// when the next binding click is handled.
		/// </summary>
		ClickBarActionView SelectedActionView = null;
		public ClickBarButtonsLeafPage(ClickBar cbar) {
			ClickBar = cbar;
			InitializeComponent();

			// The view gets the bar before ResetChanges runs, so the sizes pushed by the numeric
			// boxes apply to this bar's grid.
			clickBarView1.ClickBar = cbar;
			clickBarView1.OnCellClicked += OnCellClicked;

			// This runs after the view is wired so the size events reach it. No cell is selected
			// yet, so the per-button fields start disabled.
			ResetChanges();

			// Action views created before this line get their width from AddAction. This handler
			// keeps them sized afterwards.
			clickActionsPanel.Resize += new EventHandler(clickActionsPanel_Resize);
		}

		/// <summary>
		/// Drops unapplied edits by reloading the sizes and the selected button from the model.
		/// </summary>
		void OnUndo(object sender, EventArgs e) {
			ResetChanges();
		}
		void OnApply(object sender, EventArgs e) {
			ApplyChanges();
		}

		/// <summary>
		/// Removes only the views. The button's ClickActions list is left as it is.
		/// </summary>
		void ClearActions() {
			clickActionsPanel.Controls.Clear();
		}
		/// <summary>
		/// Loads the form from clickBarView1.SelectedCell, not from the SelectedCell field. With no
		/// cell or an empty cell, every per-button control is cleared and disabled, and the actions
		/// panel stays empty.
		/// </summary>
		void ResetActions() {
			ClearActions();

			ClickBarViewCell bcell = clickBarView1.SelectedCell;

			if (bcell == null || bcell.Button == null) {
				textButtonName.Text = string.Empty;
				textButtonName.Enabled = false;
				textButtonText.Text = string.Empty;
				textButtonText.Enabled = false;
				textButtonTooltip.Text = string.Empty;
				textButtonTooltip.Enabled = false;
				
				checkClickThru.Enabled = false;
				checkTextStyle.Enabled = false;
				colorButtonBackground.Enabled = false;
				clickBarImageSelectCombo1.Enabled = false;
				checkImage.Enabled = false;
				textStylePicker1.Enabled = false;
				buttonCopy.Enabled = false;
				buttonPaste.Enabled = false;

				miniMappedKeyControl1.Enabled = false;

				return;
			}
			miniMappedKeyControl1.Enabled = true;

			textButtonName.Enabled = true;
			textButtonText.Enabled = true;
			textButtonTooltip.Enabled = true;
			colorButtonBackground.Enabled = true;
			clickBarImageSelectCombo1.Enabled = true;
			checkImage.Enabled = true;
			buttonCopy.Enabled = true;
			checkClickThru.Enabled = true;
			buttonPaste.Enabled = true;


			ClickBar.Button b = bcell.Button;


			// Text style only applies to a button that has text. Null or empty text unchecks the
			// box and locks the picker.
			bool hastext = !string.IsNullOrEmpty(b.Text);

			if (!hastext) {
				checkTextStyle.Enabled = false;
				checkTextStyle.Checked = false;
				textStylePicker1.Enabled = false;
			} else {
				TextStyle = b.TextStyle;
				checkTextStyle.Enabled = true;
				textStylePicker1.Enabled = checkTextStyle.Checked;
			}




			// When a value differs from the current text, this assignment raises
			// textButtonText_TextChanged, which sets the preview text and the Text Style box's
			// enabled state again.
			textButtonName.Text = b.Name;
			textButtonText.Text = b.Text;
			textButtonTooltip.Text = b.Tooltip;

			checkClickThru.Checked = b.ClickThrough;

			// BackgroundColor is made non-null here so that later reads and writes of its Color
			// can skip the null check.
			if(b.BackgroundColor == null) b.BackgroundColor = new ARGBColor();
			colorButtonBackground.BackColor = b.BackgroundColor.Color;

			// The Image box is checked only when the stored reference is present and valid, so
			// ApplyActions keeps the image only if the user leaves it checked.
			if (ImageLooseRef.IsNullOrInvalid(b.BackgroundImage)) {
				checkImage.Checked = false;
			} else {
				checkImage.Checked = true;
			}
			clickBarImageSelectCombo1.RefreshImages(b.BackgroundImage);



			// The cell is refreshed after the form is loaded so that it shows the button's current
			// text.
			bcell.UpdateText();

			// One view is added per stored action, in list order. A null list leaves the panel
			// empty.
			if (b.ClickActions != null) {
				foreach (ClickBar.ClickAction ca in b.ClickActions) {
					AddAction(ca);
				}
			}

			// Clearing the control here stops the previous button's mouseover action from showing
			// for this button.
			if(b.MouseOverAction != null && b.MouseOverAction.Action != null) {
				miniMappedKeyControl1.MappedKeyExecuteAction = b.MouseOverAction.Action;
			} else {
				miniMappedKeyControl1.MappedKeyExecuteAction = null;
			}
		}

		/// <summary>
		/// Hidden keeps the designer from writing this property into InitializeComponent.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ClickBar.TextStyle TextStyle {
			get {
				// A disabled or unchecked Text Style box yields null, so buttons without text
				// store no style.
				if (!checkTextStyle.Enabled || checkTextStyle.Checked == false) return null;
				return textStylePicker1.TextStyle;
			}
			set {
				if (value == null) {
                    checkTextStyle.Checked = false;
					textStylePicker1.Enabled = false;
				} else {
                    checkTextStyle.Checked = true;
                    textStylePicker1.Enabled = true;
                    textStylePicker1.TextStyle = value;
				}
			}
		}


		/// <summary>
		/// Writes the form fields into the button of the SelectedCell field and refreshes that
		/// cell's color, image and text. It does nothing when no button is selected.
		/// </summary>
		void ApplyActions() {

			ClickBarViewCell bcell = SelectedCell;
			if (bcell == null || bcell.Button == null) return;

			ClickBar.Button b = bcell.Button;
			// FindButton looks up the bar by name. A match that is b itself means the name is
			// unchanged, so it is accepted.
			ClickBar.Button test = ClickBar.FindButton(textButtonName.Text);
			// On a name clash the old name is kept, but the remaining fields below are still
			// applied.
			if (test != null && test != b) {
				MessageBox.Show("A different button named "+ textButtonName.Text + " already exists in this Click Bar");
			} else {
				b.Name = textButtonName.Text;
			}

			b.Tooltip = textButtonTooltip.Text;
			b.Text = textButtonText.Text;
			// Gets null when the Text Style box is unchecked or disabled, which clears any stored
			// style.
			b.TextStyle = TextStyle;
			b.ClickThrough = checkClickThru.Checked;
			
			if(b.BackgroundColor == null) b.BackgroundColor = new ARGBColor();
			b.BackgroundColor.Color = colorButtonBackground.BackColor;


			// An image is kept only when the box is checked and the combo has a selection.
			// Otherwise both the model and the cell lose their image.
			if (checkImage.Checked && clickBarImageSelectCombo1.SelectedImage != null) {
				b.BackgroundImage = clickBarImageSelectCombo1.SelectedImage;
				// If the image file fails to load, the cell shows no image while the button keeps
				// its image reference.
				try {
					ClickBar.Image i = b.BackgroundImage.Image;
					// The old bitmap is disposed only after the new file has loaded and been
					// assigned.
					System.Drawing.Image old = bcell.BackgroundImage;
					bcell.BackgroundImage = System.Drawing.Image.FromFile(i.Filename);
					if (old != null) old.Dispose();
				} catch {
					bcell.BackgroundImage = null;
				}
			} else {
				b.BackgroundImage = null;
				bcell.BackgroundImage = null;
			}
			
			// The cell shows the same color that was written to the model above.
			bcell.BackColor = colorButtonBackground.BackColor;



			bcell.UpdateText();

			// The mouseover action is always replaced, even when the control holds no action.
			b.MouseOverAction = new ClickBar.ClickAction() { Action = miniMappedKeyControl1.MappedKeyExecuteAction };

		}

		void clickActionsPanel_Resize(object sender, EventArgs e) {
			// This keeps every action view 25 pixels narrower than the panel. AddAction uses the
			// same offset, so both must change together.
			foreach (ClickBarActionView cbav in clickActionsPanel.Controls) cbav.Width = this.clickActionsPanel.Width - 25;
		}

		/// <summary>
		/// Creates a view bound to the given action, hooks its delete event, appends it and scrolls
		/// it into view. It does not touch the button's ClickActions list: ResetActions passes
		/// actions already stored there, and OnCellClicked adds new ones itself. The returned view
		/// lets the caller highlight it.
		/// </summary>
		ClickBarActionView AddAction(ClickBar.ClickAction action) {
			ClickBarActionView ca = new ClickBarActionView(action) {
				Width = this.clickActionsPanel.Width - 25
			};
			ca.OnDelete += cbav_OnDelete;
			clickActionsPanel.Controls.Add(ca);
			clickActionsPanel.ResumeLayout();
			clickActionsPanel.ScrollControlIntoView(ca);
			return ca;
		}

		/// <summary>
		/// Raised by a ClickBarActionView's delete. A sender of any other type is ignored.
		/// </summary>
		void cbav_OnDelete(object sender, EventArgs e) {
			ClickBarActionView cbav = sender as ClickBarActionView;
			if (cbav == null) return;

			

			clickActionsPanel.Controls.Remove(cbav);

			// The view is always removed. The model list only changes while a button is selected.
			if (SelectedCell == null || SelectedCell.Button == null || SelectedCell.Button.ClickActions == null) return;
			// List.Remove matches by reference here, so only the exact action instance behind the
			// view is dropped.
			SelectedCell.Button.ClickActions.Remove(cbav.ClickAction);
		}


		public override void ResetChanges() {
			// Setting these values fires ValueChanged, which pushes the sizes into clickBarView1.
			// Stored values must stay within the controls' ranges: 0 to 100 for rows and columns
			// by default, 0 to 4096 for cell sizes. Otherwise the assignment throws.
			numericCellWidth.Value = ClickBar.ColumnWidth;
			numericCellHeight.Value = ClickBar.RowHeight;

			numericRows.Value = ClickBar.Rows;
			numericColumns.Value = ClickBar.Columns;

			ResetActions();
		}
		/// <summary>
		/// The numeric boxes keep the default minimum of 0 and no decimal places, so these casts to
		/// uint get whole, non-negative values.
		/// </summary>
		public override void ApplyChanges() {
			// The selected cell's edits go in first, so Buttons below already includes them.
			ApplyActions();

			ClickBar.Columns = (uint)numericColumns.Value;
			ClickBar.Rows = (uint)numericRows.Value;

			ClickBar.RowHeight = (uint)numericCellHeight.Value;
			ClickBar.ColumnWidth = (uint)numericCellWidth.Value;

			// The view's button list replaces the bar's, taking in the buttons edited above.
			ClickBar.Buttons = clickBarView1.Buttons;
		}



		public override bool Finish() {
			// Changes are written only if the base page agrees to finish.
			if (!base.Finish()) return false;
			ApplyChanges();
			return true;
		}

		/// <summary>
		/// Empty body.
		/// </summary>
		void UpdateRows() {

		}
		void UpdateColumns() {

		}

		/// <summary>
		/// These four handlers also run when ResetChanges sets the values, so loading the model
		/// resizes the view as well.
		/// </summary>
		void numericRows_ValueChanged(object sender, EventArgs e) {
			clickBarView1.Rows = (uint)numericRows.Value;
		}

		void numericColumns_ValueChanged(object sender, EventArgs e) {
			clickBarView1.Columns = (uint)numericColumns.Value;
		}

		void numericCellWidth_ValueChanged(object sender, EventArgs e) {
			clickBarView1.ColumnWidth = (uint)numericCellWidth.Value;
		}

		void numericCellHeight_ValueChanged(object sender, EventArgs e) {
			clickBarView1.RowHeight = (uint)numericCellHeight.Value;
		}

		/// <summary>
		/// Raised by clickBarView1 for a mouse click on a cell. It expects the view to have updated
		/// its SelectedCell before raising the event.
		/// </summary>
		void OnCellClicked(object sender, MouseEventArgs e) {
			// A click on a different cell only changes the selection. A click on the already
			// selected cell records a mouse binding.
			if (clickBarView1.SelectedCell != this.SelectedCell) {
				if (this.SelectedCell != null) {
					this.SelectedCell.BorderStyle = BorderStyle.FixedSingle;
					// The previous cell is saved before SelectedCell moves on. ApplyActions writes
					// the form fields into SelectedCell, and the fields still hold that cell's
					// values here.
					ApplyActions();
				}

				// SelectedCell can become null here when the view reports no selection.
				// ResetActions then disables the fields.
				this.SelectedCell = clickBarView1.SelectedCell;
				if (SelectedCell != null) {
					this.SelectedCell.BorderStyle = BorderStyle.Fixed3D;
				}
				// Loads the newly selected cell's button into the form and rebuilds the action
				// views.
				ResetActions();

				return;
			}

			// An empty cell has no button to bind, so the click is ignored.
			if (SelectedCell.Button == null) return;
			ClickBar.ClickType ct = new ClickBar.ClickType();
			// A negative GetAsyncKeyState result means the key is down while this click is
			// handled. Each branch ORs in the modifier it names, so Alt+Ctrl together record both.
			if (ISKey.GetAsyncKeyState(18) < 0) {
				ct.Modifiers |= ISKeyCombo.ModifierKeys.Alt;
			}
			if (ISKey.GetAsyncKeyState(16) < 0) {
				ct.Modifiers |= ISKeyCombo.ModifierKeys.Shift;
			}
			if (ISKey.GetAsyncKeyState(17) < 0) {
				ct.Modifiers |= ISKeyCombo.ModifierKeys.Ctrl;
			}

			switch (e.Button) {
				case MouseButtons.Left: ct.LeftRight = ClickBar.LeftRight.Left; break;
				case MouseButtons.Right: ct.LeftRight = ClickBar.LeftRight.Right; break;
				// Only left and right clicks can be bound. Any other button exits before an action
				// is looked up or created.
				default: return;
			}
            

            // FindAction searches the button for an action with this button and modifier
            // combination. It returns null when none exists.
            ClickBar.ClickAction ca = SelectedCell.Button.FindAction(ct);

			// Action views use the reverse of the cell borders: FixedSingle marks the selected
			// view and Fixed3D the rest.
			if (SelectedActionView != null) {
				SelectedActionView.BorderStyle = BorderStyle.Fixed3D;
			}

			// Each button, modifier and button combination has at most one action. A repeat click
			// re-selects the existing view instead of adding a duplicate.
			if (ca == null) {
				ca = new ClickBar.ClickAction() {
					LeftRight = ct.LeftRight,
					Modifiers = ct.Modifiers,
				};
				// ClickActions may be null on a button that has never been bound, so the list is
				// created on first use.
				if (SelectedCell.Button.ClickActions == null) {
					SelectedCell.Button.ClickActions = new List<ClickBar.ClickAction>();
				}
                SelectedCell.Button.ClickActions.Add(ca);
				
				ClickBarActionView cbav = AddAction(ca);
                cbav.BorderStyle = BorderStyle.FixedSingle;
				SelectedActionView = cbav;
			} else {
				ClickBarActionView cbav = FindClickBarActionView(ca);
				clickActionsPanel.ScrollControlIntoView(cbav);
				cbav.BorderStyle = BorderStyle.FixedSingle;
				SelectedActionView = cbav;
			}
		}

		/// <summary>
		/// Returns null when no view holds this action.
		/// </summary>
		ClickBarActionView FindClickBarActionView(ClickBar.ClickAction ca) {
			// Matching is by reference, so only the exact ClickAction object from the button's
			// list finds its view.
			foreach (ClickBarActionView cbav in clickActionsPanel.Controls) {
				if (cbav.ClickAction == ca) return cbav;
			}
			return null;
		}



		void tableLayoutPanel_MouseClick(object sender, MouseEventArgs e) {
		}




		#region DISPLAY SETTINGS


		/// <summary>
		/// Opens a color picker seeded with the button's color. Cancel changes nothing. OK writes
		/// the model and the color box at once, without waiting for ApplyChanges.
		/// </summary>
		void colorButtonBackground_MouseClick(object sender, MouseEventArgs e) {
			if (SelectedCell == null) return;
			if (SelectedCell.Button == null) return;

			ARGBColor c = SelectedCell.Button.BackgroundColor;
			if (c == null) c = new ARGBColor();

			ARGBColorPicker cp = new ARGBColorPicker() {
				Color = c.Color,
			};
			if (cp.ShowDialog() != DialogResult.OK) return;

			// This relies on BackgroundColor being non-null, which ResetActions ensures when it
			// loads a button.
			SelectedCell.Button.BackgroundColor.Color = cp.Color;
			colorButtonBackground.BackColor = cp.Color;

		}

		/// <summary>
		/// When enabled, the picker follows the box: checked enables styling and unchecked disables
		/// it.
		/// </summary>
		void checkTextStyle_CheckedChanged(object sender, EventArgs e) {
			// A disabled checkbox leaves the picker alone, because ResetActions and the text
			// handler set the picker state themselves.
			if (!checkTextStyle.Enabled) return;
			textStylePicker1.Enabled = checkTextStyle.Checked;
		}

		/// <summary>
		/// Non-empty text is used as the style preview and unlocks the Text Style box. The picker
		/// is enabled only if that box is already checked.
		/// </summary>
		void textButtonText_TextChanged(object sender, EventArgs e) {
			bool hastext = !string.IsNullOrEmpty(textButtonText.Text);

			if (hastext) {
				textStylePicker1.PreviewText = textButtonText.Text;
				checkTextStyle.Enabled = true;
				textStylePicker1.Enabled = checkTextStyle.Checked;
				return;
			}

			// Clearing the text disables styling and restores the default preview string.
			checkTextStyle.Enabled = false;
			textStylePicker1.Enabled = false;
			textStylePicker1.PreviewText = "ABC abc";
		}



		/// <summary>
		/// Does nothing without a selected button. Otherwise it serializes the whole selected
		/// button through Box, which buttonPaste_Click reads back.
		/// </summary>
		void buttonCopy_Click(object sender, EventArgs e) {
			if (SelectedCell == null) return;
			if (SelectedCell.Button == null) return;
			// Pending edits are saved first, so the clipboard holds what the form shows.
			ApplyChanges();
			// ApplyChanges also commits the grid sizes and the button list to ClickBar, not just
			// this button.
			Clipboard.SetText(Box.BoxObject(SelectedCell.Button).Serialize());
		}
		void buttonPaste_Click(object sender, EventArgs e) {
			if (SelectedCell == null) return;
			if (SelectedCell.Button == null) return;
			// Box.Deserialize can return null, and the check below covers that.
			Box b = Box.Deserialize(Clipboard.GetText());
			// Only a serialized ClickBar.Button is accepted. Any other clipboard text is ignored.
			if (b != null && b.Type == typeof(ClickBar.Button)) {
				// The pasted values are copied into the existing Button object, so the cell keeps
				// its own instance.
				SelectedCell.Button.Copy(b.UnboxObject<ClickBar.Button>());
				// The pasted name is replaced with a 1-based position to avoid copying the
				// source's name. Row 0, column 2 gives "Button 1,3".
				SelectedCell.Button.Name = "Button " + (SelectedCell.Row + 1) + "," + (SelectedCell.Column + 1);
				// Reloading from the model discards any unapplied grid-size edits.
				ResetChanges();
			}
		}

		#endregion







		/// <summary>
		/// Disposes the designer's component container when it exists and then lets the base class
		/// dispose the child controls.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

				#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent() {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.clickBarView1 = new ISBoxer_Toolkit.Controls.ClickBarView();
            this.numericRows = new System.Windows.Forms.NumericUpDown();
            this.numericColumns = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label4 = new System.Windows.Forms.Label();
            this.numericCellWidth = new System.Windows.Forms.NumericUpDown();
            this.numericCellHeight = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.clickActionsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.miniMappedKeyControl1 = new ISBoxer_Toolkit.Controls.MiniTargetMappedKeyControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkClickThru = new System.Windows.Forms.CheckBox();
            this.textButtonTooltip = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonPaste = new System.Windows.Forms.Button();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkTextStyle = new System.Windows.Forms.CheckBox();
            this.textStylePicker1 = new ISBoxer_Toolkit.Controls.TextStylePicker();
            this.clickBarImageSelectCombo1 = new ISBoxer_Toolkit.Controls.ClickBarImageSelectCombo();
            this.checkImage = new System.Windows.Forms.CheckBox();
            this.textButtonText = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.colorButtonBackground = new ISBoxer_Toolkit.Controls.ColorBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textButtonName = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericColumns)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericCellWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCellHeight)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Black;
            this.flowLayoutPanel1.Controls.Add(this.clickBarView1);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 65);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(255, 289);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // clickBarView1
            // 
            this.clickBarView1.BackColor = System.Drawing.Color.DimGray;
            this.clickBarView1.Location = new System.Drawing.Point(3, 3);
            this.clickBarView1.Name = "clickBarView1";
            this.clickBarView1.SelectedCell = null;
            this.clickBarView1.Size = new System.Drawing.Size(150, 150);
            this.clickBarView1.TabIndex = 0;
            // 
            // numericRows
            // 
            this.numericRows.Location = new System.Drawing.Point(107, 4);
            this.numericRows.Name = "numericRows";
            this.numericRows.Size = new System.Drawing.Size(51, 20);
            this.numericRows.TabIndex = 1;
            this.numericRows.ValueChanged += new System.EventHandler(this.numericRows_ValueChanged);
            // 
            // numericColumns
            // 
            this.numericColumns.Location = new System.Drawing.Point(182, 4);
            this.numericColumns.Name = "numericColumns";
            this.numericColumns.Size = new System.Drawing.Size(51, 20);
            this.numericColumns.TabIndex = 2;
            this.numericColumns.ValueChanged += new System.EventHandler(this.numericColumns_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(164, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(12, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "x";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Location = new System.Drawing.Point(6, 6);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            this.splitContainer1.Panel1.Controls.Add(this.numericCellWidth);
            this.splitContainer1.Panel1.Controls.Add(this.numericCellHeight);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.flowLayoutPanel1);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.numericRows);
            this.splitContainer1.Panel1.Controls.Add(this.numericColumns);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.label8);
            this.splitContainer1.Panel2.Controls.Add(this.clickActionsPanel);
            this.splitContainer1.Panel2.Controls.Add(this.miniMappedKeyControl1);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Size = new System.Drawing.Size(606, 361);
            this.splitContainer1.SplitterDistance = 265;
            this.splitContainer1.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(164, 40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(12, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "x";
            // 
            // numericCellWidth
            // 
            this.numericCellWidth.Location = new System.Drawing.Point(107, 38);
            this.numericCellWidth.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.numericCellWidth.Name = "numericCellWidth";
            this.numericCellWidth.Size = new System.Drawing.Size(51, 20);
            this.numericCellWidth.TabIndex = 6;
            this.numericCellWidth.ValueChanged += new System.EventHandler(this.numericCellWidth_ValueChanged);
            // 
            // numericCellHeight
            // 
            this.numericCellHeight.Location = new System.Drawing.Point(182, 38);
            this.numericCellHeight.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.numericCellHeight.Name = "numericCellHeight";
            this.numericCellHeight.Size = new System.Drawing.Size(51, 20);
            this.numericCellHeight.TabIndex = 7;
            this.numericCellHeight.ValueChanged += new System.EventHandler(this.numericCellHeight_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Cell Width x Height";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Grid Rows x Cols";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 337);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Mouseover";
            // 
            // clickActionsPanel
            // 
            this.clickActionsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clickActionsPanel.AutoScroll = true;
            this.clickActionsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.clickActionsPanel.Location = new System.Drawing.Point(3, 198);
            this.clickActionsPanel.Name = "clickActionsPanel";
            this.clickActionsPanel.Size = new System.Drawing.Size(327, 130);
            this.clickActionsPanel.TabIndex = 2;
            this.clickActionsPanel.WrapContents = false;
            // 
            // miniMappedKeyControl1
            // 
            this.miniMappedKeyControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.miniMappedKeyControl1.Location = new System.Drawing.Point(73, 334);
            this.miniMappedKeyControl1.Name = "miniMappedKeyControl1";
            this.miniMappedKeyControl1.Size = new System.Drawing.Size(257, 19);
            this.miniMappedKeyControl1.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkClickThru);
            this.groupBox1.Controls.Add(this.textButtonTooltip);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.buttonPaste);
            this.groupBox1.Controls.Add(this.buttonCopy);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.clickBarImageSelectCombo1);
            this.groupBox1.Controls.Add(this.checkImage);
            this.groupBox1.Controls.Add(this.textButtonText);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.colorButtonBackground);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textButtonName);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(327, 189);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // checkClickThru
            // 
            this.checkClickThru.AutoSize = true;
            this.checkClickThru.Location = new System.Drawing.Point(227, 167);
            this.checkClickThru.Name = "checkClickThru";
            this.checkClickThru.Size = new System.Drawing.Size(70, 17);
            this.checkClickThru.TabIndex = 16;
            this.checkClickThru.Text = "Click-thru";
            this.checkClickThru.UseVisualStyleBackColor = true;
            // 
            // textButtonTooltip
            // 
            this.textButtonTooltip.Location = new System.Drawing.Point(61, 165);
            this.textButtonTooltip.Name = "textButtonTooltip";
            this.textButtonTooltip.Size = new System.Drawing.Size(145, 20);
            this.textButtonTooltip.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(22, 168);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(39, 13);
            this.label9.TabIndex = 14;
            this.label9.Text = "Tooltip";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonPaste
            // 
            this.buttonPaste.Location = new System.Drawing.Point(271, 48);
            this.buttonPaste.Name = "buttonPaste";
            this.buttonPaste.Size = new System.Drawing.Size(50, 24);
            this.buttonPaste.TabIndex = 13;
            this.buttonPaste.Text = "Paste";
            this.buttonPaste.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonPaste.UseVisualStyleBackColor = true;
            this.buttonPaste.Click += new System.EventHandler(this.buttonPaste_Click);
            // 
            // buttonCopy
            // 
            this.buttonCopy.Location = new System.Drawing.Point(215, 48);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(50, 24);
            this.buttonCopy.TabIndex = 12;
            this.buttonCopy.Text = "Copy";
            this.buttonCopy.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkTextStyle);
            this.groupBox2.Controls.Add(this.textStylePicker1);
            this.groupBox2.Location = new System.Drawing.Point(8, 84);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(294, 77);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            // 
            // checkTextStyle
            // 
            this.checkTextStyle.AutoSize = true;
            this.checkTextStyle.Location = new System.Drawing.Point(11, 0);
            this.checkTextStyle.Name = "checkTextStyle";
            this.checkTextStyle.Size = new System.Drawing.Size(73, 17);
            this.checkTextStyle.TabIndex = 11;
            this.checkTextStyle.Text = "Text Style";
            this.checkTextStyle.UseVisualStyleBackColor = true;
            this.checkTextStyle.CheckedChanged += new System.EventHandler(this.checkTextStyle_CheckedChanged);
            // 
            // textStylePicker1
            // 
            this.textStylePicker1.Location = new System.Drawing.Point(8, 16);
            this.textStylePicker1.Name = "textStylePicker1";
            this.textStylePicker1.PreviewText = "ABC abc";
            this.textStylePicker1.Size = new System.Drawing.Size(284, 56);
            this.textStylePicker1.TabIndex = 10;
            // 
            // clickBarImageSelectCombo1
            // 
            this.clickBarImageSelectCombo1.Location = new System.Drawing.Point(61, 37);
            this.clickBarImageSelectCombo1.Name = "clickBarImageSelectCombo1";
            this.clickBarImageSelectCombo1.Size = new System.Drawing.Size(145, 21);
            this.clickBarImageSelectCombo1.TabIndex = 9;
            // 
            // checkImage
            // 
            this.checkImage.AutoSize = true;
            this.checkImage.Location = new System.Drawing.Point(6, 39);
            this.checkImage.Name = "checkImage";
            this.checkImage.Size = new System.Drawing.Size(55, 17);
            this.checkImage.TabIndex = 8;
            this.checkImage.Text = "Image";
            this.checkImage.UseVisualStyleBackColor = true;
            // 
            // textButtonText
            // 
            this.textButtonText.Location = new System.Drawing.Point(61, 60);
            this.textButtonText.Name = "textButtonText";
            this.textButtonText.Size = new System.Drawing.Size(145, 20);
            this.textButtonText.TabIndex = 5;
            this.textButtonText.TextChanged += new System.EventHandler(this.textButtonText_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(27, 63);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(28, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Text";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(222, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Color";
            // 
            // colorButtonBackground
            // 
            this.colorButtonBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorButtonBackground.Location = new System.Drawing.Point(259, 15);
            this.colorButtonBackground.Name = "colorButtonBackground";
            this.colorButtonBackground.Size = new System.Drawing.Size(49, 20);
            this.colorButtonBackground.TabIndex = 2;
            this.colorButtonBackground.MouseClick += new System.Windows.Forms.MouseEventHandler(this.colorButtonBackground_MouseClick);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Name";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textButtonName
            // 
            this.textButtonName.Location = new System.Drawing.Point(61, 15);
            this.textButtonName.Name = "textButtonName";
            this.textButtonName.Size = new System.Drawing.Size(145, 20);
            this.textButtonName.TabIndex = 0;
            // 
            // ClickBarButtonsLeafPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.splitContainer1);
            this.Name = "ClickBarButtonsLeafPage";
            this.Size = new System.Drawing.Size(616, 371);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericColumns)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericCellWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCellHeight)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}


		#endregion

		/// <summary>
		/// InitializeComponent never assigns this container, so Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.NumericUpDown numericRows;
		private System.Windows.Forms.NumericUpDown numericColumns;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numericCellWidth;
		private System.Windows.Forms.NumericUpDown numericCellHeight;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Shows the grid and reports clicks. Its Buttons list is written back to ClickBar by
		/// ApplyChanges.
		/// </summary>
		private ISBoxer_Toolkit.Controls.ClickBarView clickBarView1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textButtonName;
		/// <summary>
		/// Holds one ClickBarActionView per action of the loaded button. The resize handler and
		/// FindClickBarActionView treat every child as that type.
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel clickActionsPanel;
		private System.Windows.Forms.Label label6;
		private ISBoxer_Toolkit.Controls.ColorBox colorButtonBackground;
		private System.Windows.Forms.TextBox textButtonText;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox checkImage;
		private ISBoxer_Toolkit.Controls.ClickBarImageSelectCombo clickBarImageSelectCombo1;
		private ISBoxer_Toolkit.Controls.TextStylePicker textStylePicker1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox checkTextStyle;
		private System.Windows.Forms.Button buttonPaste;
		private System.Windows.Forms.Button buttonCopy;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// Edits the mouseover action. ApplyActions stores its value in a new ClickAction on the
		/// button.
		/// </summary>
		private ISBoxer_Toolkit.Controls.MiniTargetMappedKeyControl miniMappedKeyControl1;
		private System.Windows.Forms.TextBox textButtonTooltip;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox checkClickThru;
	}


}

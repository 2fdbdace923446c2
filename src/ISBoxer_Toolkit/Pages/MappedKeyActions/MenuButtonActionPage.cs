/*
 * Binds a MenuButtonAction to this page's controls so it can be edited. ResetChanges copies the
 * action's values into the controls; the constructor and the Undo menu item call it. ApplyChanges
 * writes the controls back into the action and relabels the tree node; Apply and Finish call it.
 * Each optional button property is gated by a checkbox, and an unchecked box is stored as a
 * sentinel: null for references, -1 for numbers. ResetChanges reads those same sentinels back to
 * decide which boxes to tick.
 */
using System;

using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.TreeNodes;
using static ISBoxer_Toolkit.Configs.ClickBar;
using MenuMan = ISBoxer_Toolkit.Configs.MenuMan;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions {
    public partial class MenuButtonActionPage : ISBoxerPageBase {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Configs.KeyMaps.MenuButtonAction MenuButtonAction { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

        /// <summary>
        /// Both properties are set before InitializeComponent and ResetChanges, because
        /// ResetChanges reads MenuButtonAction.
        /// </summary>
        public MenuButtonActionPage(ISBoxerTreeNode tn, Configs.KeyMaps.MenuButtonAction action) {
            ISBoxerTreeNode = tn;
            MenuButtonAction = action;
            InitializeComponent();
            labelTimer.Text = Localizers.Terms.Timer;

            ContextMenuStrip c = new ContextMenuStrip();
            c.Items.Add(ISBoxer_Toolkit.Localizers.Menus.UndoPage, null, OnUndo);
            c.Items.Add(ISBoxer_Toolkit.Localizers.Menus.ApplyPage, null, OnApply);
            ContextMenuStrip = c;


            this.miniMenuButtonControlMain.AllowAllButtons = true;
            // CheckedChanged is not raised for the checkbox's initial state, so the Store/Restore
            // radios' enablement is synced by hand here.
            this.radioRestore.Enabled = this.checkStorage.Checked;
            this.radioStore.Enabled = this.checkStorage.Checked;
            ResetChanges();
            // This subscription comes after ResetChanges, so any MenuButtonChanged raised while
            // the stored pull source loads during construction does not reach the handler.
            miniMenuButtonControlPull.MenuButtonChanged += new EventHandler(miniMenuButtonControl1_MenuButtonChanged);

            colorButtonBackground.MouseClick += new MouseEventHandler(colorButtonBackground_MouseClick);
            colorButtonBorder.MouseClick += new MouseEventHandler(colorButtonBorder_MouseClick);
        }

        /// <summary>
        /// Keeps checkPull in step with the pull picker. It is unticked when no button is chosen or
        /// when both its menu string and set string are empty, and ticked otherwise.
        /// </summary>
        void miniMenuButtonControl1_MenuButtonChanged(object sender, EventArgs e)
        {
            MenuMan.MenuButtonLooseRef menuButton = miniMenuButtonControlPull.MenuButton;
            if ((menuButton == null) || ((string.IsNullOrEmpty(menuButton.MenuString)) && (string.IsNullOrEmpty(menuButton.MenuButtonSetString))))
                checkPull.Checked = false;
            else
                checkPull.Checked = true;
        }


        

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private System.Drawing.Color ButtonBackgroundColor {
            get { return this.colorButtonBackground.BackColor; }
            set { this.colorButtonBackground.BackColor = value; }
        }
        /// <summary>
        /// Opacity as a 0–1 fraction, or -1 when the opacity box is unticked. For example, 128 in
        /// the spinner reads back as 128/255 ≈ 0.502.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private float ButtonAlpha {
            get {
                if (this.checkOpacity.Checked)
                    return ((float)this.numericOpacity.Value) / 255.0f;
                return -1;
            }
            set {
                // Any negative value means "no opacity change": the box is cleared and the spinner
                // is reset to fully opaque.
                if (value < 0f) {
                    this.checkOpacity.Checked = false;
                    this.numericOpacity.Value = 255;
                    return;

                }
                // Scaling truncates and then clamps into the spinner's 0–255 range. For example,
                // 0.5 gives 127, and 2.0 gives 510, which is clamped to 255.
                int v = (int)(value * 255);
                if (v < 0)
                    v = 0;
                else if (v > 255)
                    v = 255;
                this.numericOpacity.Value = v;
                this.checkOpacity.Checked = true;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private System.Drawing.Color ButtonBorderColor {
            get { return this.colorButtonBorder.BackColor; }
            set { this.colorButtonBorder.BackColor = value; }
        }

        /// <summary>
        /// Maps the Store/Restore checkbox and its two radios onto the enum. When the box is
        /// unticked the result is Neither, whatever the radios show.
        /// </summary>
        public MenuMan.StoreOrRestore StoreOrRestore {
            get {
                if (!this.checkStorage.Checked)
                    return MenuMan.StoreOrRestore.Neither;
                if (this.radioRestore.Checked)
                    return MenuMan.StoreOrRestore.Restore;
                return MenuMan.StoreOrRestore.Store;
            }
            set {
                switch (value) {
                    case MenuMan.StoreOrRestore.Neither:
                        // Only the checkbox is cleared, so the last radio choice is kept if the
                        // box is ticked again.
                        this.checkStorage.Checked = false;
                        break;
                    case MenuMan.StoreOrRestore.Restore:
                        this.checkStorage.Checked = true;
                        this.radioRestore.Checked = true;
                        break;
                    case MenuMan.StoreOrRestore.Store:
                        this.checkStorage.Checked = true;
                        this.radioStore.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Loads every control from MenuButtonAction, overwriting any unapplied edits.
        /// </summary>
        public override void ResetChanges() {
            this.targetPicker1.RefreshTargets(MenuButtonAction.Target, true);

            this.miniMenuButtonControlMain.MenuButton = MenuButtonAction.MenuButton;

            // A NumButton of -1 selects "Current Menu Button". A null button, a non-negative
            // number or any other negative number selects the specific-button radio. Checking a
            // radio runs its CheckedChanged handler, which enables or disables the main picker.
            if ((MenuButtonAction.MenuButton != null) && (MenuButtonAction.MenuButton.NumButton < 0)) {
                if (MenuButtonAction.MenuButton.NumButton == -1) {
                    radioCurrentMenuButton.Checked = true;
                } else {
                    radioSpecificMenuButton.Checked = true;
                }
            } else {
                radioSpecificMenuButton.Checked = true;
            }
            

            this.StoreOrRestore = MenuButtonAction.StoreOrRestore;

            this.checkText.Checked = (MenuButtonAction.ButtonChanges.Text != null);
            this.textButtonText.Text = MenuButtonAction.ButtonChanges.Text;

            if (MenuButtonAction.ButtonChanges.PullFrom != null) {
                this.checkPull.Checked = true;
                this.miniMenuButtonControlPull.MenuButton = MenuButtonAction.ButtonChanges.PullFrom;
            } else {
                this.miniMenuButtonControlPull.MenuButton = null;
            }
               

            ISBoxer_Toolkit.Configs.MenuMan.Button b = MenuButtonAction.ButtonChanges;

            // When no colour is stored, the swatch shows opaque black (opaque white for the border
            // below). These defaults are display only, because ApplyChanges writes null while the
            // box stays unticked.
            checkBackgroundColor.Checked = b.BackgroundColor != null;
            if (b.BackgroundColor != null)
                ButtonBackgroundColor = b.BackgroundColor.Color;
            else
                ButtonBackgroundColor = Color.FromArgb(255, 0, 0, 0);

            ButtonAlpha = b.Alpha;

            checkBorderColor.Checked = b.BorderColor != null;
            if (b.BorderColor != null)
                ButtonBorderColor = b.BorderColor.Color;
            else
                ButtonBorderColor = Color.FromArgb(255, 255, 255, 255);

            // A Border of -1 or less means unset, and the spinner then keeps whatever value it
            // already had.
            checkBorderSize.Checked = (b.Border >= 0);
            if (b.Border >= 0)
                numericButtonBorder.Value = b.Border;


            // With images off, the three combos are refreshed with no selection.
            if (b.UseImages) {
                this.checkImages.Checked = true;
                this.comboButtonBackgroundImage.RefreshImages(b.Image);
                this.comboButtonHoverImage.RefreshImages(b.ImageHover);
                this.comboButtonPressedImage.RefreshImages(b.ImagePressed);
            } else {
                this.checkImages.Checked = false;
                this.comboButtonBackgroundImage.RefreshImages(null);
                this.comboButtonHoverImage.RefreshImages(null);
                this.comboButtonPressedImage.RefreshImages(null);
            }

            // The text style counts as set if any font field holds a value. When it does, a
            // missing size falls back to 12 and a missing face to Tahoma, and Bold is true only
            // when FontBold is exactly 1.
            if ((b.FontBold >= 0) || (b.FontColor != null) || !(string.IsNullOrEmpty(b.FontName)) || (b.FontSize >= 1)) {
                checkTextStyle.Checked = true;
                textStylePicker1.TextStyle = new TextStyle() {
                    Bold = (b.FontBold == 1),
                    Size = (uint)((b.FontSize > 0) ? b.FontSize : 12),
                    Face = !string.IsNullOrEmpty(b.FontName) ? b.FontName : "Tahoma",
                    Color = b.FontColor
                };
            } else {
                checkTextStyle.Checked = false;
            }


            this.actionTimer.ActionTimer = MenuButtonAction.ActionTimer;
        }
        /// <summary>
        /// The overload is picked by the compile-time type of SelectedImage. A ClickBar.Image is
        /// wrapped in a new ImageLooseRef, a null stays null, and an ImageLooseRef passes through
        /// unchanged.
        /// </summary>
        private ISBoxer_Toolkit.Configs.ImageLooseRef GetImage(ISBoxer_Toolkit.Configs.ImageLooseRef img) { return img; }
        private ISBoxer_Toolkit.Configs.ImageLooseRef GetImage(ISBoxer_Toolkit.Configs.ClickBar.Image img) {
            if (img == null) return null;
            return new ISBoxer_Toolkit.Configs.ImageLooseRef() { Image = img };
        }
        /// <summary>
        /// Writes each gated property as its value when the box is ticked, or as its sentinel when
        /// unticked. The sentinels match the tests in ResetChanges, so applying and then resetting
        /// reproduces the same control states.
        /// </summary>
        public override void ApplyChanges() {
            MenuButtonAction.Target = this.targetPicker1.SelectedTargetString;
            MenuButtonAction.ActionTimer = this.actionTimer.ActionTimer;

            MenuButtonAction.MenuButton = miniMenuButtonControlMain.MenuButton;
            // Writes -1 into the button taken from the main picker, the same value ResetChanges
            // reads back to select the current-button radio.
            if (radioCurrentMenuButton.Checked) {
                MenuButtonAction.MenuButton.NumButton = -1;
            }
           

            ISBoxer_Toolkit.Configs.MenuMan.Button b = MenuButtonAction.ButtonChanges;

            if (checkPull.Checked) {
                b.PullFrom = this.miniMenuButtonControlPull.MenuButton;
            } else {
                b.PullFrom = null;
            }
            if (checkText.Checked) {
                b.Text = this.textButtonText.Text;
            } else {
                b.Text = null;
            }

            if (checkBackgroundColor.Checked) {
                b.BackgroundColor = new ARGBColor() { Color = ButtonBackgroundColor };
            } else {
                b.BackgroundColor = null;
            }
            // ButtonAlpha already yields -1 when opacity is unticked, so no branch is needed here.
            b.Alpha = ButtonAlpha;
            MenuButtonAction.StoreOrRestore = this.StoreOrRestore;

            if (checkBorderColor.Checked) {
                b.BorderColor = new ARGBColor() { Color = ButtonBorderColor };
            } else {
                b.BorderColor = null;
            }
            if (checkBorderSize.Checked) {
                b.Border = (int) numericButtonBorder.Value;
            } else {
                // -1 marks "no border change", matching the Border >= 0 test in ResetChanges.
                b.Border = -1;
            }

            if (checkImages.Checked) {
                b.UseImages = true;
                b.Image = GetImage(comboButtonBackgroundImage.SelectedImage);
                b.ImageHover = GetImage(comboButtonHoverImage.SelectedImage);
                b.ImagePressed = GetImage(comboButtonPressedImage.SelectedImage);
            } else {
                b.UseImages = false;
                b.Image = null;
                b.ImageHover = null;
                b.ImagePressed = null;
            }

            // The picker's colour is copied into a new ARGBColor rather than stored by reference.
            if (checkTextStyle.Checked) {
                TextStyle ts = textStylePicker1.TextStyle;
                b.FontName = ts.Face;
                b.FontSize = (int) ts.Size;
                b.FontBold = ts.Bold ? 1 : 0;
                b.FontColor = new ARGBColor() { Color = ts.Color.Color };
            } else {
                // FontSize -1, FontBold -1 and a null name and colour fail every test at the
                // text-style check in ResetChanges, so the box comes back unticked.
                b.FontSize = -1;
                b.FontName = null;
                b.FontColor = null;
                b.FontBold = -1;
            }

            
            // The tree node's label is rebuilt from the updated action, so it reflects the applied
            // values.
            this.ISBoxerTreeNode.Text = MenuButtonAction.ToString();
        }
        

        void OnUndo(object sender, EventArgs e) {
            this.ResetChanges();
        }
        void OnApply(object sender, EventArgs e) {
            this.ApplyChanges();
        }
        /// <summary>
        /// Changes are written only if the base page accepts Finish; otherwise false is returned
        /// and the action is left untouched.
        /// </summary>
        public override bool Finish() {
            if (!base.Finish())
                return false;

            this.ApplyChanges();
            return true;
        }

        /// <summary>
        /// The dialog opens on the current swatch colour, and the swatch changes only on OK. The
        /// using block disposes the dialog afterwards.
        /// </summary>
        void colorButtonBackground_MouseClick(object sender, MouseEventArgs e) {
            using (var f = new Forms.ARGBColorPicker() { Color = ButtonBackgroundColor }) {
                if (f.ShowDialog() != DialogResult.OK)
                    return;

                ButtonBackgroundColor = f.Color;
            }
        }
        void colorButtonBorder_MouseClick(object sender, MouseEventArgs e) {
            using (var f = new Forms.ARGBColorPicker() { Color = ButtonBorderColor }) {
                if (f.ShowDialog() != DialogResult.OK)
                    return;

                ButtonBorderColor = f.Color;
            }
        }

        /// <summary>
        /// Both radio handlers compute the same thing from radioSpecificMenuButton, so whichever
        /// radio fires, the main picker is enabled only while a specific button is chosen.
        /// </summary>
        private void radioSpecificMenuButton_CheckedChanged(object sender, EventArgs e)
        {
            this.miniMenuButtonControlMain.Enabled = this.radioSpecificMenuButton.Checked;
        }

        private void radioCurrentMenuButton_CheckedChanged(object sender, EventArgs e)
        {
            this.miniMenuButtonControlMain.Enabled = this.radioSpecificMenuButton.Checked;
        }

        /// <summary>
        /// The Store and Restore radios are usable only while Store/Restore is ticked.
        /// </summary>
        private void checkStorage_CheckedChanged(object sender, EventArgs e)
        {
            this.radioRestore.Enabled = this.checkStorage.Checked;
            this.radioStore.Enabled = this.checkStorage.Checked;
        }
    }
}

/*
 * Shows a working copy of a button set in an embedded panel and commits it to the original only on
 * apply. ResetChanges copies the original over the copy, and ApplyChanges copies it back. A
 * context menu offers both actions.
 */
using System;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Forms;
using System.ComponentModel;
using System.Drawing;

namespace ISBoxer_Toolkit.Pages.Leaf
{
    public class MenuButtonSetLeafPage : ISBoxerPageBase
    {
        private IContainer components;
        private MenuButtonSetLeafPanel Panel;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ButtonSet OriginalButtonSet { get; private set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ButtonSet ButtonSet { get; private set; }

        public MenuButtonSetLeafPage(ButtonSet buttonSet)
        {
            OriginalButtonSet = buttonSet;
            // Edits go to this copy, so the caller's set stays unchanged until ApplyChanges.
            ButtonSet = new ButtonSet(buttonSet);
            InitializeComponent();

            // Panel exists only after InitializeComponent, so the panel can be bound only at this
            // point.
            Panel.SetButtonSet(ButtonSet);

            ContextMenuStrip con = new ContextMenuStrip();
            con.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
            con.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
            ContextMenuStrip = con;

            ResetChanges();
        }

        public override void ResetChanges()
        {
            Panel.ClearCurrentPage();
            Panel.ResetChanges();
            // The panel is cleared first, then the copy is overwritten from the original, which
            // discards every pending edit.
            ButtonSet.Copy(OriginalButtonSet);
        }

        public override void ApplyChanges()
        {
            Panel.ApplyChanges();
            // The panel pushes its edits into ButtonSet before ButtonSet is copied into the
            // original. Without that step, the panel's edits would be lost.
            OriginalButtonSet.Copy(ButtonSet);
            Panel.FinishCurrentPage();
        }

        public override bool Finish()
        {
            if (!base.Finish()) { return false; }
            // If the panel's current page cannot finish, Finish returns false and nothing is
            // applied.
            if (!Panel.FinishCurrentPage()) return false;
            ApplyChanges();
            return true;
        }

        private void OnUndo(object sender, EventArgs e)
        {
            ResetChanges();
        }

        private void OnApply(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Panel = new MenuButtonSetLeafPanel();
            SuspendLayout();
            Panel.Dock = DockStyle.Fill;
            Panel.Location = new Point(0, 0);
            Panel.Name = "Panel";
            Panel.Size = new Size(733, 402);
            Panel.SplitterDistance = 349;
            Panel.TabIndex = 1;
            AutoScaleDimensions = new SizeF(6F, 13F);
            Controls.Add(Panel);
            Name = "MenuButtonSetLeafPage";
            Size = new Size(733, 402);
            ResumeLayout(false);
        }
    }
}

using System;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Pages
{
    /// <summary>
    /// Base of the pages that keep their edits in their controls until applied: leaving the page
    /// applies them, and AddUndoApplyMenu gives the page the menu that undoes (ResetChanges) or
    /// applies (ApplyChanges) them.
    /// </summary>
    public class EditorPageBase : ISBoxerPageBase
    {
        protected void AddUndoApplyMenu()
        {
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
            ContextMenuStrip.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
        }

        void OnUndo(object sender, EventArgs e)
        {
            ResetChanges();
        }

        void OnApply(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        public override bool Finish()
        {
            if (!base.Finish())
                return false;
            ApplyChanges();
            return true;
        }
    }
}

using System;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Pages
{
    /// <summary>
    /// Base of every page shown beside a tree. A page edits its object in its own controls; the
    /// edits reach the object in ApplyChanges, which pages call from Finish (when the page is left)
    /// or from their "Apply" menu. ResetChanges reloads the controls from the object.
    /// </summary>
    public class ISBoxerPageBase : UserControl
    {
        public ISBoxerPageBase()
        {
        }

        /// <summary>
        /// Called before the page is closed. Returning false keeps the page open. The base has
        /// nothing of its own to commit.
        /// </summary>
        public virtual bool Finish()
        {
            return true;
        }

        /// <summary>
        /// Writes the page's edits to the object it shows.
        /// </summary>
        public virtual void ApplyChanges()
        {
        }

        /// <summary>
        /// Reloads the page's controls from the object, dropping edits not yet applied.
        /// </summary>
        public virtual void ResetChanges()
        {
        }

        /// <summary>
        /// Reloads this page and anything it holds (pages with their own tree reset their open
        /// page too).
        /// </summary>
        public virtual void ResetAllChanges()
        {
            ResetChanges();
        }

        /// <summary>
        /// The tree node this page belongs to was renamed to newtext.
        /// </summary>
        public virtual void OnLabelEdit(string newtext)
        {
        }
    }
}

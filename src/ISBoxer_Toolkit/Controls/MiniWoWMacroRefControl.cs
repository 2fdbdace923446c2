/*
 * Shows a WoWMacroLooseRef as read-only text and lets the user change it in one of two ways. The
 * picker button opens a WoWMacroPicker dialog and, on OK, stores a new reference. Dropping a
 * WoWMacroLooseRef on the text box copies its set and macro into the current one. Either path
 * refreshes the text and raises WoWMacroChanged.
 */
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Forms;
using System;
using System.Data;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls
{
    public partial class MiniWoWMacroRefControl : UserControl
    {
        public MiniWoWMacroRefControl()
            : this(null)
        {
        }
        public MiniWoWMacroRefControl(WoWMacroLooseRef woWMacro)
        {
            this.InitializeComponent();
            this.WoWMacro = woWMacro;
        }

        private WoWMacroLooseRef _WoWMacro;
        public WoWMacroLooseRef WoWMacro
        {
            get
            {
                return this._WoWMacro;
            }
            // A null value is replaced by a new empty reference, so WoWMacro is never null after
            // construction and ToString can be called on it safely.
            set
            {
                if (value == null)
                {
                    this._WoWMacro = new WoWMacroLooseRef();
                }
                else
                {
                    this._WoWMacro = value;
                }
                this.textWoWMacro.Text = this._WoWMacro.ToString();
            }
        }

        private void buttonPicker_Click(object sender, EventArgs e)
        {
            using (WoWMacroPicker picker = new WoWMacroPicker()
            {
                WoWMacro = this.WoWMacro
            })
            {
                if (picker.ShowDialog() != DialogResult.OK)
                    return;
                // This replaces the object. The drag-drop path instead changes the existing one in
                // place, so anyone holding the old reference sees a drop but not a picker change.
                this.WoWMacro = new WoWMacroLooseRef(picker.WoWMacro);
            }
            this.textWoWMacro.Text = this.WoWMacro.ToString();
            if (this.WoWMacroChanged != null)
                this.WoWMacroChanged(this, null);
        }
        public event EventHandler WoWMacroChanged;

        /// <summary>
        /// Offers Copy only for WoWMacroLooseRef data and refuses anything else.
        /// </summary>
        private void textWoWMacro_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(WoWMacroLooseRef)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void textWoWMacro_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(WoWMacroLooseRef)))
            {
                WoWMacroLooseRef wwmacro = e.Data.GetData(typeof(WoWMacroLooseRef)) as WoWMacroLooseRef;
                this._WoWMacro.WoWMacroSet = wwmacro.WoWMacroSet;
                this._WoWMacro.WoWMacro = wwmacro.WoWMacro;
                this.textWoWMacro.Text = this._WoWMacro.ToString();
                if (WoWMacroChanged != null)
                    this.WoWMacroChanged(this, null);
            }
        }
    }
}

/*
 * Collects a list of distinct key combinations from a KeyDetectionBox. Each KeyChanged event
 * builds a FullISKeyCombo. It is left-and-right specific only when AllowRightModifiers is set, and
 * it is dropped if it is invalid, a bare modifier (unless KeysOnly) or already listed by its text.
 * Pressing Delete in the list removes the selected combination. KeyCombos and KeyComboDictionary
 * read or replace the whole list, and a null value just clears it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ISBoxer_Toolkit.Controls
{
    public partial class ManyKeyCombinationPicker : UserControl
    {
        public ManyKeyCombinationPicker()
        {
            this.InitializeComponent();
            this.listBox1.KeyUp += new KeyEventHandler(listBox1_KeyUp);
        }
        public bool AllowRightModifiers { get; set; }
        public bool KeysOnly { get; set; }

        public string TextContent
        {
            get
            {
                return this.keyDetectionBox1.Content;
            }
            set
            {
                this.keyDetectionBox1.Content = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Empty
        {
            get
            {
                return this.listBox1.Items.Count == 0;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<FullISKeyCombo> KeyCombos
        {
            get
            {
                List<FullISKeyCombo> result = new List<FullISKeyCombo>();
                foreach (FullISKeyCombo keyCombo in this.listBox1.Items)
                {
                    result.Add(keyCombo);
                }
                return result;
            }
            set
            {
                this.listBox1.Items.Clear();
                if (value == null)
                    return;
                foreach (FullISKeyCombo keyCombo in value)
                {
                    this.listBox1.Items.Add(keyCombo);
                }
            }
        }
        /// <summary>
        /// The getter keys each combo by its ToString. It needs those strings to be distinct, which
        /// the KeyChanged path keeps with its FindStringExact check. The setter ignores the keys
        /// and adds only the values.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<String, FullISKeyCombo> KeyComboDictionary
        {
            get
            {
                Dictionary<String, FullISKeyCombo> result = new Dictionary<string, FullISKeyCombo>();
                foreach (FullISKeyCombo keyCombo in this.listBox1.Items)
                {
                    result.Add(keyCombo.ToString(), keyCombo);
                }
                return result;
            }
            set
            {
                this.listBox1.Items.Clear();
                if (value == null)
                    return;
                foreach (KeyValuePair<String, FullISKeyCombo> keyCombo in value)
                {
                    this.listBox1.Items.Add(keyCombo.Value);
                }
            }
        }

        private void keyDetectionBox1_KeyChanged(object sender, EventArgs e)
        {
            FullISKeyCombo newkey;
            if (this.AllowRightModifiers)
            {
                newkey = this.keyDetectionBox1.FullISKeyCombo;
            }
            else
            {
                // Without right-side modifiers, the combined Ctrl/Shift/Alt flags are used, so a
                // right Ctrl press is listed the same as a left one.
                newkey = new FullISKeyCombo(this.keyDetectionBox1.ISKeyCombo);
            }

            if (FullISKeyCombo.IsNullOrInvalid(newkey))
                return;
            // With KeysOnly, the modifiers are cleared and the else-if is skipped, so a bare Alt,
            // Ctrl or Shift press is accepted as a key in its own right.
            if (this.KeysOnly)
                newkey.Modifiers = FullISKeyCombo.FullModifierKeys.None;
            else if (newkey.Key.Key == ISKey.Alt || newkey.Key.Key == ISKey.Ctrl || newkey.Key.Key == ISKey.Shift || newkey.Key.Key == ISKey.RightAlt || newkey.Key.Key == ISKey.RightCtrl || newkey.Key.Key == ISKey.RightShift)
                return;

            // Duplicates are detected by comparing the combo's text with the text of the listed
            // items.
            if (this.listBox1.FindStringExact(newkey.ToString()) >= 0)
                return;
            this.listBox1.Items.Add(newkey);
        }

        /// <summary>
        /// Does nothing without a selection, and clears the selection after removing an item.
        /// </summary>
        void listBox1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (this.listBox1.SelectedIndex < 0)
                    return;
                this.listBox1.Items.RemoveAt(this.listBox1.SelectedIndex);
                this.listBox1.ClearSelected();
            }
        }
    }
}

/*
 * Shows one language's texts in a grid, with one row for each category and key found in that
 * language or in the US English fallback, and the English text beside the editable one. The
 * Localizer field holds the language on show: ShowLocalizer sets it and rebuilds the grid, and
 * Save writes the Text column back into that object and stores it. New language asks Localizers to
 * generate a file for the current keyboard language, rereads the list and shows the result.
 */
namespace ISBoxer_Toolkit.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Edits the texts of one language: every category and key of the language file, beside the
    /// US English text, and saves the language file. "New language" makes a language file for the
    /// keyboard's language (seeded with the English keys) and opens it.
    /// </summary>
    public class LanguageEditor : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Label labelLanguage;
        private DataGridView gridStrings;
        private DataGridViewTextBoxColumn columnCategory;
        private DataGridViewTextBoxColumn columnKey;
        private DataGridViewTextBoxColumn columnEnglish;
        private DataGridViewTextBoxColumn columnText;
        private Button buttonNewLanguage;
        private Button buttonSave;
        private Button buttonCancel;
        /// <summary>
        /// The language on show; null when there is none, and then Save is disabled because
        /// buttonSave_Click needs it set.
        /// </summary>
        private Localizer Localizer;

        /// <summary>
        /// Initializes a new instance of LanguageEditor
        /// </summary>
        /// <param name="localizer">The language to edit; null if there is none yet</param>
        public LanguageEditor(Localizer localizer)
        {
            this.InitializeComponent();
            this.CancelButton = this.buttonCancel;
            this.ShowLocalizer(localizer);
        }

        /// <summary>
        /// Fills the grid from the language and the US English fallback
        /// </summary>
        private void ShowLocalizer(Localizer localizer)
        {
            this.Localizer = localizer;
            // Clearing first keeps the rows of an earlier language from staying when New language
            // switches to another.
            this.gridStrings.Rows.Clear();
            this.buttonSave.Enabled = localizer != null;
            if (localizer == null)
            {
                this.labelLanguage.Text = "No language file was found. Use \"New language\" to make one.";
                return;
            }

            this.labelLanguage.Text = localizer.ToString() + ": " + localizer.GetFilename();
            // Both languages are loaded before their Categories are read below; the English one is
            // skipped when it is the same object, as when editing English itself.
            localizer.Load();
            Localizer english = Localizers.Instance.Fallback_Localizer;
            if (english != null && english != localizer)
            {
                english.Load();
            }

            // Rows for every category and key of the language, then those only English has
            SortedDictionary<string, SortedDictionary<string, string>> rows = new SortedDictionary<string, SortedDictionary<string, string>>(StringComparer.InvariantCultureIgnoreCase);
            // Names are matched ignoring case, so "Buttons" in the language and "buttons" in
            // English make one row, spelled as the language spells it because the language is read
            // first; the inner values stay null, since only the keys are used.
            foreach (Localizer source in new Localizer[] { localizer, english })
            {
                // English may be null, and a source without categories adds nothing.
                if (source == null || source.Categories == null)
                {
                    continue;
                }

                foreach (KeyValuePair<string, Localizer.Category> category in source.Categories)
                {
                    SortedDictionary<string, string> keys;
                    if (!rows.TryGetValue(category.Key, out keys))
                    {
                        keys = new SortedDictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                        rows.Add(category.Key, keys);
                    }

                    foreach (KeyValuePair<string, string> entry in category.Value.LocalizedStrings)
                    {
                        // ContainsKey guards Add, which would throw on a key both languages have.
                        if (!keys.ContainsKey(entry.Key))
                        {
                            keys.Add(entry.Key, null);
                        }
                    }
                }
            }

            foreach (KeyValuePair<string, SortedDictionary<string, string>> category in rows)
            {
                foreach (string key in category.Value.Keys)
                {
                    string text;
                    string englishText = null;
                    localizer.GetLocalString(category.Key, key, out text);
                    if (english != null)
                    {
                        english.GetLocalString(category.Key, key, out englishText);
                    }

                    // Values go in column order: Category, Key, English, Text.
                    this.gridStrings.Rows.Add(category.Key, key, englishText, text);
                }
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.gridStrings.Rows)
            {
                string category = row.Cells[0].Value as string;
                string key = row.Cells[1].Value as string;
                // Rows missing a category or key are skipped; those two columns are read-only, so
                // they hold what ShowLocalizer put there.
                if (string.IsNullOrEmpty(category) || string.IsNullOrEmpty(key))
                {
                    continue;
                }

                Localizer.Category cat;
                if (!this.Localizer.Categories.TryGetValue(category, out cat))
                {
                    // A category the language lacks, such as one only English had, is created
                    // here.
                    cat = new Localizer.Category(category);
                    this.Localizer.Categories.Add(category, cat);
                }

                string text = row.Cells[3].Value as string;
                // An empty cell is stored as an empty string, so every row becomes a key of the
                // language, even one left blank; the indexer adds or overwrites the key.
                cat.LocalizedStrings[key] = text == null ? string.Empty : text;
            }

            // When writing fails the form stays open, with the edits still in the grid and already
            // copied into the Localizer object.
            if (!this.Localizer.Store())
            {
                MessageBox.Show("The language file could not be written: " + this.Localizer.GetFilename());
                return;
            }

            this.DialogResult = DialogResult.OK;
        }

        private void buttonNewLanguage_Click(object sender, EventArgs e)
        {
            InputLanguage keyboard = InputLanguage.CurrentInputLanguage;
            // A false result is reported but the lookup below still runs, so a language file that
            // already exists for this keyboard language can still be opened.
            if (!Localizers.Instance.GenerateLocalizer(keyboard))
            {
                MessageBox.Show("A language file for " + keyboard.Culture.DisplayName + " exists already or could not be written.");
            }

            Localizers.Instance.ReadAvailableLocalizers();
            // The language is looked up by the culture's display name, the same name the message
            // above uses.
            Localizer created = Localizers.Instance.GetLocalizer(keyboard.Culture.DisplayName);
            if (created != null)
            {
                this.ShowLocalizer(created);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written here: only Save copies the grid into the Localizer.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelLanguage = new Label();
            this.gridStrings = new DataGridView();
            this.columnCategory = new DataGridViewTextBoxColumn();
            this.columnKey = new DataGridViewTextBoxColumn();
            this.columnEnglish = new DataGridViewTextBoxColumn();
            this.columnText = new DataGridViewTextBoxColumn();
            this.buttonNewLanguage = new Button();
            this.buttonSave = new Button();
            this.buttonCancel = new Button();
            ((ISupportInitialize)(this.gridStrings)).BeginInit();
            this.SuspendLayout();
            //
            // labelLanguage
            //
            this.labelLanguage.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.labelLanguage.Location = new Point(12, 9);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new Size(660, 18);
            this.labelLanguage.TabIndex = 0;
            //
            // columnCategory
            //
            this.columnCategory.HeaderText = "Category";
            this.columnCategory.Name = "columnCategory";
            this.columnCategory.ReadOnly = true;
            //
            // columnKey
            //
            this.columnKey.HeaderText = "Key";
            this.columnKey.Name = "columnKey";
            this.columnKey.ReadOnly = true;
            this.columnKey.Width = 150;
            //
            // columnEnglish
            //
            this.columnEnglish.HeaderText = "English";
            this.columnEnglish.Name = "columnEnglish";
            this.columnEnglish.ReadOnly = true;
            this.columnEnglish.Width = 180;
            //
            // columnText
            //
            this.columnText.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.columnText.HeaderText = "Text";
            this.columnText.Name = "columnText";
            //
            // gridStrings
            //
            this.gridStrings.AllowUserToAddRows = false;
            this.gridStrings.AllowUserToDeleteRows = false;
            this.gridStrings.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.gridStrings.Columns.AddRange(new DataGridViewColumn[] { this.columnCategory, this.columnKey, this.columnEnglish, this.columnText });
            this.gridStrings.Location = new Point(12, 30);
            this.gridStrings.Name = "gridStrings";
            this.gridStrings.RowHeadersVisible = false;
            this.gridStrings.Size = new Size(660, 390);
            this.gridStrings.TabIndex = 1;
            //
            // buttonNewLanguage
            //
            this.buttonNewLanguage.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonNewLanguage.Location = new Point(12, 428);
            this.buttonNewLanguage.Name = "buttonNewLanguage";
            this.buttonNewLanguage.Size = new Size(110, 23);
            this.buttonNewLanguage.TabIndex = 2;
            this.buttonNewLanguage.Text = "New language";
            this.buttonNewLanguage.UseVisualStyleBackColor = true;
            this.buttonNewLanguage.Click += new EventHandler(this.buttonNewLanguage_Click);
            //
            // buttonSave
            //
            this.buttonSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonSave.Location = new Point(516, 428);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(75, 23);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonCancel.Location = new Point(597, 428);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            //
            // LanguageEditor
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(684, 463);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonNewLanguage);
            this.Controls.Add(this.gridStrings);
            this.Controls.Add(this.labelLanguage);
            this.Name = "LanguageEditor";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Language Editor";
            ((ISupportInitialize)(this.gridStrings)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

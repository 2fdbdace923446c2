namespace ISBoxer_Toolkit.Controls
{
	partial class KeyMapsPicker
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.listAvailableKeyMaps = new System.Windows.Forms.ListBox();
			this.buttonCreate = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.listUseKeyMaps = new System.Windows.Forms.ListBox();
			this.buttonEdit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(217, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 13);
			this.label3.TabIndex = 22;
			this.label3.Text = "Available Key Maps";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(1, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(122, 13);
			this.label2.TabIndex = 21;
			this.label2.Text = "Using these Key Maps...";
			// 
			// listAvailableKeyMaps
			// 
			this.listAvailableKeyMaps.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listAvailableKeyMaps.FormattingEnabled = true;
			this.listAvailableKeyMaps.Location = new System.Drawing.Point(194, 19);
			this.listAvailableKeyMaps.Name = "listAvailableKeyMaps";
			this.listAvailableKeyMaps.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listAvailableKeyMaps.Size = new System.Drawing.Size(146, 147);
			this.listAvailableKeyMaps.TabIndex = 20;
			this.listAvailableKeyMaps.DoubleClick += new System.EventHandler(this.listAvailableKeyMaps_DoubleClick);
			// 
			// buttonCreate
			// 
			this.buttonCreate.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonCreate.Location = new System.Drawing.Point(152, 77);
			this.buttonCreate.Name = "buttonCreate";
			this.buttonCreate.Size = new System.Drawing.Size(39, 23);
			this.buttonCreate.TabIndex = 19;
			this.buttonCreate.Text = "New";
			this.buttonCreate.UseVisualStyleBackColor = true;
			this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonRemove.Location = new System.Drawing.Point(156, 48);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(30, 23);
			this.buttonRemove.TabIndex = 18;
			this.buttonRemove.Text = ">>";
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonAdd.Location = new System.Drawing.Point(156, 19);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(30, 23);
			this.buttonAdd.TabIndex = 17;
			this.buttonAdd.Text = "<<";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// listUseKeyMaps
			// 
			this.listUseKeyMaps.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.listUseKeyMaps.FormattingEnabled = true;
			this.listUseKeyMaps.Location = new System.Drawing.Point(3, 19);
			this.listUseKeyMaps.Name = "listUseKeyMaps";
			this.listUseKeyMaps.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listUseKeyMaps.Size = new System.Drawing.Size(146, 147);
			this.listUseKeyMaps.TabIndex = 16;
			this.listUseKeyMaps.DoubleClick += new System.EventHandler(this.listUseKeyMaps_DoubleClick);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonEdit.Location = new System.Drawing.Point(152, 106);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(39, 23);
			this.buttonEdit.TabIndex = 23;
			this.buttonEdit.Text = "Edit";
			this.buttonEdit.UseVisualStyleBackColor = true;
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// KeyMapsPicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.listAvailableKeyMaps);
			this.Controls.Add(this.buttonCreate);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.listUseKeyMaps);
			this.Name = "KeyMapsPicker";
			this.Size = new System.Drawing.Size(342, 172);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox listAvailableKeyMaps;
		private System.Windows.Forms.Button buttonCreate;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.ListBox listUseKeyMaps;
		private System.Windows.Forms.Button buttonEdit;
	}
}

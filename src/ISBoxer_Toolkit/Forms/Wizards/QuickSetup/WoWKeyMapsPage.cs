/*
 * A wizard page of checkboxes for choosing which starter key mappings to generate. The constructor
 * builds the controls and then pre-checks three options. Read-only properties expose each
 * checkbox's state to the wizard, and ticking the "none" box disables every other option without
 * changing whether those options are checked.
 */
namespace ISBoxer_Toolkit.Forms.Wizards.QuickSetup
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	internal class WoWKeyMapsPage : WizardPage
	{
		private QuickSetupWizard Wizard;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox checkActionBars;
		private System.Windows.Forms.CheckBox checkJambaMaster;
		private System.Windows.Forms.CheckBox checkJambaFollow;
		private System.Windows.Forms.LinkLabel linkLabel3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkFollow;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkNone;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox checkClickBars;
		private System.Windows.Forms.Label label3;


		public WoWKeyMapsPage(QuickSetupWizard wizard)
		{
			this.Wizard = wizard;
			InitializeComponent();

			// These defaults must follow InitializeComponent, because the checkboxes do not exist
			// before it runs. The follow options start unchecked.
			checkJambaMaster.Checked = true;
			checkActionBars.Checked = true;
			checkClickBars.Checked = true;
		}

		/// <summary>
		/// Both overrides only defer to the base page, so navigation behaves exactly as in
		/// WizardPage.
		/// </summary>
		public override IWizardPage NextPage 
		{
			get 
			{
				
				return base.NextPage;
			}
		}

		public override bool OnNext()
		{
			return base.OnNext();
		}

		public bool wowNone
		{
			get 
			{ 
				return checkNone.Checked;
			}
		}

		/// <summary>
		/// This is only the inverse of wowNone. It stays true even when every individual option is
		/// unchecked.
		/// </summary>
		public bool wowAnyOptions
		{
			get 
			{ 
				return !wowNone;
			}
		}

		public bool wowFollow
		{
			get 
			{ 
				return checkFollow.Checked;
			}
		}

		public bool wowJambaMaster
		{
			get 
			{ 
				return checkJambaMaster.Checked;
			}
		}

		public bool wowJambaFollow
		{
			get 
			{ 
				return checkJambaFollow.Checked;
			}
		}
		/// <summary>
		/// Disabling a checkbox does not clear Checked, so this and the other option getters can
		/// return true while wowNone is set. Callers should test wowNone first.
		/// </summary>
		public bool wowActionBars
		{
			get 
			{ 
				return checkActionBars.Checked;
			}
		}
		public bool wowClickBars
		{
			get 
			{ 
				return checkClickBars.Checked;
			}
		}

		/// <summary>
		/// Runs on every toggle of checkNone, including unticking it. Because Checked values are
		/// never cleared, re-enabling restores the user's earlier choices.
		/// </summary>
		private void checkNone_CheckedChanged(object sender, System.EventArgs e)
		{
			if (wowNone)
			{
				checkFollow.Enabled = false;
				checkJambaMaster.Enabled = false;
				checkJambaFollow.Enabled = false;
				checkActionBars.Enabled = false;
				checkClickBars.Enabled = false;
			}
			else
			{
				checkFollow.Enabled = true;
				checkJambaMaster.Enabled = true;
				checkJambaFollow.Enabled = true;
				checkActionBars.Enabled = true;
				checkClickBars.Enabled = true;
			}
		}

		private void linkLabel3_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Marks the link visited and then opens the address through the shell's default
			// handler.
			linkLabel3.LinkVisited = true;
			System.Diagnostics.Process.Start("http://addon-site.example/");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The container holds the tooltip, which InitializeComponent created with
				// this.components. Child controls are left to base.Dispose.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WoWKeyMapsPage));
			this.checkActionBars = new System.Windows.Forms.CheckBox();
			this.checkJambaMaster = new System.Windows.Forms.CheckBox();
			this.checkJambaFollow = new System.Windows.Forms.CheckBox();
			this.linkLabel3 = new System.Windows.Forms.LinkLabel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkFollow = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.checkNone = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.checkClickBars = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkActionBars
			// 
			this.checkActionBars.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.checkActionBars.AutoSize = true;
			this.checkActionBars.Location = new System.Drawing.Point(74, 56);
			this.checkActionBars.Name = "checkActionBars";
			this.checkActionBars.Size = new System.Drawing.Size(266, 17);
			this.checkActionBars.TabIndex = 0;
			this.checkActionBars.Text = "Action Bar buttons broadcast to all, with auto-assist";
			this.checkActionBars.UseVisualStyleBackColor = true;
			// 
			// checkJambaMaster
			// 
			this.checkJambaMaster.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.checkJambaMaster.AutoSize = true;
			this.checkJambaMaster.Location = new System.Drawing.Point(6, 19);
			this.checkJambaMaster.Name = "checkJambaMaster";
			this.checkJambaMaster.Size = new System.Drawing.Size(222, 17);
			this.checkJambaMaster.TabIndex = 1;
			this.checkJambaMaster.Text = "Set Jamba Master upon Character Switch";
			this.checkJambaMaster.UseVisualStyleBackColor = true;
			// 
			// checkJambaFollow
			// 
			this.checkJambaFollow.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.checkJambaFollow.AutoSize = true;
			this.checkJambaFollow.Location = new System.Drawing.Point(6, 42);
			this.checkJambaFollow.Name = "checkJambaFollow";
			this.checkJambaFollow.Size = new System.Drawing.Size(381, 17);
			this.checkJambaFollow.TabIndex = 7;
			this.checkJambaFollow.Text = "Set Jamba Follow strobing upon Character Switch (NOT RECOMMENDED)";
			this.toolTip1.SetToolTip(this.checkJambaFollow, resources.GetString("checkJambaFollow.ToolTip"));
			this.checkJambaFollow.UseVisualStyleBackColor = true;
			// 
			// linkLabel3
			// 
			this.linkLabel3.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.linkLabel3.AutoSize = true;
			this.linkLabel3.Location = new System.Drawing.Point(258, 0);
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.Size = new System.Drawing.Size(80, 13);
			this.linkLabel3.TabIndex = 9;
			this.linkLabel3.TabStop = true;
			this.linkLabel3.Text = "Jamba web site";
			this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.groupBox1.Controls.Add(this.linkLabel3);
			this.groupBox1.Controls.Add(this.checkJambaFollow);
			this.groupBox1.Controls.Add(this.checkJambaMaster);
			this.groupBox1.Location = new System.Drawing.Point(40, 146);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(401, 72);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Jamba addon (NOT REQUIRED)";
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(37, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(379, 13);
			this.label1.TabIndex = 11;
			this.label1.Text = "ISBoxer can generate basic Key Mappings for you to get you started in no time.";
			// 
			// checkFollow
			// 
			this.checkFollow.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.checkFollow.AutoSize = true;
			this.checkFollow.Location = new System.Drawing.Point(74, 127);
			this.checkFollow.Name = "checkFollow";
			this.checkFollow.Size = new System.Drawing.Size(192, 17);
			this.checkFollow.TabIndex = 12;
			this.checkFollow.Text = "Auto-Follow upon Character Switch";
			this.checkFollow.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(37, 111);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(125, 13);
			this.label2.TabIndex = 13;
			this.label2.Text = "Character Switch options";
			// 
			// checkNone
			// 
			this.checkNone.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.checkNone.AutoSize = true;
			this.checkNone.Location = new System.Drawing.Point(40, 8);
			this.checkNone.Name = "checkNone";
			this.checkNone.Size = new System.Drawing.Size(233, 17);
			this.checkNone.TabIndex = 15;
			this.checkNone.Text = "No, thanks. Do not set these up at this time.";
			this.checkNone.UseVisualStyleBackColor = true;
			this.checkNone.CheckedChanged += new System.EventHandler(this.checkNone_CheckedChanged);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 15000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 100;
			// 
			// checkClickBars
			// 
			this.checkClickBars.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.checkClickBars.AutoSize = true;
			this.checkClickBars.Location = new System.Drawing.Point(74, 77);
			this.checkClickBars.Name = "checkClickBars";
			this.checkClickBars.Size = new System.Drawing.Size(309, 17);
			this.checkClickBars.TabIndex = 16;
			this.checkClickBars.Text = "Click Bar with toggles for these Key Mappings and Repeater";
			this.checkClickBars.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(90, 95);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(271, 13);
			this.label3.TabIndex = 17;
			this.label3.Text = "Note: Position Click Bars with Ctrl+Shift+Alt+G by default";
			// 
			// WoWKeyMapsPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.checkClickBars);
			this.Controls.Add(this.checkNone);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.checkFollow);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.checkActionBars);
			this.Name = "WoWKeyMapsPage";
			this.Size = new System.Drawing.Size(455, 231);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


	}
}

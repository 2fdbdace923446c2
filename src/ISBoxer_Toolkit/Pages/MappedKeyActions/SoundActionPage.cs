/*
 * Edits one SoundAction: the computer, a three-way choice between playing a WAV file and switching
 * ISBoxer sounds on or off, and an action timer. ResetChanges decodes the action's Filename into
 * the radio buttons and text box. ApplyChanges encodes them back, using the literal strings "on"
 * and "off" for the two switch choices. Sounds are previewed through the Win32 PlaySound function
 * imported from WinMM.dll, and the finalizer makes a last PlaySound call with no file name.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
	public class SoundActionPage : ISBoxerPageBase
	{
		#region Private

		System.ComponentModel.IContainer components;
		System.Windows.Forms.TextBox textFilename;
		System.Windows.Forms.Button buttonBrowse;
		System.Windows.Forms.Button buttonTest;
		ISBoxer_Toolkit.Controls.ComputerSelectCombo computerSelectCombo1;
		System.Windows.Forms.Label labelComputer;
		System.Windows.Forms.RadioButton radioPlay;
		System.Windows.Forms.RadioButton radioDisable;
		System.Windows.Forms.RadioButton radioEnable;
		System.Windows.Forms.GroupBox groupBox1;
		System.Windows.Forms.Label labelTimer;
		ISBoxer_Toolkit.Controls.ActionTimerControl actionTimer;

		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public ISBoxer_Toolkit.Configs.KeyMaps.SoundAction SoundAction { get; private set; }

		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

		#endregion Private

		#region Constructor

		/// <summary>
		/// The action and node are stored before InitializeComponent; ResetChanges runs last, once
		/// the controls exist.
		/// </summary>
		public SoundActionPage( ISBoxerTreeNode tn, SoundAction action )
		{
			ISBoxerTreeNode = tn;
			SoundAction = action;
			InitializeComponent();

			labelComputer.Text = Localizers.Terms.Computer;
			labelTimer.Text = Localizers.Terms.Timer;

			// Setup the shortcut context menu
			ContextMenuStrip contextMenu = new ContextMenuStrip();

			contextMenu.Items.Add( Localizers.Menus.UndoPage, null, this.OnUndo );
			contextMenu.Items.Add( Localizers.Menus.ApplyPage, null, this.OnApply );

			this.ContextMenuStrip = contextMenu;

			// Reset the page to default state
			ResetChanges();
		}

		/// <summary>
		/// Runs on the garbage collector's finalizer thread; a null file name asks PlaySound to
		/// stop whatever is still playing.
		/// </summary>
		~SoundActionPage()
		{
			PlaySound( null, 0, 0x00000040 );
		}

		#endregion Constructor

		#region Base Page handling

		public override void ResetChanges()
		{
			this.computerSelectCombo1.RefreshComputers( this.SoundAction.Computer );

			// Filename is compared case-insensitively: "on" or "ON" selects Enable and "off"
			// selects Disable, each with an empty text box. Any other value, including null or
			// empty, selects Play and is shown as the path. A Play path typed as exactly "on" or
			// "off" therefore reads back as a switch choice.
			if( !string.IsNullOrEmpty( this.SoundAction.Filename ) && this.SoundAction.Filename.Equals( "on", StringComparison.InvariantCultureIgnoreCase ) )
			{
				this.radioEnable.Checked = true;
				this.textFilename.Text = "";
			}
			else if( !string.IsNullOrEmpty( this.SoundAction.Filename ) && this.SoundAction.Filename.Equals( "off", StringComparison.InvariantCultureIgnoreCase ) )
			{
				this.radioDisable.Checked = true;
				this.textFilename.Text = "";
			}
			else
			{
				this.radioPlay.Checked = true;
				this.textFilename.Text = this.SoundAction.Filename;
			}

			this.actionTimer.ActionTimer = this.SoundAction.ActionTimer;
		}

		/// <summary>
		/// Writes the computer, the radio choice and the timer, then retitles the tree node. If no
		/// radio button is checked, Filename keeps its old value.
		/// </summary>
		public override void ApplyChanges()
		{
			this.SoundAction.Computer = this.computerSelectCombo1.SelectedComputer;
			if( this.radioPlay.Checked )
			{
				// The text is stored as typed, even when it is empty.
				this.SoundAction.Filename = this.textFilename.Text;
			}
			else if( this.radioEnable.Checked )
			{
				this.SoundAction.Filename = "on";
			}
			else if( this.radioDisable.Checked )
			{
				this.SoundAction.Filename = "off";
			}

			this.SoundAction.ActionTimer = this.actionTimer.ActionTimer;

			ISBoxerTreeNode.Text = SoundAction.ToString();
		}

		private void OnUndo( object sender, EventArgs e )
		{
			this.ResetChanges();
		}

		private void OnApply( object sender, EventArgs e )
		{
			this.ApplyChanges();
		}

		/// <summary>
		/// Applies and returns true only after the base Finish succeeds.
		/// </summary>
		public override bool Finish()
		{
			if( !base.Finish() )
			{
				return false;
			}

			this.ApplyChanges();

			return true;
		}

		#endregion Base Page handling

		#region Private Events

		/// <summary>
		/// A cancelled dialog or an empty file name leaves the current path unchanged.
		/// </summary>
		private void buttonBrowse_Click( object sender, EventArgs e )
		{
			using( OpenFileDialog dialog = new OpenFileDialog() )
			{
			dialog.DefaultExt = "wav";
			dialog.Filter = "WAV Sound files|*.wav|All Files|*.*";
			dialog.RestoreDirectory = true;
			DialogResult result = dialog.ShowDialog();

			if( result != DialogResult.OK || string.IsNullOrEmpty( dialog.FileName ) )
			{
				return;
			}

			this.textFilename.Text = dialog.FileName;
			}
		}

		/// <summary>
		/// Previews the typed path with the flag value shown; an empty box returns without calling
		/// PlaySound.
		/// </summary>
		private void buttonTest_Click( object sender, EventArgs e )
		{
			if( string.IsNullOrEmpty( this.textFilename.Text ) )
			{
				return;
			}

			PlaySound( this.textFilename.Text, 0, 0x00000001 );
		}

		#endregion Private Events

		#region Static stuff for playing sound

		/// <summary>
		/// P/Invoke binding to PlaySound in WinMM.dll; neither caller here uses the bool result.
		/// </summary>
		[DllImport( "WinMM.dll", EntryPoint = "PlaySound" )]
		public static extern bool PlaySound( string fname, int Mod, int flag );

		#endregion Static stuff for playing sound

		#region Designer Code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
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
			this.textFilename = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.buttonTest = new System.Windows.Forms.Button();
			this.computerSelectCombo1 = new ISBoxer_Toolkit.Controls.ComputerSelectCombo();
			this.labelComputer = new System.Windows.Forms.Label();
			this.radioPlay = new System.Windows.Forms.RadioButton();
			this.radioDisable = new System.Windows.Forms.RadioButton();
			this.radioEnable = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelTimer = new System.Windows.Forms.Label();
			this.actionTimer = new ISBoxer_Toolkit.Controls.ActionTimerControl();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// textFilename
			// 
			this.textFilename.Location = new System.Drawing.Point(105, 16);
			this.textFilename.Name = "textFilename";
			this.textFilename.Size = new System.Drawing.Size(190, 20);
			this.textFilename.TabIndex = 0;
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(301, 14);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
			this.buttonBrowse.TabIndex = 1;
			this.buttonBrowse.Text = "Browse ...";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler( this.buttonBrowse_Click );
			// 
			// buttonTest
			// 
			this.buttonTest.Location = new System.Drawing.Point(382, 15);
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.Size = new System.Drawing.Size(54, 23);
			this.buttonTest.TabIndex = 3;
			this.buttonTest.Text = "Test";
			this.buttonTest.UseVisualStyleBackColor = true;
			this.buttonTest.Click += new System.EventHandler( this.buttonTest_Click );
			// 
			// computerSelectCombo1
			// 
			this.computerSelectCombo1.Location = new System.Drawing.Point(64, 3);
			this.computerSelectCombo1.Name = "computerSelectCombo1";
			this.computerSelectCombo1.Size = new System.Drawing.Size(150, 21);
			this.computerSelectCombo1.TabIndex = 4;
			// 
			// labelComputer
			// 
			this.labelComputer.AutoSize = true;
			this.labelComputer.Location = new System.Drawing.Point(6, 7);
			this.labelComputer.Name = "labelComputer";
			this.labelComputer.Size = new System.Drawing.Size(52, 13);
			this.labelComputer.TabIndex = 5;
			this.labelComputer.Text = "Computer";
			// 
			// radioPlay
			// 
			this.radioPlay.AutoSize = true;
			this.radioPlay.Location = new System.Drawing.Point(6, 16);
			this.radioPlay.Name = "radioPlay";
			this.radioPlay.Size = new System.Drawing.Size(93, 17);
			this.radioPlay.TabIndex = 6;
			this.radioPlay.TabStop = true;
			this.radioPlay.Text = "Play sound file";
			this.radioPlay.UseVisualStyleBackColor = true;
			// 
			// radioDisable
			// 
			this.radioDisable.AutoSize = true;
			this.radioDisable.Location = new System.Drawing.Point(6, 40);
			this.radioDisable.Name = "radioDisable";
			this.radioDisable.Size = new System.Drawing.Size(137, 17);
			this.radioDisable.TabIndex = 7;
			this.radioDisable.TabStop = true;
			this.radioDisable.Text = "Disable ISBoxer sounds";
			this.radioDisable.UseVisualStyleBackColor = true;
			// 
			// radioEnable
			// 
			this.radioEnable.AutoSize = true;
			this.radioEnable.Location = new System.Drawing.Point(6, 63);
			this.radioEnable.Name = "radioEnable";
			this.radioEnable.Size = new System.Drawing.Size(135, 17);
			this.radioEnable.TabIndex = 8;
			this.radioEnable.TabStop = true;
			this.radioEnable.Text = "Enable ISBoxer sounds";
			this.radioEnable.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioEnable);
			this.groupBox1.Controls.Add(this.radioDisable);
			this.groupBox1.Controls.Add(this.radioPlay);
			this.groupBox1.Controls.Add(this.buttonTest);
			this.groupBox1.Controls.Add(this.buttonBrowse);
			this.groupBox1.Controls.Add(this.textFilename);
			this.groupBox1.Location = new System.Drawing.Point(3, 30);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(443, 86);
			this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			// 
			// labelTimer
			// 
			this.labelTimer.AutoSize = true;
			this.labelTimer.Location = new System.Drawing.Point(6, 129);
			this.labelTimer.Name = "labelTimer";
			this.labelTimer.Size = new System.Drawing.Size(33, 13);
			this.labelTimer.TabIndex = 32;
			this.labelTimer.Text = "Timer";
			// 
			// actionTimer
			// 
			this.actionTimer.ActionTimer = null;
			this.actionTimer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.actionTimer.Location = new System.Drawing.Point(40, 145);
			this.actionTimer.Name = "actionTimer";
			this.actionTimer.Size = new System.Drawing.Size(399, 20);
			this.actionTimer.TabIndex = 31;
			// 
			// SoundActionPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.labelTimer);
			this.Controls.Add(this.actionTimer);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.labelComputer);
			this.Controls.Add(this.computerSelectCombo1);
			this.Name = "SoundActionPage";
			this.Size = new System.Drawing.Size(450, 179);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#endregion
	}
}

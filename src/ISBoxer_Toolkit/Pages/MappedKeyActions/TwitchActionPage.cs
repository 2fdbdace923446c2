/*
 * Lets the user edit one TwitchAction through WinForms controls, copying data between the action
 * and the controls in both directions. ResetChanges loads the action's fields into the controls
 * and ApplyChanges writes them back, then renames the owning tree node from the updated action.
 * The constructor builds the controls, adds an Undo/Apply context menu that calls these two
 * methods, and loads the initial state. Several numeric fields use -1 for "unset", which maps to
 * an unchecked checkbox.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ISBoxer_Toolkit.TreeNodes;
using ISBoxer_Toolkit.Configs.KeyMaps;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
	public class TwitchActionPage : ISBoxerPageBase
	{
		private System.Windows.Forms.Label labelTarget;
		private ISBoxer_Toolkit.Controls.TargetPicker targetPicker1;
		private System.Windows.Forms.Label label11;
		private ISBoxer_Toolkit.Controls.ActionTimerControl actionTimer;
		private System.Windows.Forms.CheckBox checkScene;
		private System.Windows.Forms.ComboBox comboScene;
		private System.Windows.Forms.CheckBox checkUseStart;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioStop;
		private System.Windows.Forms.RadioButton radioStart;
		private System.Windows.Forms.CheckBox checkCommercial;
		private System.Windows.Forms.RadioButton radioPause;
		private System.Windows.Forms.RadioButton radioUnpause;
		private System.Windows.Forms.RadioButton radioUnmute;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioMute;
		private System.Windows.Forms.CheckBox checkUseMute;
		private System.Windows.Forms.CheckBox checkMicrophoneVolume;
		private System.Windows.Forms.NumericUpDown numericMicVolume;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericPlaybackVolume;
		private System.Windows.Forms.CheckBox checkPlaybackVolume;
		private System.ComponentModel.IContainer components;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TwitchAction TwitchAction {get; private set;}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISBoxerTreeNode ISBoxerTreeNode {get; private set;}
		public TwitchActionPage(ISBoxerTreeNode tn, TwitchAction action)
		{
			this.ISBoxerTreeNode = tn;
			this.TwitchAction = action;
			
			InitializeComponent();

			//Localize
			labelTarget.Text = Localizers.Terms.Target;
			
			ContextMenuStrip cs = new System.Windows.Forms.ContextMenuStrip();			
			cs.Items.Add(Localizers.Menus.UndoPage, null, OnUndo);
			cs.Items.Add(Localizers.Menus.ApplyPage, null, OnApply);
			this.ContextMenuStrip = cs;
			
			// Pre-selects Stop so the stream group always has a checked radio, even when
			// ResetChanges finds no 0 or 1 value to select.
			this.radioStop.Checked = true;
			
			// Must follow InitializeComponent, because ResetChanges writes into the controls
			// created there.
			this.ResetChanges();
		}
		
		/// <summary>
		/// Unchecked maps to -1; otherwise the percent becomes a fraction, e.g. 75 gives 0.75. The
		/// setter turns 0.5 into 50 and checks the box; a negative value only unchecks, keeping the
		/// old number. Values above 1 exceed the control's default 0–100 range.
		/// </summary>
		private float MicrophoneVolume
		{
			get{
				if(!this.checkMicrophoneVolume.Checked){return -1;}
				return ((float)this.numericMicVolume.Value)/100f;
			}
			set{
				if(value<0){
					this.checkMicrophoneVolume.Checked = false;
					return;
				}
				this.numericMicVolume.Value = (decimal)(value*100);
				this.checkMicrophoneVolume.Checked = true;
			}
		}
		
		/// <summary>
		/// Same -1 and percent-to-fraction mapping as MicrophoneVolume, for the playback controls.
		/// </summary>
		private float PlaybackVolume
		{
			get{
				if(!this.checkPlaybackVolume.Checked){return -1;}
				return ((float)this.numericPlaybackVolume.Value)/100f;
			}
			set{
				if(value<0){
					this.checkPlaybackVolume.Checked = false;
					return;
				}
				this.numericPlaybackVolume.Value = (decimal)(value*100);
				this.checkPlaybackVolume.Checked = true;
			}
		}
		
		/// <summary>
		/// Fills the scene list from the Scenes set in the asset file under Program.ISPath. If the
		/// file or set is missing, the list stays empty and select becomes free text. Otherwise
		/// "default" comes first and is selected, then each subset's SceneName follows. A
		/// case-insensitive match selects that entry, e.g. select "Intro" picks a listed "intro".
		/// </summary>
		private void RefreshScenes(string select)
		{
			comboScene.Items.Clear();
			//Read values from ISXTwitch.Assets.XML
			Set iss = InnerSpaceSettings.Load(Program.ISPath + @"\Scripts\ISXTwitch.Assets.XML");
			if(iss == null)
			{
				comboScene.Text = select;
				return;
			}
			Set s1 = iss.FindSet("Scenes");
			if(s1 == null)
			{
				comboScene.Text = select;
				return;
			}
			// Records whether select matched any list entry.
			bool done = false;
			
			//Add built-in: default 
			int i = comboScene.Items.Add("default");
			comboScene.SelectedIndex = i;
			
			if(
				!string.IsNullOrEmpty(select)
				&& select.Equals("default", StringComparison.InvariantCultureIgnoreCase)
			){
				done = true;
			}
			
			Setting sett;
			//Add user defined
			foreach(Set s in s1.Sets)
			{
				sett = s.FindSetting("SceneName");
				if(sett != null)
				{
					i = comboScene.Items.Add(sett.Value);
					
					if(
						!string.IsNullOrEmpty(select)
						&& select.Equals(sett.Value, StringComparison.InvariantCultureIgnoreCase)
					){
						done = true;
						comboScene.SelectedIndex = i;
					}
				}
			}
			
			// Keeps an unlisted scene name visible as typed text. An empty select leaves "default"
			// selected.
			if(!done && !string.IsNullOrEmpty(select))
			{
				comboScene.Text = select;
			}
		}
		
		public override void ResetChanges()
		{
			this.targetPicker1.RefreshTargets(this.TwitchAction.Target,true);
			
			this.MicrophoneVolume = this.TwitchAction.MicrophoneVolume;
			this.PlaybackVolume = this.TwitchAction.PlaybackVolume;
			
			if(!string.IsNullOrEmpty(this.TwitchAction.NewScene))
			{
				this.RefreshScenes(this.TwitchAction.NewScene);
				this.checkScene.Checked = true;
			}else{
				this.RefreshScenes(string.Empty);
				this.checkScene.Checked = false;
			}
			
			this.checkCommercial.Checked = (this.TwitchAction.RunCommercial>0);
			
			// StartStreaming wins over PauseStream when both are set. Values other than 0 and 1
			// leave the previous radio choice in place.
			if(this.TwitchAction.StartStreaming>=0 || this.TwitchAction.PauseStream>=0)
			{
				this.checkUseStart.Checked = true;
				if(this.TwitchAction.StartStreaming==1){
					this.radioStart.Checked = true;
				}else if(this.TwitchAction.StartStreaming==0){
					this.radioStop.Checked = true;
				}else if(this.TwitchAction.PauseStream==1){
					this.radioPause.Checked = true;
				}else if(this.TwitchAction.PauseStream==0){
					this.radioUnpause.Checked = true;
				}
			}else{
				this.checkUseStart.Checked = false;
			}
			
			// The mute radio is set even when the box is unchecked, so any value other than 1
			// shows Un-mute.
			this.checkUseMute.Checked = (this.TwitchAction.MuteMicrophone>=0);
			
			if(this.TwitchAction.MuteMicrophone == 1){
				this.radioMute.Checked = true;
			}else{
				this.radioUnmute.Checked = true;
			}
			
			this.actionTimer.ActionTimer = this.TwitchAction.ActionTimer;
		}
		
		public override void ApplyChanges()
		{
			this.TwitchAction.Target = targetPicker1.SelectedTargetString;
			this.TwitchAction.MicrophoneVolume = this.MicrophoneVolume;
			this.TwitchAction.PlaybackVolume = this.PlaybackVolume;
			
			if(this.checkCommercial.Checked){
				this.TwitchAction.RunCommercial = 1;
			}else{
				this.TwitchAction.RunCommercial = 0;
			}
			
			// An empty string here is what ResetChanges reads back as "scene unchecked".
			if(this.checkScene.Checked && !string.IsNullOrEmpty(this.comboScene.Text))
			{
				this.TwitchAction.NewScene = this.comboScene.Text;
			}else{
				this.TwitchAction.NewScene = string.Empty;
			}
			
			// Encodes the choice as StartStreaming/PauseStream: Start 1/-1, Stop 0/-1, Pause -1/1,
			// Unpause -1/0. At most one of the two is non-negative.
			if(this.checkUseStart.Checked){
				if(this.radioStart.Checked){
					this.TwitchAction.StartStreaming = 1;
					this.TwitchAction.PauseStream = -1;
				}else if(this.radioStop.Checked){
					this.TwitchAction.StartStreaming = 0;
					this.TwitchAction.PauseStream = -1;
				}else if(this.radioPause.Checked){
					this.TwitchAction.StartStreaming = -1;
					this.TwitchAction.PauseStream = 1;
				}else if(this.radioUnpause.Checked){
					this.TwitchAction.StartStreaming = -1;
					this.TwitchAction.PauseStream = 0;
				}else{
					this.TwitchAction.StartStreaming = -1;
					this.TwitchAction.PauseStream = -1;
				}
			}else{
				this.TwitchAction.StartStreaming = -1;
				this.TwitchAction.PauseStream = -1;
			}
			
			if(this.checkUseMute.Checked){
				this.TwitchAction.MuteMicrophone = this.radioMute.Checked?1:0;
			}else{
				this.TwitchAction.MuteMicrophone = -1;
			}
			
			this.TwitchAction.ActionTimer = this.actionTimer.ActionTimer;
			// Refreshes the tree label so it reflects the edited action.
			this.ISBoxerTreeNode.Text = this.TwitchAction.ToString();
		}
		
		private void OnUndo(object sender, EventArgs e)
		{
			this.ResetChanges();
		}
		private void OnApply(object sender, EventArgs e)
		{
			this.ApplyChanges();
		}
		
		/// <summary>
		/// If base.Finish refuses, nothing is written to the action and false is returned.
		/// </summary>
		public override bool Finish()
		{
			if(!base.Finish()){return false;}
			this.ApplyChanges();
			return true;
		}
		
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null){
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		
		/// <summary>
		/// Both volume boxes start at 100, so checking one without a stored value applies 1.0.
		/// </summary>
		private void InitializeComponent() {
			this.label2 = new System.Windows.Forms.Label();
			this.numericPlaybackVolume = new System.Windows.Forms.NumericUpDown();
			this.checkPlaybackVolume = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.numericMicVolume = new System.Windows.Forms.NumericUpDown();
			this.checkMicrophoneVolume = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioUnmute = new System.Windows.Forms.RadioButton();
			this.radioMute = new System.Windows.Forms.RadioButton();
			this.checkUseMute = new System.Windows.Forms.CheckBox();
			this.checkCommercial = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioPause = new System.Windows.Forms.RadioButton();
			this.radioUnpause = new System.Windows.Forms.RadioButton();
			this.radioStop = new System.Windows.Forms.RadioButton();
			this.radioStart = new System.Windows.Forms.RadioButton();
			this.checkUseStart = new System.Windows.Forms.CheckBox();
			this.comboScene = new System.Windows.Forms.ComboBox();
			this.checkScene = new System.Windows.Forms.CheckBox();
			this.label11 = new System.Windows.Forms.Label();
			this.actionTimer = new ISBoxer_Toolkit.Controls.ActionTimerControl();
			this.labelTarget = new System.Windows.Forms.Label();
			this.targetPicker1 = new ISBoxer_Toolkit.Controls.TargetPicker();
			((System.ComponentModel.ISupportInitialize)(this.numericPlaybackVolume)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMicVolume)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(223, 193);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(15, 13);
			this.label2.TabIndex = 46;
			this.label2.Text = "%";
			// 
			// numericPlaybackVolume
			// 
			this.numericPlaybackVolume.Location = new System.Drawing.Point(154, 191);
			this.numericPlaybackVolume.Name = "numericPlaybackVolume";
			this.numericPlaybackVolume.Size = new System.Drawing.Size(66, 20);
			this.numericPlaybackVolume.TabIndex = 45;
			this.numericPlaybackVolume.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			// 
			// checkPlaybackVolume
			// 
			this.checkPlaybackVolume.AutoSize = true;
			this.checkPlaybackVolume.Location = new System.Drawing.Point(11, 192);
			this.checkPlaybackVolume.Name = "checkPlaybackVolume";
			this.checkPlaybackVolume.Size = new System.Drawing.Size(143, 17);
			this.checkPlaybackVolume.TabIndex = 44;
			this.checkPlaybackVolume.Text = "Playback (game) Volume";
			this.checkPlaybackVolume.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(223, 170);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(15, 13);
			this.label1.TabIndex = 43;
			this.label1.Text = "%";
			// 
			// numericMicVolume
			// 
			this.numericMicVolume.Location = new System.Drawing.Point(154, 168);
			this.numericMicVolume.Name = "numericMicVolume";
			this.numericMicVolume.Size = new System.Drawing.Size(66, 20);
			this.numericMicVolume.TabIndex = 42;
			this.numericMicVolume.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			// 
			// checkMicrophoneVolume
			// 
			this.checkMicrophoneVolume.AutoSize = true;
			this.checkMicrophoneVolume.Location = new System.Drawing.Point(11, 169);
			this.checkMicrophoneVolume.Name = "checkMicrophoneVolume";
			this.checkMicrophoneVolume.Size = new System.Drawing.Size(120, 17);
			this.checkMicrophoneVolume.TabIndex = 41;
			this.checkMicrophoneVolume.Text = "Microphone Volume";
			this.checkMicrophoneVolume.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radioUnmute);
			this.groupBox2.Controls.Add(this.radioMute);
			this.groupBox2.Controls.Add(this.checkUseMute);
			this.groupBox2.Location = new System.Drawing.Point(6, 121);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(261, 42);
			this.groupBox2.TabIndex = 40;
			this.groupBox2.TabStop = false;
			// 
			// radioUnmute
			// 
			this.radioUnmute.AutoSize = true;
			this.radioUnmute.Location = new System.Drawing.Point(126, 17);
			this.radioUnmute.Name = "radioUnmute";
			this.radioUnmute.Size = new System.Drawing.Size(124, 17);
			this.radioUnmute.TabIndex = 37;
			this.radioUnmute.TabStop = true;
			this.radioUnmute.Text = "Un-mute Microphone";
			this.radioUnmute.UseVisualStyleBackColor = true;
			// 
			// radioMute
			// 
			this.radioMute.AutoSize = true;
			this.radioMute.Location = new System.Drawing.Point(11, 17);
			this.radioMute.Name = "radioMute";
			this.radioMute.Size = new System.Drawing.Size(108, 17);
			this.radioMute.TabIndex = 36;
			this.radioMute.TabStop = true;
			this.radioMute.Text = "Mute Microphone";
			this.radioMute.UseVisualStyleBackColor = true;
			// 
			// checkUseMute
			// 
			this.checkUseMute.AutoSize = true;
			this.checkUseMute.Location = new System.Drawing.Point(6, 0);
			this.checkUseMute.Name = "checkUseMute";
			this.checkUseMute.Size = new System.Drawing.Size(59, 17);
			this.checkUseMute.TabIndex = 35;
			this.checkUseMute.Text = "modify:";
			this.checkUseMute.UseVisualStyleBackColor = true;
			// 
			// checkCommercial
			// 
			this.checkCommercial.AutoSize = true;
			this.checkCommercial.Location = new System.Drawing.Point(11, 215);
			this.checkCommercial.Name = "checkCommercial";
			this.checkCommercial.Size = new System.Drawing.Size(103, 17);
			this.checkCommercial.TabIndex = 37;
			this.checkCommercial.Text = "Run Commercial";
			this.checkCommercial.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioPause);
			this.groupBox1.Controls.Add(this.radioUnpause);
			this.groupBox1.Controls.Add(this.radioStop);
			this.groupBox1.Controls.Add(this.radioStart);
			this.groupBox1.Controls.Add(this.checkUseStart);
			this.groupBox1.Location = new System.Drawing.Point(6, 46);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(261, 69);
			this.groupBox1.TabIndex = 36;
			this.groupBox1.TabStop = false;
			// 
			// radioPause
			// 
			this.radioPause.AutoSize = true;
			this.radioPause.Location = new System.Drawing.Point(126, 40);
			this.radioPause.Name = "radioPause";
			this.radioPause.Size = new System.Drawing.Size(91, 17);
			this.radioPause.TabIndex = 39;
			this.radioPause.TabStop = true;
			this.radioPause.Text = "Pause Stream";
			this.radioPause.UseVisualStyleBackColor = true;
			// 
			// radioUnpause
			// 
			this.radioUnpause.AutoSize = true;
			this.radioUnpause.Location = new System.Drawing.Point(11, 40);
			this.radioUnpause.Name = "radioUnpause";
			this.radioUnpause.Size = new System.Drawing.Size(104, 17);
			this.radioUnpause.TabIndex = 38;
			this.radioUnpause.TabStop = true;
			this.radioUnpause.Text = "Unpause Stream";
			this.radioUnpause.UseVisualStyleBackColor = true;
			// 
			// radioStop
			// 
			this.radioStop.AutoSize = true;
			this.radioStop.Location = new System.Drawing.Point(126, 17);
			this.radioStop.Name = "radioStop";
			this.radioStop.Size = new System.Drawing.Size(83, 17);
			this.radioStop.TabIndex = 37;
			this.radioStop.TabStop = true;
			this.radioStop.Text = "Stop Stream";
			this.radioStop.UseVisualStyleBackColor = true;
			// 
			// radioStart
			// 
			this.radioStart.AutoSize = true;
			this.radioStart.Location = new System.Drawing.Point(11, 17);
			this.radioStart.Name = "radioStart";
			this.radioStart.Size = new System.Drawing.Size(83, 17);
			this.radioStart.TabIndex = 36;
			this.radioStart.TabStop = true;
			this.radioStart.Text = "Start Stream";
			this.radioStart.UseVisualStyleBackColor = true;
			// 
			// checkUseStart
			// 
			this.checkUseStart.AutoSize = true;
			this.checkUseStart.Location = new System.Drawing.Point(6, 0);
			this.checkUseStart.Name = "checkUseStart";
			this.checkUseStart.Size = new System.Drawing.Size(59, 17);
			this.checkUseStart.TabIndex = 35;
			this.checkUseStart.Text = "modify:";
			this.checkUseStart.UseVisualStyleBackColor = true;
			// 
			// comboScene
			// 
			this.comboScene.FormattingEnabled = true;
			this.comboScene.Location = new System.Drawing.Point(93, 239);
			this.comboScene.Name = "comboScene";
			this.comboScene.Size = new System.Drawing.Size(226, 21);
			this.comboScene.TabIndex = 34;
			// 
			// checkScene
			// 
			this.checkScene.AutoSize = true;
			this.checkScene.Location = new System.Drawing.Point(12, 238);
			this.checkScene.Name = "checkScene";
			this.checkScene.Size = new System.Drawing.Size(76, 17);
			this.checkScene.TabIndex = 33;
			this.checkScene.Text = "Set Scene";
			this.checkScene.UseVisualStyleBackColor = true;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(9, 258);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(33, 13);
			this.label11.TabIndex = 32;
			this.label11.Text = "Timer";
			// 
			// actionTimer
			// 
			this.actionTimer.ActionTimer = null;
			this.actionTimer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.actionTimer.Location = new System.Drawing.Point(43, 274);
			this.actionTimer.Name = "actionTimer";
			this.actionTimer.Size = new System.Drawing.Size(276, 20);
			this.actionTimer.TabIndex = 31;
			// 
			// labelTarget
			// 
			this.labelTarget.AutoSize = true;
			this.labelTarget.Location = new System.Drawing.Point(3, 3);
			this.labelTarget.Name = "labelTarget";
			this.labelTarget.Size = new System.Drawing.Size(38, 13);
			this.labelTarget.TabIndex = 16;
			this.labelTarget.Text = "Target";
			// 
			// targetPicker1
			// 
			this.targetPicker1.AllowSelf = false;
			this.targetPicker1.IncludeRelayGroups = true;
			this.targetPicker1.Location = new System.Drawing.Point(22, 19);
			this.targetPicker1.Name = "targetPicker1";
			this.targetPicker1.Size = new System.Drawing.Size(181, 21);
			this.targetPicker1.TabIndex = 15;
			// 
			// TwitchActionPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numericPlaybackVolume);
			this.Controls.Add(this.checkPlaybackVolume);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numericMicVolume);
			this.Controls.Add(this.checkMicrophoneVolume);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.checkCommercial);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.comboScene);
			this.Controls.Add(this.checkScene);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.actionTimer);
			this.Controls.Add(this.labelTarget);
			this.Controls.Add(this.targetPicker1);
			this.Name = "TwitchActionPage";
			this.Size = new System.Drawing.Size(341, 313);
			((System.ComponentModel.ISupportInitialize)(this.numericPlaybackVolume)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMicVolume)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		#endregion
		
	}
}

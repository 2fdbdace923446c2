/*
 * Edits one SendNextClickAction on a WinForms page. The constructor stores the action and its tree
 * node, builds the controls, then calls ResetChanges to copy the action's values into them.
 * ApplyChanges writes the controls back to the action and retitles the tree node. It runs from the
 * context menu's Apply item, or from Finish once the base check passes. The video-effect settings
 * pass through four properties that each pair an enable checkbox with a value, using Size.Empty,
 * -1 and null to mean "not used".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Configs.KeyMaps;
using ISBoxer_Toolkit.Forms;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Pages.MappedKeyActions
{
	public class SendNextClickActionPage : ISBoxerPageBase
	{
		#region Private
		System.ComponentModel.IContainer components;
		System.Windows.Forms.Label labelTarget;
		Controls.TargetPicker targetMapping;
		System.Windows.Forms.CheckBox checkBlock;
		System.Windows.Forms.CheckBox checkRoundRobin;
		System.Windows.Forms.GroupBox groupBox1;
		System.Windows.Forms.CheckBox checkVideoFeed;
		System.Windows.Forms.NumericUpDown numericOutputAlpha;
		System.Windows.Forms.CheckBox checkOpacity;
		System.Windows.Forms.CheckBox checkUseVideoOutputSize;
		System.Windows.Forms.CheckBox checkUseVideoSourceSize;
		System.Windows.Forms.TextBox textVideoOutputSize;
		System.Windows.Forms.TextBox textVideoSourceSize;
		ISBoxer_Toolkit.Controls.ColorBox colorBox1;
		System.Windows.Forms.CheckBox checkBorder;

		/// <summary>
		/// The action being edited: the page reads it on reset and writes it on apply. It is hidden
		/// from designer serialization so the designer never tries to persist this runtime value.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public ISBoxer_Toolkit.Configs.KeyMaps.SendNextClickAction SendNextClickAction { get; private set; }

		/// <summary>
		/// Tree node whose Text is replaced with the action's ToString() after every apply, so the
		/// tree label follows the edited values.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public ISBoxerTreeNode ISBoxerTreeNode { get; private set; }

		#endregion Private

		#region Constructor

		/// <summary>
		/// Both properties are set before InitializeComponent, and ResetChanges runs last because
		/// it needs the action and every control in place.
		/// </summary>
		public SendNextClickActionPage( ISBoxerTreeNode tn, SendNextClickAction action )
		{
			ISBoxerTreeNode = tn;
			SendNextClickAction = action;
			InitializeComponent();

			// The localized captions replace the designer's text, so they must come after
			// InitializeComponent has created the controls.
			checkRoundRobin.Text = Localizers.Pages.RoundRobinWithinTarget;
			labelTarget.Text = Localizers.Terms.Target;

			// Setup the shortcut context menu
			ContextMenuStrip contextMenu = new ContextMenuStrip();

			// Undo reloads the page from the unchanged action and drops the edits; Apply commits
			// them.
			contextMenu.Items.Add( Localizers.Menus.UndoPage, null, this.OnUndo );
			contextMenu.Items.Add( Localizers.Menus.ApplyPage, null, this.OnApply );

			this.ContextMenuStrip = contextMenu;

			// Reset the page to default state
			ResetChanges();
		}

		#endregion Constructor

		#region Public Properties

		/// <summary>
		/// Source size typed in "WxH" form, or Size.Empty when its checkbox is cleared or the text
		/// doesn't parse.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public System.Drawing.Size SourceSize
		{
			get
			{
				if( !this.checkUseVideoSourceSize.Checked )
				{
					return System.Drawing.Size.Empty;
				}

				try
				{
					// Splits on lowercase 'x' and trims each side, so "640 x 480" gives 640 by
					// 480. Text with no 'x', with an uppercase 'X' or with a non-number throws and
					// falls to Size.Empty, and any third part is ignored.
					string[] sizes = this.textVideoSourceSize.Text.Split( new char[] { 'x' } );
					return new Size( int.Parse( sizes[ 0 ].Trim() ), int.Parse( sizes[ 1 ].Trim() ) );
				} catch { return System.Drawing.Size.Empty; }
			}
			set
			{
				// Size.IsEmpty means width and height are both zero; that case clears the checkbox
				// but still writes "0x0" into the text box.
				if( value.IsEmpty )
				{
					this.checkUseVideoSourceSize.Checked = false;
					this.textVideoSourceSize.Text = value.Width + "x" + value.Height;
				}
				else
				{
					this.checkUseVideoSourceSize.Checked = true;
					this.textVideoSourceSize.Text = value.Width + "x" + value.Height;
				}
			}
		}

		/// <summary>
		/// Same contract as SourceSize, applied to the output-size checkbox and text box.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public System.Drawing.Size OutputSize
		{
			get
			{
				if( !this.checkUseVideoOutputSize.Checked )
				{
					return System.Drawing.Size.Empty;
				}

				try
				{
					string[] sizes = this.textVideoOutputSize.Text.Split( new char[] { 'x' } );
					return new Size( int.Parse( sizes[ 0 ].Trim() ), int.Parse( sizes[ 1 ].Trim() ) );
				} catch { return System.Drawing.Size.Empty; }
			}
			set
			{
				if( value.IsEmpty )
				{
					this.checkUseVideoOutputSize.Checked = false;
					this.textVideoOutputSize.Text = value.Width + "x" + value.Height;
				}
				else
				{
					this.checkUseVideoOutputSize.Checked = true;
					this.textVideoOutputSize.Text = value.Width + "x" + value.Height;
				}
			}
		}

		/// <summary>
		/// Opacity from 0 to 255 while its checkbox is set; -1 stands for "not used".
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public int OutputAlpha
		{
			get
			{
				if( this.checkOpacity.Checked )
				{
					return (int)this.numericOutputAlpha.Value;
				}
				else
				{
					return -1;
				}
			}
			set
			{
				// Any negative value only clears the checkbox and leaves the spinner at its last
				// value.
				if( value < 0 )
				{
					this.checkOpacity.Checked = false;
				}
				else
				{
					this.checkOpacity.Checked = true;
					try
					{
						// Values above 255 are clamped because the spinner's Maximum is 255 and
						// assigning beyond it would throw; for example, 300 is shown as 255.
						if( value > 255 )
						{
							value = 255;
						}

						this.numericOutputAlpha.Value = value;
					}
					catch { }
				}
			}
		}

		/// <summary>
		/// Border colour, or null when the border checkbox is cleared. The getter builds a fresh
		/// RGBColor from the colour box's background on each read.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public RGBColor OutputBorderColor
		{
			get
			{
				if( this.checkBorder.Checked )
				{
					return new RGBColor() { Color = this.colorBox1.BackColor };
				}
				else
				{
					return null;
				}
			}
			set
			{
				// Null clears the checkbox and leaves the colour box showing its previous colour.
				if( value == null )
				{
					this.checkBorder.Checked = false;
				}
				else
				{
					this.checkBorder.Checked = true;
					this.colorBox1.BackColor = value.Color;
				}
			}
		}

		#endregion

		#region Base Page handling

		/// <summary>
		/// Copies every action field into the controls. The Video FX values go through the page's
		/// own properties, so a -1 alpha, a null border or an empty size leaves the matching
		/// checkbox cleared.
		/// </summary>
		public override void ResetChanges()
		{
			// Update BlockLocal and set RefreshTargets for selected target
			this.checkBlock.Checked = this.SendNextClickAction.BlockLocal;
			// Setting checkBlock may already have fired checkBlock_CheckedChanged, which refreshes
			// with the picker's current selection. This call then reloads the list with the
			// action's stored target and block flag.
			this.targetMapping.RefreshTargets( SendNextClickAction.Target, this.checkBlock.Checked );

			// Update RoundRobin
			this.checkRoundRobin.Checked = this.SendNextClickAction.RoundRobin;

			// Update Video FX Info
			this.OutputAlpha = this.SendNextClickAction.VideoOutputAlpha;
			this.OutputBorderColor = this.SendNextClickAction.VideoOutputBorder;
			this.OutputSize = this.SendNextClickAction.VideoOutputSize;
			this.SourceSize = this.SendNextClickAction.VideoSourceSize;
			this.checkVideoFeed.Checked = this.SendNextClickAction.VideoFeed;
		}

		/// <summary>
		/// Writes every control back to the action, then refreshes the tree label from ToString().
		/// </summary>
		public override void ApplyChanges()
		{
			// Update the Target and BlockLocal properties on the action
			this.SendNextClickAction.Target = this.targetMapping.SelectedTargetString;
			this.SendNextClickAction.BlockLocal = this.checkBlock.Checked;

			// Update the Roundrobin property on the action
			this.SendNextClickAction.RoundRobin = this.checkRoundRobin.Checked;

			// Update the Video FX information
			this.SendNextClickAction.VideoFeed = this.checkVideoFeed.Checked;
			// Disabled options are stored as -1, null and Size.Empty, the same markers
			// ResetChanges reads back.
			this.SendNextClickAction.VideoOutputAlpha = this.OutputAlpha;
			this.SendNextClickAction.VideoOutputBorder = this.OutputBorderColor;
			this.SendNextClickAction.VideoOutputSize = this.OutputSize;
			this.SendNextClickAction.VideoSourceSize = this.SourceSize;

			// Update the node text
			ISBoxerTreeNode.Text = SendNextClickAction.ToString();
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
		/// Returns false without applying when the base check fails; otherwise it commits the edits
		/// and reports success.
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
		/// Rebuilds the target list for the new block state while keeping the currently selected
		/// target.
		/// </summary>
		private void checkBlock_CheckedChanged( object sender, EventArgs e )
		{
			// Update the UI
			this.targetMapping.RefreshTargets( this.targetMapping.SelectedTargetString, this.checkBlock.Checked );
		}

		/// <summary>
		/// Opens the picker on the current colour. Only an OK result changes anything, and setting
		/// OutputBorderColor also ticks the border checkbox.
		/// </summary>
		private void colorBox1_Click( object sender, EventArgs e )
		{
			using( ColorPicker picker = new ColorPicker() )
			{
				picker.Color = this.colorBox1.BackColor;
				DialogResult result = picker.ShowDialog();
				if( result != DialogResult.OK )
				{
					return;
				}

				this.OutputBorderColor = new RGBColor() { Color = picker.Color };
			}
		}


		#endregion Private Events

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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.colorBox1 = new ISBoxer_Toolkit.Controls.ColorBox();
			this.checkBorder = new System.Windows.Forms.CheckBox();
			this.checkUseVideoOutputSize = new System.Windows.Forms.CheckBox();
			this.checkUseVideoSourceSize = new System.Windows.Forms.CheckBox();
			this.textVideoOutputSize = new System.Windows.Forms.TextBox();
			this.textVideoSourceSize = new System.Windows.Forms.TextBox();
			this.numericOutputAlpha = new System.Windows.Forms.NumericUpDown();
			this.checkOpacity = new System.Windows.Forms.CheckBox();
			this.checkVideoFeed = new System.Windows.Forms.CheckBox();
			this.checkRoundRobin = new System.Windows.Forms.CheckBox();
			this.checkBlock = new System.Windows.Forms.CheckBox();
			this.labelTarget = new System.Windows.Forms.Label();
			this.targetMapping = new ISBoxer_Toolkit.Controls.TargetPicker();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericOutputAlpha)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.colorBox1);
			this.groupBox1.Controls.Add(this.checkBorder);
			this.groupBox1.Controls.Add(this.checkUseVideoOutputSize);
			this.groupBox1.Controls.Add(this.checkUseVideoSourceSize);
			this.groupBox1.Controls.Add(this.textVideoOutputSize);
			this.groupBox1.Controls.Add(this.textVideoSourceSize);
			this.groupBox1.Controls.Add(this.numericOutputAlpha);
			this.groupBox1.Controls.Add(this.checkOpacity);
			this.groupBox1.Controls.Add(this.checkVideoFeed);
			this.groupBox1.Location = new System.Drawing.Point(15, 100);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(297, 145);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Cursor-based Video FX";
			// 
			// colorBox1
			// 
			this.colorBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorBox1.Location = new System.Drawing.Point(77, 114);
			this.colorBox1.Name = "colorBox1";
			this.colorBox1.Size = new System.Drawing.Size(24, 24);
			this.colorBox1.TabIndex = 36;
			this.colorBox1.Click += new System.EventHandler( this.colorBox1_Click );
			// 
			// checkBorder
			// 
			this.checkBorder.AutoSize = true;
			this.checkBorder.Location = new System.Drawing.Point(14, 117);
			this.checkBorder.Name = "checkBorder";
			this.checkBorder.Size = new System.Drawing.Size(57, 17);
			this.checkBorder.TabIndex = 35;
			this.checkBorder.Text = "Border";
			this.checkBorder.UseVisualStyleBackColor = true;
			// 
			// checkUseVideoOutputSize
			// 
			this.checkUseVideoOutputSize.AutoSize = true;
			this.checkUseVideoOutputSize.Location = new System.Drawing.Point(14, 68);
			this.checkUseVideoOutputSize.Name = "checkUseVideoOutputSize";
			this.checkUseVideoOutputSize.Size = new System.Drawing.Size(107, 17);
			this.checkUseVideoOutputSize.TabIndex = 34;
			this.checkUseVideoOutputSize.Text = "Video output size";
			this.checkUseVideoOutputSize.UseVisualStyleBackColor = true;
			// 
			// checkUseVideoSourceSize
			// 
			this.checkUseVideoSourceSize.AutoSize = true;
			this.checkUseVideoSourceSize.Location = new System.Drawing.Point(14, 42);
			this.checkUseVideoSourceSize.Name = "checkUseVideoSourceSize";
			this.checkUseVideoSourceSize.Size = new System.Drawing.Size(109, 17);
			this.checkUseVideoSourceSize.TabIndex = 33;
			this.checkUseVideoSourceSize.Text = "Video source size";
			this.checkUseVideoSourceSize.UseVisualStyleBackColor = true;
			// 
			// textVideoOutputSize
			// 
			this.textVideoOutputSize.Location = new System.Drawing.Point(126, 66);
			this.textVideoOutputSize.Name = "textVideoOutputSize";
			this.textVideoOutputSize.Size = new System.Drawing.Size(100, 20);
			this.textVideoOutputSize.TabIndex = 32;
			// 
			// textVideoSourceSize
			// 
			this.textVideoSourceSize.Location = new System.Drawing.Point(126, 40);
			this.textVideoSourceSize.Name = "textVideoSourceSize";
			this.textVideoSourceSize.Size = new System.Drawing.Size(100, 20);
			this.textVideoSourceSize.TabIndex = 31;
			// 
			// numericOutputAlpha
			// 
			this.numericOutputAlpha.Location = new System.Drawing.Point(126, 92);
			this.numericOutputAlpha.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.numericOutputAlpha.Name = "numericOutputAlpha";
			this.numericOutputAlpha.Size = new System.Drawing.Size(50, 20);
			this.numericOutputAlpha.TabIndex = 30;
			this.numericOutputAlpha.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
			// 
			// checkOpacity
			// 
			this.checkOpacity.AutoSize = true;
			this.checkOpacity.Location = new System.Drawing.Point(14, 93);
			this.checkOpacity.Name = "checkOpacity";
			this.checkOpacity.Size = new System.Drawing.Size(98, 17);
			this.checkOpacity.TabIndex = 29;
			this.checkOpacity.Text = "Opacity (0-255)";
			this.checkOpacity.UseVisualStyleBackColor = true;
			// 
			// checkVideoFeed
			// 
			this.checkVideoFeed.AutoSize = true;
			this.checkVideoFeed.Location = new System.Drawing.Point(14, 19);
			this.checkVideoFeed.Name = "checkVideoFeed";
			this.checkVideoFeed.Size = new System.Drawing.Size(228, 17);
			this.checkVideoFeed.TabIndex = 0;
			this.checkVideoFeed.Text = "Use Video FX during this Send Next Click";
			this.checkVideoFeed.UseVisualStyleBackColor = true;
			// 
			// checkRoundRobin
			// 
			this.checkRoundRobin.AutoSize = true;
			this.checkRoundRobin.Location = new System.Drawing.Point(9, 75);
			this.checkRoundRobin.Name = "checkRoundRobin";
			this.checkRoundRobin.Size = new System.Drawing.Size(191, 17);
			this.checkRoundRobin.TabIndex = 7;
			this.checkRoundRobin.Text = "Round-robin within selected Target";
			this.checkRoundRobin.UseVisualStyleBackColor = true;
			// 
			// checkBlock
			// 
			this.checkBlock.AutoSize = true;
			this.checkBlock.Location = new System.Drawing.Point(9, 52);
			this.checkBlock.Name = "checkBlock";
			this.checkBlock.Size = new System.Drawing.Size(176, 17);
			this.checkBlock.TabIndex = 6;
			this.checkBlock.Text = "Block click from current window";
			this.checkBlock.UseVisualStyleBackColor = true;
			this.checkBlock.CheckedChanged += new System.EventHandler( this.checkBlock_CheckedChanged );
			// 
			// labelTarget
			// 
			this.labelTarget.AutoSize = true;
			this.labelTarget.Location = new System.Drawing.Point(6, 7);
			this.labelTarget.Name = "labelTarget";
			this.labelTarget.Size = new System.Drawing.Size(38, 13);
			this.labelTarget.TabIndex = 5;
			this.labelTarget.Text = "Target";
			// 
			// targetMapping
			// 
			this.targetMapping.AllowSelf = false;
			this.targetMapping.IncludeRelayGroups = true;
			this.targetMapping.Location = new System.Drawing.Point(28, 24);
			this.targetMapping.Name = "targetMapping";
			this.targetMapping.Size = new System.Drawing.Size(212, 21);
			this.targetMapping.TabIndex = 4;
			// 
			// SendNextClickActionPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.checkRoundRobin);
			this.Controls.Add(this.checkBlock);
			this.Controls.Add(this.labelTarget);
			this.Controls.Add(this.targetMapping);
			this.Name = "SendNextClickActionPage";
			this.Size = new System.Drawing.Size(326, 256);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericOutputAlpha)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion
	}
}

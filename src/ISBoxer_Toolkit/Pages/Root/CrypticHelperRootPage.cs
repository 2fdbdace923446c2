/*
 * Shows the profile's Cryptic Studios macro sets and their macros as an editable tree, and keeps
 * that tree in step with the lists in Program.ToolkitProfile. The page builds a fixed root with a
 * macro-sets node under it, and ResetChanges rebuilds everything below that node from the profile.
 * Menu actions (new, copy, rename, delete, sort, reorder) change the tree node and the matching
 * model list together, so both keep the same order. Paste does not patch nodes: it imports a
 * deserialized Box, calls Program.DelayedLoad and then rebuilds the tree. Sort, paste and
 * copy-to-clipboard first call FinishCurrentPage, so pending edits on the open property page are
 * committed before the data is read or changed.
 */
using System;
using System.Collections.Generic;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Pages.Leaf;
using ISBoxer_Toolkit.TreeNodes;
using System.Windows.Forms;
using ISBoxer_Toolkit.Utils;

namespace ISBoxer_Toolkit.Pages.Root
{
	public class CrypticHelperRootPage : ISBoxer_Toolkit.Controls.PropertyTreePanel
	{
		public CrypticHelperRootPage()
		{
			InitializeComponent();

			// Default splitter position; OnLayout replaces it with a saved value when one exists.
			this.SplitterDistance = 100;
			// The handler is attached after the default distance is set, so that first assignment
			// is not stored in the global settings.
			this.splitContainer1.SplitterMoved += new SplitterEventHandler( splitContainer1_SplitterMoved );
			this.LabelEdit = true;
			this.Root = new BasicTreeNode( this, "Cryptic Studios" );
			this.Tree.Nodes.Add( Root );

			this.MacroSetsRoot = new MacroSetsRootNode( this );
			this.Root.Nodes.Add( MacroSetsRoot );

			// Must run after MacroSetsRoot exists, because ResetChanges clears and refills that
			// node from the profile.
			ResetChanges();

			this.Root.Expand();
			this.MacroSetsRoot.Expand();
		}

		/// <summary>
		/// Runs on every layout pass. A saved value of zero or less counts as "nothing saved", so
		/// the default of 100 is kept.
		/// </summary>
		protected override void OnLayout( LayoutEventArgs e )
		{
			base.OnLayout( e );
			if( Program.GlobalSettings.LastBottomSplitter > 0 )
			{
				this.SplitterDistance = Program.GlobalSettings.LastBottomSplitter;
			}
		}

		private void splitContainer1_SplitterMoved( object sender , SplitterEventArgs e )
		{
			// Moves that happen while LayoutChanging is set are not saved, including the one made
			// by OnLayout restoring the stored value. Other moves are written back to
			// LastBottomSplitter.
			if( !LayoutChanging ) Program.GlobalSettings.LastBottomSplitter = this.SplitterDistance;
		}

		/// <summary>
		/// Throws away every macro set and macro node and recreates them from
		/// Program.ToolkitProfile.CrypticMacroSets. Paste and import use this instead of updating
		/// nodes one by one.
		/// </summary>
		public override void ResetChanges()
		{
			this.MacroSetsRoot.Nodes.Clear();
			this.MacroSetsRoot.AddCrypticMacroSets();
		}

		/// <summary>
		/// Hidden from designer serialization, so the designer writes no code for these nodes that
		/// are built at runtime.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public ISBoxer_Toolkit.TreeNodes.BasicTreeNode Root { get; private set; }
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public MacroSetsRootNode MacroSetsRoot { get; private set; }

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Node for one macro set. Tag and CrypticMacroSet refer to the same set object. Child
		/// nodes are built from macroSet.CrypticMacros, and a null list gives a set node with no
		/// children.
		/// </summary>
		public class CrypticMacroSetTreeNode : ISBoxer_Toolkit.TreeNodes.ISBoxerTreeNode
		{
			public CrypticMacroSetTreeNode( CrypticHelperRootPage panel , CrypticMacroSet macroSet )
				: base( panel )
			{
				this.CrypticHelperPage = panel;
				this.CrypticMacroSet = macroSet;
				this.Tag = macroSet;
				Text = macroSet.Name;
				WikiHelpURL = "Cryptic_Studios_Macro_Library";

				if( macroSet.CrypticMacros != null )
				{
					foreach( CrypticMacro macro in macroSet.CrypticMacros )
					{
						AddCrypticMacro( macro );
					}
				}
			}

			#region Properties

			public CrypticHelperRootPage CrypticHelperPage { get; private set; }
			public CrypticMacroSet CrypticMacroSet { get; private set; }

			/// <summary>
			/// The getter reads the current order of the child nodes, so it reflects Move Up/Down
			/// reordering. The setter replaces all children, and null leaves the node empty. The
			/// cast in foreach expects every child to be a CrypticMacroTreeNode.
			/// </summary>
			public List<CrypticMacro> CrypticMacros
			{
				get
				{
					List<CrypticMacro> macros = new List<CrypticMacro>();
					foreach( CrypticMacroTreeNode macroNode in Nodes )
					{
						macros.Add( macroNode.CrypticMacro );
					}
					return macros;
				}
				set
				{
					this.Nodes.Clear();
					if( value == null ) return;
					foreach( CrypticMacro macro in value )
					{
						AddCrypticMacro( macro );
					}
				}
			}

			#endregion

			public override bool Editable
			{
				get
				{
					return true;
				}
			}

			public override ISBoxerPageBase GetPage()
			{
				return new CrypticMacroSetPage( CrypticMacroSet );
			}

			/// <summary>
			/// The menu is rebuilt on every read. A paste entry appears only when the clipboard
			/// text deserializes to a Box holding a List&lt;CrypticMacro&gt; or a single
			/// CrypticMacro. Any other boxed type adds no paste item.
			/// </summary>
			public override System.Windows.Forms.ContextMenuStrip ContextMenuStrip
			{
				get
				{
					ContextMenuStrip cms = new ContextMenuStrip();
					cms.Items.Add( Localizers.Menus.CreateTerm( Localizers.Terms.CrypticMacro ) , null , OnNewCrypticMacro );
					cms.Items.Add( "-" );
					cms.Items.Add( Localizers.Menus.MakeCopy , null , OnCopy );
					cms.Items.Add( Localizers.Menus.Rename , null , OnRename );
					cms.Items.Add( Localizers.Menus.Delete , null , OnDelete );
					cms.Items.Add( "-" );
					cms.Items.Add( Localizers.Menus.Sort , null , OnSort );
					cms.Items.Add( Localizers.Menus.MoveUp , null , OnMoveUp );
					cms.Items.Add( Localizers.Menus.MoveDown , null , OnMoveDown );
					cms.Items.Add( Localizers.Menus.CopyTerm( Localizers.Terms.CrypticMacroSet ) , null , OnCopyToClipboard );
					if( Clipboard.ContainsText() )
					{
						Box box = Box.Deserialize( Clipboard.GetText() );
						if( box != null )
						{
							Type type = box.Type;
							if( type == typeof( List<CrypticMacro> ) )
							{
								cms.Items.Add( Localizers.Menus.PasteTerm( Localizers.Terms.CrypticMacros ) , null , OnPasteBoxFromClipboard );
							}
							else if( type == typeof( CrypticMacro ) )
							{
								cms.Items.Add( Localizers.Menus.PasteTerm( Localizers.Terms.CrypticMacro ) , null , OnPasteBoxFromClipboard );
							}
						}
					}
					return cms;
				}
				set
				{
					base.ContextMenuStrip = value;
				}
			}

			public override bool Reorderable
			{
				get
				{
					return true;
				}
			}

			/// <summary>
			/// Orders by Name with string.CompareTo, which is a culture-sensitive comparison.
			/// </summary>
			private static int Compare( CrypticMacro x , CrypticMacro y )
			{
				return x.Name.CompareTo( y.Name );
			}

			#region Actions

			/// <summary>
			/// Returns true whenever the clipboard holds text, even if that text does not
			/// deserialize to a Box.
			/// </summary>
			public override bool OnPasteClipboard()
			{
				if( Clipboard.ContainsText() )
				{
					OnPasteBoxFromClipboard( this , null );
					return true;
				}
				return false;
			}

			/// <summary>
			/// Imports the boxed content into this set, then rebuilds the whole page. After
			/// ResetChanges this node has been replaced by a new one.
			/// </summary>
			protected override void OnPasteBoxFromClipboard( object sender , EventArgs e )
			{
				if( !Program.MainForm.MainPage.FinishCurrentPage() )
				{
					MessageBox.Show( Localizers.Messages.FinishBeforeImporting );
					return;
				}
				Box box = Box.Deserialize( Clipboard.GetText() );
				if( box != null )
				{
					this.CrypticMacroSet.Import( box );
					Program.DelayedLoad();
					this.CrypticHelperPage.ResetChanges();
				}
			}

			/// <summary>
			/// Sorts the model list in place and then recreates the child nodes from it, so tree
			/// order matches list order. A null macro list leaves the node unchanged.
			/// </summary>
			private void OnSort( object sender , EventArgs e )
			{
				if( !Program.MainForm.MainPage.FinishCurrentPage() )
				{
					MessageBox.Show( Localizers.Messages.FinishBeforeSorting );
					return;
				}
				if( CrypticMacroSet.CrypticMacros != null )
				{
					this.Nodes.Clear();
					CrypticMacroSet.CrypticMacros.Sort( Compare );
					foreach( CrypticMacro macro in CrypticMacroSet.CrypticMacros )
					{
						AddCrypticMacro( macro );
					}
					Expand();
				}
			}

			/// <summary>
			/// After sets are reordered, the profile's set list is replaced by the order read from
			/// the MacroSetsRoot child nodes.
			/// </summary>
			public override void OnOrderChanged()
			{
				Program.ToolkitProfile.CrypticMacroSets = this.CrypticHelperPage.MacroSetsRoot.CrypticMacroSets;
			}

			/// <summary>
			/// The node is added and label editing starts before the macro joins the set's list.
			/// Both appends go to the end, so the tree and list indices still match.
			/// </summary>
			private void OnNewCrypticMacro( object sender , EventArgs e )
			{
				Program.MainForm.CollapseSelectedNode();
				CrypticMacro item = new CrypticMacro()
				{
					Name = "New Cryptic Macro"
				};
				this.Expand();
				this.AddCrypticMacro( item ).SafeBeginEdit();
				CrypticMacroSet.CrypticMacros.Add( item );
			}

			public override bool OnCopyToClipboard()
			{
				OnCopyToClipboard( null , null );
				return true;
			}

			private void OnCopyToClipboard( object sender , EventArgs e )
			{
				if( !Program.MainForm.MainPage.FinishCurrentPage() )
				{
					MessageBox.Show( Localizers.Messages.FinishBeforeSaving );
					return;
				}
				Clipboard.SetText( Box.BoxObject( this.CrypticMacroSet ).Serialize() );
			}

			/// <summary>
			/// Duplicates the set with the copy constructor and renames it through CopyOfItem. The
			/// copy is appended to both the profile list and the tree, which keeps their order
			/// aligned.
			/// </summary>
			private void OnCopy( object sender , EventArgs e )
			{
				if( !PropertyTreePanel.FinishCurrentPage() ) return;

				Program.MainForm.CollapseSelectedNode();
				CrypticMacroSet crypticMacroSet = new CrypticMacroSet( CrypticMacroSet );
				crypticMacroSet.Name = Localizers.Trees.CopyOfItem( crypticMacroSet.Name );
				Program.ToolkitProfile.CrypticMacroSets.Add( crypticMacroSet );
				this.CrypticHelperPage.MacroSetsRoot.AddMacroSet( crypticMacroSet );
			}

			/// <summary>
			/// Collapses the selected node before starting the label edit.
			/// </summary>
			private void OnRename( object sender , EventArgs e )
			{
				Program.MainForm.CollapseSelectedNode();
				SafeBeginEdit();
			}

			/// <summary>
			/// The tree node is removed only when OnDelete reports that the user confirmed.
			/// </summary>
			private void OnDelete( object sender , EventArgs e )
			{
				if( OnDelete() )
				{
					Remove();
				}
			}

			#endregion

			public override object GetObject()
			{
				return CrypticMacroSet;
			}

			/// <summary>
			/// Asks for confirmation and, on Yes, removes the set from the profile list. Removing
			/// the node is left to the caller. On No, both the tree and the profile are left
			/// untouched.
			/// </summary>
			public override bool OnDelete()
			{
				if( MessageBox.Show( "Are you sure you want to delete the Cryptic Macro Set '" + CrypticMacroSet.Name + "' along with any Cryptic Macros inside it?" , "Please confirm" , MessageBoxButtons.YesNo ) == DialogResult.Yes )
				{
					Program.ToolkitProfile.CrypticMacroSets.Remove( CrypticMacroSet );
					Program.MainForm.CollapseSelectedNode();
					return true;
				}
				return false;
			}

			#region Label Editing

			/// <summary>
			/// For example, with sets "A" and "B", renaming B to "A" finds A, which differs from B,
			/// and is rejected. Renaming A to "A" finds A itself and is accepted.
			/// </summary>
			public override bool OnEditLabel( string newtext )
			{
				// Prevent duplicate macro set names
				CrypticMacroSet cmset = Program.ToolkitProfile.FindCrypticMacroSet( newtext );
				if( cmset != null && cmset != CrypticMacroSet )
				{
					return false;
				}
				Program.MainForm.CollapseSelectedNode();
				CrypticMacroSet.Name = newtext;
				return true;
			}

			#endregion

			/// <summary>
			/// Only creates and attaches the tree node, linked back to this page and this set node.
			/// Callers must also add the macro to CrypticMacroSet.CrypticMacros.
			/// </summary>
			public CrypticMacroTreeNode AddCrypticMacro( CrypticMacro CrypticMacro )
			{
				CrypticMacroTreeNode winMTN = new CrypticMacroTreeNode( this.CrypticHelperPage , this , CrypticMacro );
				this.Nodes.Add( winMTN );
				winMTN.Expand();
				return winMTN;
			}
		}

		/// <summary>
		/// Leaf node for one macro. It keeps its parent set node so that deletes, copies and
		/// reorders can reach the set's macro list.
		/// </summary>
		public class CrypticMacroTreeNode : ISBoxer_Toolkit.TreeNodes.ISBoxerTreeNode
		{
			public CrypticMacroTreeNode( CrypticHelperRootPage panel , CrypticMacroSetTreeNode macroSetNode , CrypticMacro macro )
				: base( panel )
			{
				this.CrypticHelperPage = panel;
				this.CrypticMacroSetTreeNode = macroSetNode;
				CrypticMacro = macro;
				WikiHelpURL = "Cryptic_Studios:Macro";
				Tag = macro;
				this.Text = macro.Name;
			}

			public CrypticHelperRootPage CrypticHelperPage
			{
				get;
				private set;
			}

			public CrypticMacro CrypticMacro
			{
				get;
				private set;
			}

			public CrypticMacroSetTreeNode CrypticMacroSetTreeNode
			{
				get;
				private set;
			}

			public override bool Editable
			{
				get
				{
					return true;
				}
			}

			public override ISBoxerPageBase GetPage()
			{
				return new CrypticMacroPage( CrypticMacro );
			}

			public override System.Windows.Forms.ContextMenuStrip ContextMenuStrip
			{
				get
				{
					ContextMenuStrip cms = new ContextMenuStrip();
					cms.Items.Add( Localizers.Menus.MakeCopy , null , OnCopy );
					cms.Items.Add( Localizers.Menus.Rename , null , OnRename );
					cms.Items.Add( Localizers.Menus.Delete , null , OnDelete );
					cms.Items.Add( "-" );
					cms.Items.Add( Localizers.Menus.MoveUp , null , OnMoveUp );
					cms.Items.Add( Localizers.Menus.MoveDown , null , OnMoveDown );
					cms.Items.Add( Localizers.Menus.CopyTerm( Localizers.Terms.CrypticMacro ) , null , OnCopyToClipboard );
					return cms;
				}
				set
				{
					base.ContextMenuStrip = value;
				}
			}

			public override bool Reorderable
			{
				get
				{
					return true;
				}
			}

			/// <summary>
			/// After a move, the set's macro list is replaced by the order read from the sibling
			/// nodes through the parent's CrypticMacros getter.
			/// </summary>
			public override void OnOrderChanged()
			{
				CrypticMacroSetTreeNode.CrypticMacroSet.CrypticMacros = CrypticMacroSetTreeNode.CrypticMacros;
			}

			#region Actions

			public override bool OnCopyToClipboard()
			{
				OnCopyToClipboard( null , null );
				return true;
			}

			/// <summary>
			/// Serializes only this macro, boxed so a set node can recognise it as a single
			/// CrypticMacro when pasting.
			/// </summary>
			private void OnCopyToClipboard( object sender , EventArgs e )
			{
				if( !Program.MainForm.MainPage.FinishCurrentPage() )
				{
					MessageBox.Show( Localizers.Messages.FinishBeforeSaving );
					return;
				}
				Clipboard.SetText( Box.BoxObject( CrypticMacro ).Serialize() );
			}

			/// <summary>
			/// Appends the renamed copy to the parent set's list and to the parent node, keeping
			/// both in the same order.
			/// </summary>
			private void OnCopy( object sender , EventArgs e )
			{
				if( !PropertyTreePanel.FinishCurrentPage() ) return;

				Program.MainForm.CollapseSelectedNode();
				CrypticMacro crypticMacro = new CrypticMacro( CrypticMacro );
				crypticMacro.Name = Localizers.Trees.CopyOfItem( crypticMacro.Name );
				CrypticMacroSetTreeNode.CrypticMacroSet.CrypticMacros.Add( crypticMacro );
				this.CrypticMacroSetTreeNode.AddCrypticMacro( crypticMacro );
			}

			private void OnRename( object sender , EventArgs e )
			{
				Program.MainForm.CollapseSelectedNode();
				SafeBeginEdit();
			}

			private void OnDelete( object sender , EventArgs e )
			{
				if( OnDelete() )
				{
					Remove();
				}
			}

			#endregion

			public override object GetObject()
			{
				return CrypticMacro;
			}

			/// <summary>
			/// On Yes, removes the macro from the parent set's list. Removing the node is left to
			/// the caller.
			/// </summary>
			public override bool OnDelete()
			{
				if( MessageBox.Show( "Are you sure you want to delete the Cryptic Macro '" + CrypticMacro.Name + "'?" , "Please confirm" , MessageBoxButtons.YesNo ) == DialogResult.Yes )
				{
					this.CrypticMacroSetTreeNode.CrypticMacroSet.CrypticMacros.Remove( CrypticMacro );
					Program.MainForm.CollapseSelectedNode();
					return true;
				}
				return false;
			}

			#region Label Editing

			/// <summary>
			/// The duplicate check covers only the parent set, so two different sets may each hold
			/// a macro with the same name.
			/// </summary>
			public override bool OnEditLabel( string newtext )
			{
				// Prevent duplicate macro names within the set
				CrypticMacro existing = this.CrypticMacroSetTreeNode.CrypticMacroSet.FindCrypticMacro( newtext );
				if( existing != null && existing != CrypticMacro )
				{
					return false;
				}
				Program.MainForm.CollapseSelectedNode();
				CrypticMacro.Name = newtext;
				return true;
			}

			#endregion

			/// <summary>
			/// Extra text for the node: the macro's key combo as a string, or null when the combo
			/// is missing or invalid.
			/// </summary>
			public override string TextAddendum
			{
				get
				{
					if( !FullISKeyCombo.IsNullOrInvalid( CrypticMacro.Combo ) )
					{
						return CrypticMacro.Combo.ToString();
					}
					return null;
				}
			}
		}

		/// <summary>
		/// Parent node for all macro sets. Its children are CrypticMacroSetTreeNode instances that
		/// mirror Program.ToolkitProfile.CrypticMacroSets.
		/// </summary>
		public class MacroSetsRootNode : ISBoxer_Toolkit.TreeNodes.BasicTreeNode
		{
			public MacroSetsRootNode( CrypticHelperRootPage panel)
				: base( panel , Localizers.Trees.MacroSets )
			{
				CrypticHelperPage = panel;
				WikiHelpURL = "Cryptic_Studios_Macro_Library";
			}

			/// <summary>
			/// Appends nodes without clearing first, so callers clear Nodes beforehand. AddMacroSet
			/// expands each new node, and then every node except the first is collapsed. With three
			/// sets, only the first stays open. A null profile list adds nothing.
			/// </summary>
			public void AddCrypticMacroSets()
			{
				bool first = true;
				if( Program.ToolkitProfile.CrypticMacroSets != null )
				{
					foreach( CrypticMacroSet macroSet in Program.ToolkitProfile.CrypticMacroSets )
					{
						CrypticMacroSetTreeNode macroSetNode = AddMacroSet( macroSet );
						if( first )
						{
							first = false;
						}
						else macroSetNode.Collapse();
					}
				}
			}

			#region Properties

			public CrypticHelperRootPage CrypticHelperPage { get; private set; }

			/// <summary>
			/// Paste entries appear only for a boxed List&lt;CrypticMacroSet&gt; or a single
			/// CrypticMacroSet.
			/// </summary>
			public override ContextMenuStrip ContextMenuStrip
			{
				get
				{
					ContextMenuStrip cms = new ContextMenuStrip();
					cms.Items.Add( Localizers.Menus.CreateTerm( Localizers.Terms.CrypticMacroSet ) , null , OnNewCrypticMacroSet );
					cms.Items.Add( "-" );
					cms.Items.Add( Localizers.Menus.Sort , null , OnSort );
					cms.Items.Add( Localizers.Menus.CopyTerm( Localizers.Terms.CrypticMacroSets ) , null , OnCopyToClipboard );
					if( Clipboard.ContainsText() )
					{
						Box box = Box.Deserialize( Clipboard.GetText() );
						if( box != null )
						{
							Type type = box.Type;
							if( type == typeof( List<CrypticMacroSet> ) )
							{
								cms.Items.Add( Localizers.Menus.PasteTerm( Localizers.Terms.CrypticMacroSets ) , null , OnPasteBoxFromClipboard );
							}
							else if( type == typeof( CrypticMacroSet ) )
							{
								cms.Items.Add( Localizers.Menus.PasteTerm( Localizers.Terms.CrypticMacroSet ) , null , OnPasteBoxFromClipboard );
							}
						}
					}
					return cms;
				}
				set
				{
					base.ContextMenuStrip = value;
				}
			}

			private static int Compare( CrypticMacroSet x , CrypticMacroSet y )
			{
				return x.Name.CompareTo( y.Name );
			}

			/// <summary>
			/// Sorts the profile list in place, assigns it back through the profile property, then
			/// rebuilds all set nodes so the tree shows the new order.
			/// </summary>
			private void OnSort( object sender , EventArgs e )
			{
				if( !Program.MainForm.MainPage.FinishCurrentPage() )
				{
					MessageBox.Show( Localizers.Messages.FinishBeforeSorting );
					return;
				}
				List<CrypticMacroSet> macroSets = Program.ToolkitProfile.CrypticMacroSets;
				macroSets.Sort( Compare );
				Program.ToolkitProfile.CrypticMacroSets = macroSets;
				this.Nodes.Clear();
				AddCrypticMacroSets();
			}

			#endregion

			public override bool OnPasteClipboard()
			{
				if( Clipboard.ContainsText() )
				{
					OnPasteBoxFromClipboard( this , null );
					return true;
				}
				return false;
			}

			/// <summary>
			/// Imports into the profile itself rather than into one set, then rebuilds the page.
			/// </summary>
			protected override void OnPasteBoxFromClipboard( object sender , EventArgs e )
			{
				if( !Program.MainForm.MainPage.FinishCurrentPage() )
				{
					MessageBox.Show( Localizers.Messages.FinishBeforeImporting );
					return;
				}
				Box box = Box.Deserialize( Clipboard.GetText() );
				if( box != null )
				{
					Program.ToolkitProfile.Import( box );
					Program.DelayedLoad();
					CrypticHelperPage.ResetChanges();
				}
			}

			/// <summary>
			/// The getter lists sets in tree order, which set nodes use to write the reordered list
			/// back to the profile. The setter replaces all child nodes, and null leaves the node
			/// empty.
			/// </summary>
			public List<CrypticMacroSet> CrypticMacroSets
			{
				get
				{
					List<CrypticMacroSet> macroSets = new List<CrypticMacroSet>();
					foreach( CrypticMacroSetTreeNode macroSetNode in Nodes )
					{
						macroSets.Add( macroSetNode.CrypticMacroSet );
					}
					return macroSets;
				}
				set
				{
					this.Nodes.Clear();
					if( value == null ) return;
					foreach( CrypticMacroSet macroSet in value )
					{
						this.AddMacroSet( macroSet );
					}
				}
			}

			/// <summary>
			/// The node is added and its label edit starts before the set is appended to the
			/// profile list. Both appends go to the end, so their order matches.
			/// </summary>
			private void OnNewCrypticMacroSet( object sender , EventArgs e )
			{
				Program.MainForm.CollapseSelectedNode();
				CrypticMacroSet macroSet = new CrypticMacroSet()
				{
					Name = Localizers.Trees.NewTerm( Localizers.Terms.CrypticMacroSet )
				};
				this.Expand();
				this.AddMacroSet( macroSet ).SafeBeginEdit();
				Program.ToolkitProfile.CrypticMacroSets.Add( macroSet );
			}

			public override bool OnCopyToClipboard()
			{
				OnCopyToClipboard( null , null );
				return true;
			}

			private void OnCopyToClipboard( object sender , EventArgs e )
			{
				if( !Program.MainForm.MainPage.FinishCurrentPage() )
				{
					MessageBox.Show( Localizers.Messages.FinishBeforeSaving );
					return;
				}
				// Copies the profile's list of sets, boxed as a List<CrypticMacroSet>, rather than
				// reading the tree nodes.
				Clipboard.SetText( Box.BoxObject( Program.ToolkitProfile.CrypticMacroSets ).Serialize() );
			}

			/// <summary>
			/// This node has no editable properties of its own, so it shows a message page.
			/// </summary>
			public override ISBoxerPageBase GetPage()
			{
				return new DefaultPage()
				{
					Message = DefaultPage.NoProperties
				};
			}

			/// <summary>
			/// Only creates and attaches the set node, which also builds that set's macro nodes.
			/// Callers must add the set to the profile list themselves.
			/// </summary>
			public CrypticMacroSetTreeNode AddMacroSet( CrypticMacroSet macroSet )
			{
				CrypticMacroSetTreeNode winMTN = new CrypticMacroSetTreeNode( this.CrypticHelperPage, macroSet );
				this.Nodes.Add( winMTN );
				winMTN.Expand();
				return winMTN;
			}
		}
	}
}

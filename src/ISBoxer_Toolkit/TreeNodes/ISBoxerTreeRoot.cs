using ISBoxer_Toolkit.Pages;
using Localizers = ISBoxer_Toolkit.Localizers;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Top node of the main tree: the profile itself, holding one section node per kind of
    /// object. MainPage.ResetTree fills the sections from the profile; Images, Game Helpers,
    /// Action Timer Pools and Variable Keystrokes fill themselves or show their own pages.
    /// </summary>
    public class ISBoxerTreeRoot : ISBoxerTreeNode
    {
        public ISBoxerTreeRoot(MainPage panel)
            : base(panel)
        {
            Text = Localizers.Terms.ISBoxerToolkitProfile;

            CharactersRoot = new CharactersRoot(panel);
            Nodes.Add(CharactersRoot);
            CharacterSetsRoot = new CharacterSetsRoot(panel);
            Nodes.Add(CharacterSetsRoot);
            Nodes.Add(new GameHelpersRoot(panel));
            KeyMapsRoot = new KeyMapsRoot(panel);
            Nodes.Add(KeyMapsRoot);
            WindowLayoutsRoot = new WindowLayoutsRoot(panel);
            Nodes.Add(WindowLayoutsRoot);
            RepeaterProfilesRoot = new RepeaterProfilesRoot(panel);
            Nodes.Add(RepeaterProfilesRoot);
            MenusRoot = new MenusRoot(panel);
            Nodes.Add(MenusRoot);
            ClickBarsRoot = new ClickBarsRoot(panel);
            Nodes.Add(ClickBarsRoot);
            Nodes.Add(new ClickBarImagesRoot(panel));
            RelayGroupsRoot = new RelayGroupsRoot(panel);
            Nodes.Add(RelayGroupsRoot);
            Nodes.Add(new ActionTimerGroupsRoot(panel));
            Nodes.Add(new VariableKeystrokesRoot(panel));
            VirtualFilesRoot = new VirtualFilesRoot(panel);
            Nodes.Add(VirtualFilesRoot);
            ComputersRoot = new ComputersRoot(panel);
            Nodes.Add(ComputersRoot);

            Expand();
        }

        public CharactersRoot CharactersRoot { get; private set; }
        public CharacterSetsRoot CharacterSetsRoot { get; private set; }
        public KeyMapsRoot KeyMapsRoot { get; private set; }
        public WindowLayoutsRoot WindowLayoutsRoot { get; private set; }
        public RepeaterProfilesRoot RepeaterProfilesRoot { get; private set; }
        public MenusRoot MenusRoot { get; private set; }
        public ClickBarsRoot ClickBarsRoot { get; private set; }
        public RelayGroupsRoot RelayGroupsRoot { get; private set; }
        public VirtualFilesRoot VirtualFilesRoot { get; private set; }
        public ComputersRoot ComputersRoot { get; private set; }

        /// <summary>
        /// The profile node opens the toolkit's own options and glossary.
        /// </summary>
        public override ISBoxerPageBase GetPage()
        {
            return new ToolkitProfilePage();
        }

        public override bool Editable
        {
            get { return false; }
        }
    }
}

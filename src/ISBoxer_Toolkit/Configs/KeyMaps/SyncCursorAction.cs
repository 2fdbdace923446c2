/*
 * Holds a cursor-sync action: a Target name, which defaults to "self", and a round-robin flag.
 * GetSetting exports both as attributes of a setting tagged "SyncCursor". DeepCopy goes through
 * the copy constructor, and ToString gives the line shown in step lists.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ISBoxer_Toolkit.Configs.MenuMan;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Pages.MappedKeyActions;
using ISBoxer_Toolkit.TreeNodes;

namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	/// <summary>
	/// Moves the Target's mouse cursor to the same position as the local cursor.
	/// </summary>
	public class SyncCursorAction : MappedKeyAction, IHasATarget
	{
		/// <summary>
		/// Export form of the action; the parameterless constructor leaves Target null and
		/// RoundRobin false so XML reading can fill them in.
		/// </summary>
		public class SyncCursorActionSetting : Setting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public bool RoundRobin;
			[XmlAttribute]
			public string ActionType = "SyncCursor";
			public SyncCursorActionSetting()
			{
			}
			public SyncCursorActionSetting(SyncCursorAction sca)
			{
				Target = sca.Target;
				RoundRobin = sca.RoundRobin;
			}
		}

		public SyncCursorAction() : base()
		{
			Target = "self";
		}
		public SyncCursorAction(SyncCursorAction copyfrom)
			: base()
		{
			Target = copyfrom.Target;
			RoundRobin = copyfrom.RoundRobin;
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Sync_Cursor_Action");
		}

		[DefaultValue("self")]
		public string Target { get; set; }

		[DefaultValue(false)]
		public bool RoundRobin { get; set; }

		/// <summary>
		/// True exactly when RoundRobin is set.
		/// </summary>
		public override bool RequireFormalStep
		{
			get
			{
				return RoundRobin;
			}
		}

		public override MappedKeyAction DeepCopy()
		{
			return new SyncCursorAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new SyncCursorActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new SyncCursorActionSetting(this);
		}

		public override string ToString()
		{
			// Example: RoundRobin on with Target "all" gives "Sync Cursor -> round-robin: all"; a
			// null or empty Target shows "<NO TARGET>".
			string s = "Sync Cursor -> ";
			if (RoundRobin)
				s += "round-robin: ";
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s;
		}
	}
}

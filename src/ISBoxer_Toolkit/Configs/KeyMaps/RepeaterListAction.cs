/*
 * A keymap action that applies a repeater key list to a target. The list can be a blacklist, a
 * whitelist or a clear request. It keeps three serialized properties: the key list, the list type
 * and the target. The copy constructor, which DeepCopy uses, duplicates each key. GetSetting turns
 * the action into a RepeaterListActionSetting that carries the list type name, the target and
 * ListName, which is the key list reduced by MD5.Hash. ToString builds the display label from the
 * list type and the target.
 */
namespace ISBoxer_Toolkit.Configs.KeyMaps
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	using ISBoxer_Toolkit;
	using ISBoxer_Toolkit.Configs;
	using ISBoxer_Toolkit.Configs.MenuMan;
	using ISBoxer_Toolkit.Pages;
	using ISBoxer_Toolkit.Pages.MappedKeyActions;
	using ISBoxer_Toolkit.TreeNodes;

	using Utils;

	public class RepeaterListAction : MappedKeyAction, IHasATarget
	{
		#region Serialized Properties
		public List<ISKey> WhiteOrBlackList { get; set; }

		public RepeaterProfile.ListType WhiteOrBlackListType { get; set; }

		public string Target { get; set; }

		#endregion Serialized Properties

		#region Unserialized
		
		[System.Xml.Serialization.XmlIgnore]
		public string ListName
		{
			get
			{
				// A null or empty list gives an empty name and skips hashing, so the setting's
				// Value is empty.
				if (WhiteOrBlackList == null || WhiteOrBlackList.Count == 0) {
					return string.Empty;
				}
				// Hash input is the key count plus each key followed by "..". Two keys A and B
				// give "2 Keys:A..B..", so the same keys in a different order hash differently.
				StringBuilder sb = new StringBuilder(WhiteOrBlackList.Count.ToString() + " Keys:" );
				foreach (ISKey key in WhiteOrBlackList) { sb.Append(key.ToString() + ".."); }
				return MD5.Hash(sb.ToString());
			}
		}
		
		#endregion Unserialized
		
		#region c'tor
		public RepeaterListAction() {}
		public RepeaterListAction(RepeaterListAction copyfrom)
		{
			this.Target = copyfrom.Target;
			// A null source list stays null rather than becoming empty, and each ISKey is rebuilt
			// so the copy shares no key objects with the source.
			if (copyfrom.WhiteOrBlackList != null) {
				this.WhiteOrBlackList = new List<ISKey>();
				foreach (ISKey key in copyfrom.WhiteOrBlackList ) { this.WhiteOrBlackList.Add(new ISKey(key));	}
			}
			this.WhiteOrBlackListType = copyfrom.WhiteOrBlackListType;
		}
		#endregion c'tor

		#region Overrides
		public override string GetHelpURL()
		{
			return WikiHelp("Repeater_List_Action");
		}
		
		public override MappedKeyAction DeepCopy()
		{
			return new RepeaterListAction(this);
		}
	
		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, ISBoxer_Toolkit.Configs.MenuMan.MenuButtonLooseRef mblr)
		{
			return new RepeaterListActionSetting(this);
		}
		
		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new RepeaterListActionPage(tn, this);
		}
		public override string ToString()
		{
			string str =string.Empty;
			// A list type with no case here leaves the label starting with " -> ".
			switch (WhiteOrBlackListType) {
				case RepeaterProfile.ListType.BlackList: str = "Repeater Blacklist"; break; 
				case RepeaterProfile.ListType.WhiteList: str = "Repeater Whitelist"; break; 
				case RepeaterProfile.ListType.Ignore: str = "Repeater clear list"; break; 
			}
			str += " -> ";
			
			if (string.IsNullOrEmpty(Target))
			{
				str += "<NO TARGET>";
			}
			else
			{
				str += Target;
			}
			return str;
		}
		#endregion Overrides

		#region Setting class

		public class RepeaterListActionSetting : Setting {
			[System.Xml.Serialization.XmlAttribute] public string Target;
			[System.Xml.Serialization.XmlAttribute] public string Action;
			[System.Xml.Serialization.XmlAttribute] public string ActionType = "RepeaterList";
			
			public RepeaterListActionSetting() {}
			public RepeaterListActionSetting( RepeaterListAction copyfrom ) {
				// Value holds the hashed ListName rather than the keys themselves.
				this.Value = copyfrom.ListName;
                this.Action = copyfrom.WhiteOrBlackListType.ToString();
				this.Target = copyfrom.Target;
			}
		}

		#endregion Setting class
	}
}

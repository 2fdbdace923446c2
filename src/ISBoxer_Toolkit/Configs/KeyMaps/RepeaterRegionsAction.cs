/*
 * Describes a Repeater Regions action whose only property is its Target. It turns into an
 * XML-serializable setting that holds that Target plus the ActionType tag. Its editor is the
 * generic TargetActionPage.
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
	/// Updates the Repeater's regions in the Target.
	/// </summary>
	public class RepeaterRegionsAction : MappedKeyAction, IHasATarget
	{
		public class RepeaterRegionsActionSetting : Setting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public string ActionType = "RepeaterRegions";
			/// <summary>
			/// Parameterless constructor for XmlSerializer.
			/// </summary>
			public RepeaterRegionsActionSetting()
			{
			}
			public RepeaterRegionsActionSetting(RepeaterRegionsAction rra)
			{
				Target = rra.Target;
			}
		}

		public RepeaterRegionsAction() : base()
		{
			Target = "self";
		}
		public RepeaterRegionsAction(RepeaterRegionsAction copyfrom)
			: base()
		{
			Target = copyfrom.Target;
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Repeater_Regions_Action");
		}

		[DefaultValue("self")]
		public string Target { get; set; }

		public override MappedKeyAction DeepCopy()
		{
			return new RepeaterRegionsAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new TargetActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new RepeaterRegionsActionSetting(this);
		}

		/// <summary>
		/// A null or empty Target gives "Repeater Regions -&gt; &lt;NO TARGET&gt;". Otherwise the
		/// result is, for example, "Repeater Regions -&gt; self".
		/// </summary>
		public override string ToString()
		{
			if (string.IsNullOrEmpty(Target))
				return "Repeater Regions -> <NO TARGET>";
			return "Repeater Regions -> " + Target;
		}
	}
}

/*
 * Holds a zoom action made of a Target, a Scale fraction and an optional timer. The export form
 * extends the timer setting, so the timer attributes travel with the Target and with the scale,
 * which is written into Value. A new action targets "self" at scale 1, which is 100%.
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
	/// Zooms the Target's window: Scale is a fraction (1.5 = 150%).
	/// </summary>
	public class WindowSnapperZoomAction : MappedKeyAction, IHasATarget, IHasATimer
	{
		public class WindowSnapperZoomActionSetting : ActionTimer.ActionTimerSetting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public string ActionType = "WindowSnapperZoom";
			public WindowSnapperZoomActionSetting()
				: base(null)
			{
			}
			public WindowSnapperZoomActionSetting(WindowSnapperZoomAction wsza)
				: base(wsza)
			{
				Target = wsza.Target;
				// Invariant culture keeps the decimal point, so 1.5 is written "1.5" on any system
				// locale, never "1,5".
				Value = wsza.Scale.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
			}
		}

		public WindowSnapperZoomAction() : base()
		{
			Target = "self";
			Scale = 1f;
		}
		public WindowSnapperZoomAction(WindowSnapperZoomAction copyfrom)
			: base()
		{
			Target = copyfrom.Target;
			Scale = copyfrom.Scale;
			// The source timer may be null, because having no timer is the default.
			ActionTimer = ActionTimer.DeepCopy(copyfrom.ActionTimer);
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Window_Snapper_Zoom_Action");
		}

		[DefaultValue("self")]
		public string Target { get; set; }

		[DefaultValue(1f)]
		public float Scale { get; set; }

		[DefaultValue(null)]
		public ActionTimer ActionTimer { get; set; }

		public override MappedKeyAction DeepCopy()
		{
			return new WindowSnapperZoomAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new WindowSnapperZoomActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new WindowSnapperZoomActionSetting(this);
		}

		public override string ToString()
		{
			// Scale is shown as a whole percentage: 1.5 gives "Zoom 150% -> self", and 0.333
			// rounds to 33%.
			string s = "Zoom " + ((int)Math.Round(Scale * 100f)).ToString() + "% -> ";
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s + ActionTimer.ActionToStringSuffix(ActionTimer);
		}
	}
}

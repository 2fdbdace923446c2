/*
 * Holds the options of a Send Next Click action, turns them into a flat XML-attribute setting for
 * export, copies itself deeply and builds a one-line summary. GetPage gives the editor page, and
 * GetSetting passes the whole action to SendNextClickActionSetting for export. DeepCopy goes
 * through the copy constructor, so the new action shares no color object with the source.
 * VideoOutputAlpha uses -1 for "not set" both here and in the setting, and VideoOutputBorder uses
 * null for "no border".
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
	/// Sends the next mouse click to the Target, optionally showing a video feed of the Target under
	/// the cursor while waiting for the click.
	/// </summary>
	public class SendNextClickAction : MappedKeyAction, IHasATarget
	{
		/// <summary>
		/// Export form of the action: every field becomes an XML attribute, the border color is
		/// written as its Hex string, and each size is split into separate width and height
		/// attributes.
		/// </summary>
		public class SendNextClickActionSetting : Setting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public bool BlockLocal;
			[XmlAttribute]
			public bool RoundRobin;
			[XmlAttribute]
			public bool VideoFeed;
			[XmlAttribute]
			public int VideoOutputAlpha;
			[XmlAttribute]
			public string VideoOutputBorder;
			[XmlAttribute]
			public int VideoOutputWidth;
			[XmlAttribute]
			public int VideoOutputHeight;
			[XmlAttribute]
			public int VideoSourceWidth;
			[XmlAttribute]
			public int VideoSourceHeight;
			[XmlAttribute]
			public string ActionType = "SendNextClick";
			public SendNextClickActionSetting()
			{
				// The parameterless form, needed for XML serialization, keeps the same -1 "no
				// opacity" meaning as the action.
				VideoOutputAlpha = -1;
			}
			public SendNextClickActionSetting(SendNextClickAction snca)
			{
				Target = snca.Target;
				BlockLocal = snca.BlockLocal;
				RoundRobin = snca.RoundRobin;
				VideoFeed = snca.VideoFeed;
				VideoOutputAlpha = snca.VideoOutputAlpha;
				// With no border the attribute stays null, and XmlSerializer writes no attribute
				// for a null string.
				if (snca.VideoOutputBorder != null)
					VideoOutputBorder = snca.VideoOutputBorder.Hex;
				// Size is a struct, so Width and Height can be read even when no size was ever
				// set; both are then 0.
				VideoOutputWidth = snca.VideoOutputSize.Width;
				VideoOutputHeight = snca.VideoOutputSize.Height;
				VideoSourceWidth = snca.VideoSourceSize.Width;
				VideoSourceHeight = snca.VideoSourceSize.Height;
			}
		}

		public SendNextClickAction() : base()
		{
			Target = "self";
			VideoOutputAlpha = -1;
		}
		public SendNextClickAction(SendNextClickAction copyfrom)
			: base()
		{
			Target = copyfrom.Target;
			BlockLocal = copyfrom.BlockLocal;
			RoundRobin = copyfrom.RoundRobin;
			VideoFeed = copyfrom.VideoFeed;
			VideoOutputAlpha = copyfrom.VideoOutputAlpha;
			// A new RGBColor is built so that editing the copy's border leaves the source
			// unchanged; a null border stays null.
			if (copyfrom.VideoOutputBorder != null)
				VideoOutputBorder = new RGBColor(copyfrom.VideoOutputBorder);
			// Size is a value type, so plain assignment already gives the copy its own value.
			VideoOutputSize = copyfrom.VideoOutputSize;
			VideoSourceSize = copyfrom.VideoSourceSize;
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Send_Next_Click_Action");
		}

		[DefaultValue("self")]
		public string Target { get; set; }

		[DefaultValue(false)]
		public bool BlockLocal { get; set; }

		[DefaultValue(false)]
		public bool RoundRobin { get; set; }

		[DefaultValue(false)]
		public bool VideoFeed { get; set; }

		/// <summary>
		/// -1 when no opacity is set
		/// </summary>
		[DefaultValue(-1)]
		public int VideoOutputAlpha { get; set; }

		/// <summary>
		/// null when no border is drawn
		/// </summary>
		[DefaultValue(null)]
		public RGBColor VideoOutputBorder { get; set; }

		public System.Drawing.Size VideoOutputSize { get; set; }

		public System.Drawing.Size VideoSourceSize { get; set; }

		/// <summary>
		/// True exactly when RoundRobin is set, so only round-robin actions of this kind ask for a
		/// formal step.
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
			return new SendNextClickAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new SendNextClickActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new SendNextClickActionSetting(this);
		}

		public override string ToString()
		{
			// Example: with VideoFeed and RoundRobin on and Target "all", the text is "Send Next
			// Click (with Video FX) -> round-robin: all"; a null or empty Target shows "<NO
			// TARGET>".
			string s = "Send Next Click";
			if (VideoFeed)
				s += " (with Video FX)";
			s += " -> ";
			if (RoundRobin)
				s += "round-robin: ";
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s;
		}
	}
}

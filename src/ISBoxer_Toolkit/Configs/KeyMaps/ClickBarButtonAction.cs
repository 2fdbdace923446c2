/*
 * Describes an action that sets the image of one Click Bar button in a Target. The button and the
 * image are held as loose references, stored by name and resolved by DelayedLoad once the whole
 * profile is loaded. The nested setting flattens the action into XML attributes for the key
 * mapper: Target, the click bar and button names, and the image name in Value. DeepCopy goes
 * through the copy constructor, which builds new references from the names, so a copy and its
 * source never share a reference object.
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
	/// Changes the Image of a Click Bar button in the Target.
	/// </summary>
	public class ClickBarButtonAction : MappedKeyAction, IHasATarget
	{
		/// <summary>
		/// Attribute form of the action; ActionType is the fixed tag "ClickBarButton" written with
		/// every instance.
		/// </summary>
		public class ClickBarButtonActionSetting : Setting
		{
			[XmlAttribute]
			public string Target;
			[XmlAttribute]
			public string ClickBar;
			[XmlAttribute]
			public string Button;
			[XmlAttribute]
			public string ActionType = "ClickBarButton";
			/// <summary>
			/// XmlSerializer needs a public parameterless constructor.
			/// </summary>
			public ClickBarButtonActionSetting()
			{
			}
			public ClickBarButtonActionSetting(ClickBarButtonAction cbba)
			{
				Target = cbba.Target;
				// With no button reference, ClickBar and Button stay null and XmlSerializer leaves
				// those attributes out; with no image, Value is not set.
				if (cbba.ClickBarButton != null)
				{
					ClickBar = cbba.ClickBarButton.ClickBarString;
					Button = cbba.ClickBarButton.ClickBarButtonString;
				}
				if (cbba.Image != null)
					Value = cbba.Image.ImageString;
			}
		}

		/// <summary>
		/// A new action targets "self" and starts with an empty button reference, so ClickBarButton
		/// is non-null; Image starts null, meaning no image.
		/// </summary>
		public ClickBarButtonAction() : base()
		{
			Target = "self";
			ClickBarButton = new ClickBarButtonLooseRef();
		}
		public ClickBarButtonAction(ClickBarButtonAction copyfrom)
			: base()
		{
			Target = copyfrom.Target;
			// A new reference is made from the two names alone, so edits to the copy's reference
			// never reach the source.
			if (copyfrom.ClickBarButton != null)
				ClickBarButton = new ClickBarButtonLooseRef() { ClickBarString = copyfrom.ClickBarButton.ClickBarString, ClickBarButtonString = copyfrom.ClickBarButton.ClickBarButtonString };
			if (copyfrom.Image != null)
				Image = new ImageLooseRef(copyfrom.Image);
		}

		public override string GetHelpURL()
		{
			return WikiHelp("Click_Bar_Button_Action");
		}

		[DefaultValue("self")]
		public string Target { get; set; }

		public ClickBarButtonLooseRef ClickBarButton { get; set; }

		[DefaultValue(null)]
		public ImageLooseRef Image { get; set; }

		/// <summary>
		/// KeyMap.DelayedLoad calls this for every action after loading, when the names can be
		/// matched to existing objects.
		/// </summary>
		public override void DelayedLoad()
		{
			if (ClickBarButton != null) ClickBarButton.Resolve();
			if (Image != null) Image.Resolve();
		}

		public override MappedKeyAction DeepCopy()
		{
			return new ClickBarButtonAction(this);
		}

		public override ISBoxerPageBase GetPage(ISBoxerTreeNode tn)
		{
			return new ClickBarButtonActionPage(tn, this);
		}

		public override Setting GetSetting(int nStep, Set stepSet, MappedKey mappedkey, KeyMap keymap, MenuButtonLooseRef mblr)
		{
			return new ClickBarButtonActionSetting(this);
		}

		/// <summary>
		/// Example: image 'Fire' and Target "all" give "Click Bar Button &lt;button text&gt; Image
		/// 'Fire' -&gt; all"; an empty image name prints &lt;NO IMAGE&gt; and an empty Target
		/// &lt;NO TARGET&gt;.
		/// </summary>
		public override string ToString()
		{
			string s = "Click Bar Button ";
			if (ClickBarButton != null) s += ClickBarButton.ToString();
			else s += "<NO BUTTON>";
			s += " Image ";
			if (Image != null && !string.IsNullOrEmpty(Image.ImageString)) s += "'" + Image.ImageString + "'";
			else s += "<NO IMAGE>";
			s += " -> ";
			if (string.IsNullOrEmpty(Target)) s += "<NO TARGET>";
			else s += Target;
			return s;
		}
	}
}

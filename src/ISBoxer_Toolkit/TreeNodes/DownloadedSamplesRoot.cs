/*
 * Builds two fixed tree nodes for samples. The first adds one SampleMyNode child per downloaded
 * Sample and can copy all of them to the clipboard as a single boxed XML list. The second is an
 * empty, expanded node for creating a sample. Neither node allows its label to be edited.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ISBoxer_Toolkit.Pages;
using ISBoxer_Toolkit.Utils;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages.Root;
using ISBoxer_Toolkit.Configs;

namespace ISBoxer_Toolkit.TreeNodes
{
    public class SamplesDownloadedRoot : BasicTreeNode
    {
        public SamplesDownloadedRoot(IPropertyTreePanel panel) : base(panel, "Downloaded Samples")
        {
            // A null list leaves the node with no children, but it is still expanded and given the
            // default message.
            List<Sample> list = Sample.DownloadedSamples;
            if (list != null)
            {
                foreach (Sample sample in list) AddSample(sample);
            }

            this.Expand();
            this.Message = Pages.DefaultPage.NoProperties;
        }

        public override bool OnCopyToClipboard()
        {
            this.OnCopyToClipboard(null, null);
            return true;
        }

        public void OnCopyToClipboard(object sender, EventArgs e)
        {
            List<Sample> list = new List<Sample>();
            // Every child must be a SampleMyNode, since the loop casts each one; AddSample is the
            // only adder here and creates exactly that type.
            foreach (SampleMyNode n in this.Nodes)
            {
                list.Add(n.Sample);
            }

            // The whole list is boxed as one object, so the clipboard holds one Box whose
            // ObjectType is the list's type name, not one Box per sample.
            Clipboard.SetText(Box.BoxObject(list).Serialize());
        }

        public SampleMyNode AddSample(Sample sample)
        {
            SampleMyNode n = new SampleMyNode(this.PropertyTreePanel, sample);
            this.Nodes.Add(n);
            return n;
        }

        public override ISBoxerPageBase GetPage()
        {
            return base.GetPage();
        }

        public override bool Editable
        {
            get
            {
                return false;
            }
        }
    }

    public class SamplesCreateRoot : BasicTreeNode
    {
        public SamplesCreateRoot(IPropertyTreePanel panel)
            : base(panel, "Create a Sample")
        {
            this.Expand();
        }

        public override ISBoxerPageBase GetPage()
        {
            return base.GetPage();
        }

        public override bool Editable
        {
            get
            {
                return false;
            }
        }
    }
}

/*
 * Shows one Sample as a read-only leaf of the tree: the constructor labels the node with the
 * Sample's short description, and GetPage builds a plain text page from the Sample's fields.
 */
using System;
using ISBoxer_Toolkit.Configs;
using ISBoxer_Toolkit.Controls;
using ISBoxer_Toolkit.Pages;

namespace ISBoxer_Toolkit.TreeNodes
{
    /// <summary>
    /// Node for one downloaded Sample; its page shows what the Sample is.
    /// </summary>
    public class SampleMyNode : ISBoxerTreeNode
    {
        public Sample Sample { get; private set; }

        public SampleMyNode(IPropertyTreePanel panel, Sample sample)
            : base(panel)
        {
            Sample = sample;
            // sample must not be null; the label is copied once, so later changes to
            // ShortDescription do not reach the node's text.
            Text = sample.ShortDescription;
        }

        public override ISBoxerPageBase GetPage()
        {
            string message = Sample.ShortDescription;
            // Each optional field is added only when it is not empty, so a Sample with just a
            // description gives a one-line page; MoreInformation comes last, after a blank line.
            if (!string.IsNullOrEmpty(Sample.Game))
                message += Environment.NewLine + Localizers.Terms.Game + ": " + Sample.Game;
            if (!string.IsNullOrEmpty(Sample.Author))
                message += Environment.NewLine + "Author: " + Sample.Author;
            if (!string.IsNullOrEmpty(Sample.MoreInformation))
                message += Environment.NewLine + Environment.NewLine + Sample.MoreInformation;
            return new DefaultPage() { Message = message };
        }

        public override string ToString()
        {
            return Sample.ShortDescription;
        }

        public override bool Editable
        {
            get { return false; }
        }
    }
}

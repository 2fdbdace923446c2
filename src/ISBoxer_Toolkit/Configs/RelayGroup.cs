/*
 * A named, described relay group that joins the global profile on import only when no group of the
 * same name exists yet.
 */
using System.ComponentModel;

namespace ISBoxer_Toolkit.Configs
{
    public class RelayGroup : IDescribable, INamed, IImportable
    {
        public RelayGroup()
        {
            this.Description = string.Empty;
        }

        public RelayGroup(RelayGroup copyfrom)
        {
            Copy(copyfrom);
        }

        void Copy(RelayGroup copyfrom)
        {
            if (copyfrom == null)
                return;
            this.Name = copyfrom.Name;
            this.Description = copyfrom.Description;
        }

        public string Name { get; set; }

        [DefaultValue("")]
        public string Description { get; set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// A name clash keeps the existing group and drops this one without asking. The result is
        /// always true, so import never stops here.
        /// </summary>
        public bool OnImported()
        {
            var cur = Program.ToolkitProfile.FindRelayGroup(this.Name);
            if (cur == null)
                Program.ToolkitProfile.RelayGroups.Add(this);
            return true;
        }
    }
}

/*
 * Returns only the Filter of a published item found by a required name, reusing the item get
 * process for the lookup.
 */
using Parameter = System.Management.Automation.ParameterAttribute;

using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.PublishingProc
{
    public class GetPubItemFilterProcModel : GetPubItemProcModel
    {
        [Parameter(Position = 0, ParameterSetName = ParameterSet.Name, Mandatory = true)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
    }

    [SignalRCommand("Get", "PubItemFilter", typeof(GetPubItemFilterProc), typeof(GetPubItemFilterProcModel), APIVersion.v5)]
    public sealed class GetPubItemFilterProc : GetPubItemProc
    {
        public GetPubItemFilterProc(Core.Context context) : base(context) { }

        protected override object BeginProcess()
        {
            // The base result is cast to a single PubItem and then dereferenced, so the name must
            // resolve to exactly one item object for this to succeed.
            PubItem item = (PubItem)base.BeginProcess();
            return item.Filter;
        }
    }
}

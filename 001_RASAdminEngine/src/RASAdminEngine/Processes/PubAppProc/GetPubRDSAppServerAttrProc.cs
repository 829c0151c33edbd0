/*
 * Handles the Get-PubRDSAppServerAttr command, which returns the per-server attributes of a
 * published RDS application, optionally filtered to one server. PreProcess limits the lookup to
 * RDS apps, the base BeginProcess runs it, and SubProcess fills the attributes field that
 * BeginProcess then returns.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Processes.PublishingProc;
using System.Collections.Generic;
using System.Management.Automation;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.PubAppProc
{
    public class GetPubRDSAppServerAttrProcModel : BaseSetPubItemProcModel
    {
        /// <summary>
        /// Optional selector; when it is null, every server's attributes are returned.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASAdminEngine.Core.Attributes.ValidateRange(0, uint.MaxValue)]
        [RASOptions(ObjectSelector = true)]
        public uint? ServerId { get; set; }

        /// <summary>
        /// Returned the Default ParameterSet Name.
        /// </summary>
        /// <returns> returned the Default ParameterSet. </returns>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }

    /// <summary>
    /// Get-PubRDSAppPerServerAttribute process class
    /// </summary>
    [SignalRCommand("Get", "PubRDSAppServerAttr", typeof(GetPubRDSAppServerAttrProc), typeof(GetPubRDSAppServerAttrProcModel), APIVersion.v5)]
    public class GetPubRDSAppServerAttrProc :
        BasePubItemGetUpdateProc<GetPubRDSAppServerAttrProcModel>
    {
        /// <summary>
        /// Result list that BeginProcess returns after SubProcess has filled or replaced it.
        /// </summary>
        private List<PubAppAttr> attributes;

        #region Constructor / Destructor

        /// <summary> 
        /// Constructor of the process class
        /// </summary> 
        /// <param name="context">
        /// The context of the process.
        /// </param>
        public GetPubRDSAppServerAttrProc(Context context) : base(context, false)
        {
            // Initialised empty so that a run matching nothing still returns a list.
            attributes = new List<PubAppAttr>();
        }

        #endregion

        protected override void PreProcess()
        {
            InputModel.PubType = RASPubObject.RDSApp;

        }

        protected override object BeginProcess()
        {
            base.BeginProcess();
            // This is read after the base lookup, so it reflects the SubProcess changes.
            return attributes;
        }

        protected override void SubProcess(PubItem model, bool APLock)
        {
            var rdsApp = (PubRDSApp)model;

            if (rdsApp != null)
            {
                // With no ServerId, the field is replaced by the app's own list, so several
                // processed apps leave only the last app's list.
                if (!InputModel.ServerId.HasValue)
                {
                    attributes = rdsApp.PerServerAttributes;
                }
                else
                {
                    foreach (var attribute in rdsApp.PerServerAttributes)
                    {
                        // With a ServerId, matching entries are appended to the field, so they
                        // collect across calls. Example: ServerId 5 with entries for servers 3 and
                        // 5 yields just the entry for 5.
                        if (attribute.ServerId == InputModel.ServerId) attributes.Add(attribute);
                    }
                }
            }
        }
    }
}

/*
 * Edits the target, start folder and parameters of one server's entry in a published RDS
 * application's per-server attributes. The model looks up the entry by server id and changes only
 * the fields supplied. The process uses BaseSetPubItemProc, which calls UpdateObject and then
 * saves the item.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubAppProc
{
    public class SetPubRDSAppServerAttrProcModel : BaseSetPubItemProcModel
    {
        /// <summary>
        /// Selects which per-server entry is edited. It is not written onto the app.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateRange(ProcessConstants.MinUInt32, ProcessConstants.MaxUInt32)]
        [RASOptions(ObjectSelector = true)]
        public uint ServerId { get; set; }

        /// <summary>
        /// Target, StartIn and Parameters each accept 0 to 255 characters.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string Target { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string StartIn { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string Parameters { get; set; }

        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
            {
                return false;
            }
            PubRDSApp typeObj = (PubRDSApp)model;
            // Takes the first entry with a matching server id. If none exists, the error carries
            // the requested id.
            PubAppAttr serverAttribute = typeObj.PerServerAttributes.Find(item => item.ServerId == ServerId);
            if (serverAttribute == null)
            {
                throw new RASOperationExceptionWithParams(RASAdminEngine.Core.Exceptions.ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_PER_SERVER_APPLICATION_ATTRIBUTES_WAS_NOT_FOUND, ServerId);
            }
            // Target ignores both null and empty input, so it cannot be cleared this way.
            if (!string.IsNullOrEmpty(Target))
            {
                serverAttribute.Target = Target;
            }
            // Unlike Target, StartIn and Parameters treat an empty string as a value. For example,
            // StartIn "" clears the start folder, while Target "" leaves the target as it was.
            if (StartIn != null)
            {
                serverAttribute.StartIn = StartIn;
            }
            if (Parameters != null)
            {
           
                serverAttribute.Parameters = Parameters;
            }
            return true;
        }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

    }


    [SignalRCommand("Set", "PubRDSAppServerAttr", typeof(SetPubRDSAppServerAttrProc), typeof(SetPubRDSAppServerAttrProcModel), APIVersion.v5)]
    public sealed class SetPubRDSAppServerAttrProc : BaseSetPubItemProc
    {
        public SetPubRDSAppServerAttrProc(Context context) : base(context)
        {
        }
    }
}

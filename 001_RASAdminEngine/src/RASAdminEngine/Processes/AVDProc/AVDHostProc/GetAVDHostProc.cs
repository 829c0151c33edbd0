/*
 * Lists AVD hosts through AVDHostProcessHelper.GetAVDHostList, filtered by an optional VM id,
 * provider id and site id. The ProviderWithVMId set requires both VMId and ProviderId, while the
 * default ProviderId set leaves both optional. An empty result is treated as an error only when a
 * VM id was given.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.AVD;

namespace RASAdminEngine.Processes.AVDProc.AVDHostProc
{
    public class GetAVDHostProcModel : BaseInputModel
    {
        [RASOptions(ObjectSelector = true)]
        [ValidateLength]
        [Parameter(Position = 0, ParameterSetName = "ProviderWithVMId", Mandatory = true)]
        public string VMId { get; set; }

        /// <summary>
        /// ProviderId belongs to two parameter sets with different mandatory flags, so it is
        /// required only when a VM id is also named.
        /// </summary>
        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        [Parameter(ParameterSetName = "ProviderWithVMId", Mandatory = true)]
        [Parameter(ParameterSetName = "ProviderId", Mandatory = false)]
        public uint ProviderId { get; set; }

        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        [Parameter(Mandatory = false, Position = 1)]
        public uint SiteId { get; set; }

        public override string DefaultParameterSetName()
        {
            return "ProviderId";
        }

    }

    [SignalRCommand("Get", "AVDHost", typeof(GetAVDHostProc), typeof(GetAVDHostProcModel), APIVersion.v5)]
    public class GetAVDHostProc : BaseProcess<GetAVDHostProcModel>
    {
        
        private readonly AVDHostProcessHelper AvdHostProcessHelper;
        
        public GetAVDHostProc(IContext context) : base(context)
        {
            AvdHostProcessHelper = new AVDHostProcessHelper(CurrentSession);
        }

        protected override Object BeginProcess()
        {
            List<AVDHost> GetAVDHostList = AvdHostProcessHelper.GetAVDHostList(InputModel.VMId, InputModel.ProviderId, InputModel.SiteId);
            // With VMId null, an empty list is returned as is, so a provider or site with no hosts
            // yields an empty result. With a VM id, an empty list throws ObjectNotFound naming
            // that id.
            if (GetAVDHostList.Count == 0 && InputModel.VMId != null)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound,
                        ResourceName.IDS_VM_WITH_ID_NOT_FOUND, InputModel.VMId);
            }

            return GetAVDHostList;
        }
    }
}

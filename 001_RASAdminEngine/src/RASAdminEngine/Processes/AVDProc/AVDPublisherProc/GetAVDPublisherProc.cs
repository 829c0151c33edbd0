/*
 * Defines the Get AVDPublisher command. The model stores a provider id and a location in base
 * fields and passes ListPublishers as the request type. It needs one filter fewer than the offer
 * model, which also requires a publisher. The process only forwards its context to the generic VM
 * image process.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.VirtualGenericProc;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDPublisherProc
{
    public class GetAVDPublisherProcModel : AVDVMImageGeneriObjProcInputModel<AVDPublisher>
    {
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public uint ProviderId
        {
            get
            {
                return m_ProviderId;
            }
            set
            {
                m_ProviderId = value;
            }
        }

        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public string Location
        {
            get
            {
                return m_Location;
            }
            set
            {
                m_Location = value;
            }
        }

        /// <summary>
        /// ListPublishers selects the publisher query, so only provider and location are required
        /// here.
        /// </summary>
        public GetAVDPublisherProcModel():base(VMImageRequestType.ListPublishers) { }
    }
    
    [SignalRCommand("Get", "AVDPublisher", typeof(GetAVDPublisherProc), typeof(GetAVDPublisherProcModel), APIVersion.v5)]
    public class GetAVDPublisherProc : GetAVDVMImageGenericObjProc<GetAVDPublisherProcModel, AVDPublisher>
    {
        public GetAVDPublisherProc(IContext context) : base(context)
        {
        }
    }
}

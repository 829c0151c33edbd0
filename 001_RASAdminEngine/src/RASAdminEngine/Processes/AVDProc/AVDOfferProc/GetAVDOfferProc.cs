/*
 * Defines the Get AVDOffer command. Its model stores a provider id, a location and a publisher in
 * fields inherited from the shared VM image model base, and passes ListOffers to that base as the
 * request type. The process adds nothing of its own: it hands its context to the generic VM image
 * process, which is typed with this model and the AVDOffer output. The SignalRCommand attribute
 * pairs the verb and noun with these process and model types under APIVersion.v5.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.VirtualGenericProc;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDOfferProc
{
    public class GetAVDOfferProcModel : AVDVMImageGeneriObjProcInputModel<AVDOffer>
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

        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public string Publisher
        {
            get
            {
                return m_Publisher;
            }
            set
            {
                m_Publisher = value;
            }
        }

        /// <summary>
        /// ListOffers is the request type the shared base receives, and the three properties above
        /// are the filters sent with it.
        /// </summary>
        public GetAVDOfferProcModel() : base(VMImageRequestType.ListOffers) { }
    }

    [SignalRCommand("Get", "AVDOffer", typeof(GetAVDOfferProc), typeof(GetAVDOfferProcModel), APIVersion.v5)]
    public class GetAVDOfferProc : GetAVDVMImageGenericObjProc<GetAVDOfferProcModel, AVDOffer>
    {
        public GetAVDOfferProc(IContext context) : base(context)
        {
        }
    }
}

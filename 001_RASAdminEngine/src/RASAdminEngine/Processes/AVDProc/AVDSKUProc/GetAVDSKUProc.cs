/*
 * Defines the Get AVDSKU command. Its model requires a provider id, location, publisher and offer,
 * stores them in base fields, and passes ListSkus as the request type. The process forwards its
 * context to the generic VM image process, which is typed with this model and AVDSKU.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.VirtualGenericProc;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDSKUProc
{
    public class GetAVDSKUProcModel : AVDVMImageGeneriObjProcInputModel<AVDSKU>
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
        /// Offer narrows the query below the publisher. The version model uses the same inherited
        /// m_Offer field and adds SKU on top of it.
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public string Offer
        {
            get
            {
                return m_Offer;
            }
            set
            {
                m_Offer = value;
            }
        }

        /// <summary>
        /// ListSkus is the request type the shared base receives, and the four properties above are
        /// the filters supplied with it.
        /// </summary>
        public GetAVDSKUProcModel() : base(VMImageRequestType.ListSkus) { }
    }
    
    [SignalRCommand("Get", "AVDSKU", typeof(GetAVDSKUProc), typeof(GetAVDSKUProcModel), APIVersion.v5)]
    public class GetAVDSKUProc : GetAVDVMImageGenericObjProc<GetAVDSKUProcModel, AVDSKU>
    {
        public GetAVDSKUProc(IContext context) : base(context)
        {
        }
    }
}

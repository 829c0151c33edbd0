/*
 * Defines the Get AVDVersion command, the marketplace image lookup with the most filters. Its
 * model requires a provider id, location, publisher, offer and SKU, all stored in fields of the
 * shared VM image model base. Unlike the publisher, offer and SKU models, it passes no request
 * type to the base constructor; the caller supplies one through the RequestType parameter instead.
 * The process forwards its context to the generic VM image process, which is typed with
 * AVDMarketplaceVersion.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Processes.VirtualGenericProc;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDVersionProc
{
    public class GetAVDVersionProcModel : AVDVMImageGeneriObjProcInputModel<AVDMarketplaceVersion>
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

        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public string SKU
        {
            get
            {
                return m_SKU;
            }
            set
            {
                m_SKU = value;
            }
        }

        /// <summary>
        /// RequestType is converted to and from the stored VMImageRequestType by plain casts in
        /// both directions, so the two enums are matched by numeric value. A RequestType value with
        /// no VMImageRequestType counterpart is still stored as that number.
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public RequestType RequestType
        {
            get
            {
                return (RequestType)m_VMImageRequestType;
            }
            set
            {
                m_VMImageRequestType = (VMImageRequestType)value;
            }
        }

        public GetAVDVersionProcModel() : base() { }
    }
    
    [SignalRCommand("Get", "AVDVersion", typeof(GetAVDVersionProc), typeof(GetAVDVersionProcModel), APIVersion.v5)]
    public class GetAVDVersionProc : GetAVDVMImageGenericObjProc<GetAVDVersionProcModel, AVDMarketplaceVersion>
    {
        public GetAVDVersionProc(IContext context) : base(context)
        {
        }
    }
}

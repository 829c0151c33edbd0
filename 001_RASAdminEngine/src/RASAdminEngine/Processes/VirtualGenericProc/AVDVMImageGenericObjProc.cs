/*
 * Shared base for commands that fetch generic AVD VM image objects. A generic input model holds a
 * request type and five filter values: provider, location, publisher, offer and SKU. These are
 * internal fields, so they are not cmdlet parameters themselves. The request type can be fixed
 * through the constructor. The process passes all six values to
 * AVDGenericObjProcessHelper.GetAVDVMImageGenericObj<T> and returns its result.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;


namespace RASAdminEngine.Processes.VirtualGenericProc
{
    public abstract class AVDVMImageGeneriObjProcInputModel<T> : BaseInputModel<T> where T : RASBaseGenericObj
    {
        /// <summary>
        /// Has no initialiser, so the parameterless constructor leaves it at the enum's default
        /// value.
        /// </summary>
        internal VMImageRequestType m_VMImageRequestType;
        internal uint m_ProviderId = 0;
        /// <summary>
        /// Unset filters stay 0 or empty strings rather than null when they reach the helper.
        /// </summary>
        internal string m_Location = "";
        internal string m_Publisher = "";
        internal string m_Offer = "";
        internal string m_SKU = "";

        public AVDVMImageGeneriObjProcInputModel() { }

        /// <summary>
        /// Lets a derived model fix which kind of VM image data it requests.
        /// </summary>
        public AVDVMImageGeneriObjProcInputModel(VMImageRequestType requestType)
        {
            m_VMImageRequestType = requestType;
        }
    }

    public class GetAVDVMImageGenericObjProc<TInputModel, T> : BaseProcess<TInputModel>
        where TInputModel : AVDVMImageGeneriObjProcInputModel<T>
        where T : RASBaseGenericObj
    {
        protected RASAdminEngine.Core.Process.AVDGenericObjProcessHelper AVDGenericObjProcessHelper { get; set; }

        public GetAVDVMImageGenericObjProc(IContext context) : base(context)
        {
            AVDGenericObjProcessHelper = new RASAdminEngine.Core.Process.AVDGenericObjProcessHelper(CurrentSession);
        }
        protected override object BeginProcess()
        {
            // All filters are passed as they are, including 0 and empty strings that were never
            // set.
            return AVDGenericObjProcessHelper.GetAVDVMImageGenericObj<T>(InputModel.m_VMImageRequestType, InputModel.m_ProviderId, 
                                                                                        InputModel.m_Location, InputModel.m_Publisher, InputModel.m_Offer, InputModel.m_SKU);
        }
    }
}

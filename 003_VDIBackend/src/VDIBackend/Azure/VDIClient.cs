using Azure.Core;
using Azure.Identity;
using Azure.ResourceManager;
using System.Threading.Tasks;
using VDIBackend.Azure.Models;
using VDIBackend.Azure.TemplateControls;

namespace VDIBackend.Azure
{
    /// <inheritdoc cref="VDIClient{VDIConnectionSettings, CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo}"/>
    internal class VDIClient : VDIClient<
        VDIConnectionSettings, 
        CloneInfo, 
        TemplateInfo, 
        GuestExtraInfo, 
        GuestOptions, 
        ImageInfo>
    {
        /// <summary>
        /// Null until Connect calls RunAsync, which must assign it before CreateTemplateOperation
        /// hands it to TemplateControl.
        /// </summary>
        private ArmClient? m_client;
        /// <summary>
        /// Null until Connect completes. The base class turns that null into a VDIClientException
        /// for every operation or query.
        /// </summary>
        private IVDIOperation<CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo>? m_VDIOperation;

        internal VDIClient(IFactory factory)
        {
            
        }

        /// <summary>
        /// Login to the VDI framework, and create the VDI.
        /// </summary>
        public override async Task Connect(VDIConnectionSettings settings)
        {
            // Must come before CreateVDIOperation, because the template control is built from
            // m_client, which this call assigns.
            await RunAsync(settings);

            // Assigned last, so if building the credential or client throws on a first Connect,
            // the client still reports that it is not connected.
            m_VDIOperation = CreateVDIOperation(settings);
        }

        /// <summary>
        /// Creates the client and gets the subscriptions.
        /// </summary>
        private Task RunAsync(VDIConnectionSettings settings)
        {
            // Create our ArmClient
            TokenCredential cred = new ClientSecretCredential(settings.TenantId, settings.ApplicationId, settings.ApplicationSecret);
            m_client = new ArmClient(cred);

            // Get our subscription
            //https://docs.microsoft.com/en-us/dotnet/api/azure.resourcemanager.resources.subscriptioncollection.?view=azure-dotnet
            var subs = m_client.GetSubscriptions();
            // Nothing here is awaited. The returned task is already complete, so Connect finishes
            // synchronously.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Factory for creating the <see cref="IVDIOperation{TCloneInfo, TTemplateInfo, TGuestExtraInfo, TGuestOptions, TImageInfo}"/>.
        /// </summary>
        private IVDIOperation<CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo> CreateVDIOperation
            (VDIConnectionSettings settings) => new VDIOperation<CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo>
            {
                TemplateOperation = CreateTemplateOperation(settings),
            };

        /// <summary>
        /// Factory for creating the <see cref="ITemplateOperation{TCloneInfo, TTemplateInfo, TImageInfo}"/>
        /// </summary>
        private ITemplateOperation<CloneInfo, TemplateInfo, ImageInfo> CreateTemplateOperation
                    (VDIConnectionSettings settings) => new TemplateOperation<CloneInfo, TemplateInfo, ImageInfo>
                       {
                           Control = new TemplateControl(m_client, settings.SubscriptionId)
                       };

        public override void Disconnect()
        {
            
        }

        /// <summary>
        /// Null before Connect. The base class checks for this and throws instead of returning
        /// null.
        /// </summary>
        protected override IVDIOperation<CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo>? UnsafeVDIOperation => m_VDIOperation;
    }
}

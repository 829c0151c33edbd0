/*
 * Implements the EC2 VDI client. Connect asks the factory for an EC2 client, builds the full
 * operation graph over it, and checks credentials before publishing the graph. Every control,
 * waiter and query in the graph receives the same cancellation token from one source owned by the
 * client. Disconnect cancels that source, which ends pending waits made through the AWSEC2Factory
 * wait delegate. The source is created once and never replaced, so its cancellation also applies
 * to any graph built by a later Connect.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Amazon;
using Amazon.EC2;
using VDIBackend.Exceptions;
using VDIBackend.GuestControls;
using VDIBackend.AWSEC2.GuestControls;
using VDIBackend.AWSEC2.Models;
using VDIBackend.AWSEC2.Queries;
using VDIBackend.AWSEC2.TemplateControls;

namespace VDIBackend.AWSEC2
{
    /// <summary>
    /// VDIBackend.AWSEC2 client
    /// </summary>
    internal class VDIClient : VDIBackend.VDIClient<VDIConnectionSettings, CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo>
    {
        /// <summary>
        /// Null until a Connect finishes its credential check; read through UnsafeVDIOperation.
        /// </summary>
        private IVDIOperation<CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo>? m_VDIOperation;
        private readonly IFactory m_Factory;
        private readonly CancellationTokenSource m_CancellationTokenSource = new CancellationTokenSource();

        internal VDIClient(IFactory factory) 
        {
            m_Factory = factory;
        }

        /// <summary>
        /// Connects to EC2.
        /// </summary>
        /// <param name="settings">VDI Connection Settings.</param>
        public override async Task Connect(VDIConnectionSettings settings) 
        {
            // The graph is built into a local and stored only after CheckCredentials succeeds, so
            // a failed Connect leaves the previous value in place.
            var ec2Facade = m_Factory.CreateEC2Facade(settings);
            var vdiOperation = CreateVDIOperation(settings.TemplateTagName, ec2Facade, m_CancellationTokenSource.Token);
            await CheckCredentials(vdiOperation);
            m_VDIOperation = vdiOperation;
        }

        /// <summary>
        /// Disconnect from EC2.
        /// </summary>
        public override void Disconnect() 
        {
            // Cancellation is not undone; every operation built on this client's token sees it as
            // cancelled afterwards.
            m_CancellationTokenSource.Cancel();
        }
        
        /// <summary>
        /// VDI EC2 operation for low level access.
        /// </summary>
        protected override IVDIOperation<CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo> UnsafeVDIOperation 
        {
            get => m_VDIOperation;
        }

        /// <summary>
        /// The specific control and waiter wrap the same multiple-guest instances, so both paths
        /// use one EC2 client and one cancellation token.
        /// </summary>
        private IGuestOperation CreateGuestOperation(GuestQuery guestQuery, IAmazonEC2 ec2Facade, CancellationToken cancellationToken)
        {
            var guestControlMultiple = new GuestControlMultiple(ec2Facade, cancellationToken);

            var guestControlWaiterMultiple = new GuestControls.GuestControlWaiterMultiple(
                    new GuestStateQuery(guestQuery),
                    m_Factory.CreateWaitForCancel(cancellationToken)
                );

            return new GuestOperation
            {
                ControlMultiple = guestControlMultiple,
                ControlSpecific = new GuestControlSpecific(guestControlMultiple),
                WaiterMultiple = guestControlWaiterMultiple,
                WaiterSpecific = new GuestControlWaiterSpecific(guestControlWaiterMultiple)
            };
        }

        /// <summary>
        /// The poller and the control share the template tag name, client and token. The waiter
        /// polls through the poller and pauses with the factory's cancellable wait.
        /// </summary>
        private ITemplateOperation<CloneInfo, TemplateInfo, ImageInfo> CreateTemplateOperation(string templateTagName, IAmazonEC2 ec2Facade, CancellationToken cancellationToken)
        {
            var templateControlPoller = new TemplateControlPoller(templateTagName, ec2Facade, cancellationToken);

            return new TemplateOperation<CloneInfo, TemplateInfo, ImageInfo>
            {
                Control = new TemplateControl(templateTagName, ec2Facade, cancellationToken),
                Waiter = new VDIBackend.TemplateControls.TemplateControlWaiter<CloneInfo, TemplateInfo>(templateControlPoller, m_Factory.CreateWaitForCancel(cancellationToken))
            };
        }

        private IVDIOperation<CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo> CreateVDIOperation(string templateTagName, IAmazonEC2 ec2Facade, CancellationToken cancellationToken)
        {
            // One GuestQuery feeds both the guest state waiter and GuestInfoQuery.
            var guestQuery = new GuestQuery(ec2Facade, cancellationToken);

            return new VDIOperation<CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo>
            {
                GuestOperation = CreateGuestOperation(guestQuery, ec2Facade, cancellationToken),
                TemplateOperation = CreateTemplateOperation(templateTagName, ec2Facade, cancellationToken),
                GuestInfoQuery = new GuestInfoQuery(templateTagName, guestQuery),
                GuestExtraInfoQuery = new GuestExtraInfoQuery(ec2Facade, cancellationToken),
                VDILocationQuery = new VDILocationQuery(ec2Facade, cancellationToken),
                SubnetQuery = new VDISubnetQuery(ec2Facade, cancellationToken),
                VpcInfoQuery = new VpcInfoQuery(ec2Facade, cancellationToken)
            };
        }

        /// <summary>
        /// Runs one guest info query with argument 5 as a probe. An Unauthorized or Forbidden
        /// status becomes VDIAuthenticationException carrying the SDK message. Other EC2 errors are
        /// rethrown with their stack intact, and other exception types pass through untouched.
        /// </summary>
        private static async Task CheckCredentials(IVDIOperation<CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo> vdiCommand)
        {
            try
            {
                // simple request to check that we can successfully connect. 
                await vdiCommand.GuestInfoQuery.SelectAll(5);
            }
            catch (AmazonEC2Exception e)
            {
                if (e.StatusCode == HttpStatusCode.Unauthorized || e.StatusCode == HttpStatusCode.Forbidden)
                {
                    throw new VDIAuthenticationException(@"Cannot authenticate with AWS [" + e.Message + @"]");
                }
                throw; 
            }
        }

    }
}

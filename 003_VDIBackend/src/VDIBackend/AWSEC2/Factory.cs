using System;
using System.Threading;
using Amazon;
using Amazon.Runtime;
using Amazon.EC2;
using VDIBackend.GuestControls;
using VDIBackend.TemplateControls;
using VDIBackend.AWSEC2.GuestControls;
using VDIBackend.AWSEC2.Models;
using VDIBackend.AWSEC2.Queries;
using VDIBackend.AWSEC2.TemplateControls;

namespace VDIBackend.AWSEC2
{
    /// <summary>
    /// VDIBackend.AWSEC2 factory
    /// </summary>
    public abstract class Factory : IFactory
    {
        /// <summary>
        /// Creates an instance of this VDI backend for AWSEC2. 
        /// </summary>
        /// <returns>Instance of AWSEC2's VDI backend.</returns>
        public static IVDIClient<VDIConnectionSettings, CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo> CreateVDIClient(IFactory factory) 
        {
            // The static helper takes the factory as a parameter, so subclasses can inject their
            // own EC2 client and wait behaviour.
            return new VDIClient(factory);
        }

        /// <summary>
        /// Created a wait for cancel delegate.
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token.</param>
        /// <returns>Returns a funciton that returns a boolean to indicate if we wait has been cancelled.</returns>
        public abstract Func<int, bool> CreateWaitForCancel(CancellationToken cancellationToken);

        /// <summary>
        /// This explicit implementation is reachable only through an IFactory reference.
        /// </summary>
        IAmazonEC2 IFactory.CreateEC2Facade(VDIConnectionSettings settings) 
        {
            // AWSConfigs is static, so this setting applies to every AWS client in the process,
            // not only this one.
            AWSConfigs.InitializeCollections = true; // AWSSDK v4 leaves empty collections null unless asked; this code expects them as v3 gave them
            var ec2Config = CreateEC2Config(settings);
            return CreateEC2Client(settings.AccessKeyId, settings.SecretAccessKey, ec2Config);
        }

        private static AmazonEC2Config CreateEC2Config(VDIConnectionSettings settings)
        {
            // ServiceURL takes precedence over Region. Only the empty string counts as unset for
            // either field.
            if (settings.ServiceURL != "")
            {
                return CreateEC2ConfigWithServiceURL(settings.ServiceURL);
            }

            else if (settings.Region != "")
            {
                return CreateEC2ConfigWithRegion(settings.Region);
            }

            // When neither a service URL nor a region is given, the client falls back to the
            // us-east-1 region.
            return CreateEC2ConfigWithRegion("us-east-1");

        }

        private static AmazonEC2Config CreateEC2ConfigWithRegion(string region)
        {
            var config = new AmazonEC2Config
            {
                RegionEndpoint = RegionEndpoint.GetBySystemName(region)
            };

            return config;

        }

        private static AmazonEC2Config CreateEC2ConfigWithServiceURL(string serviceURL)
        {
            var config = new AmazonEC2Config
            {
                ServiceURL = serviceURL
            };

            return config;

        }

        /// <summary>
        /// Creates the low level EC2 Amazon Client.
        /// </summary>
        /// <param name="accessKeyId">Access ID for AWS EC2.</param>
        /// <param name="secretAccessKey">Secret Access Key for AWS EC2.</param>
        /// <param name="ec2Config">Configuration for the Amazon EC2Client.</param>
        /// <returns>Returns the Amazon EC2 client.</returns>
        protected abstract AmazonEC2Client CreateEC2Client(string accessKeyId, string secretAccessKey, AmazonEC2Config ec2Config);

    }

    /// <summary>
    /// AWS EC2 Factory that returns a Real AWS EC2 Client.
    /// </summary>
    public class AWSEC2Factory : Factory
    {
        /// <summary>
        /// Creates an instance of this VDI backend for AWSEC2. 
        /// </summary>
        /// <returns>Instance of AWSEC2's VDI backend.</returns>
        public static new IVDIClient<VDIConnectionSettings, CloneInfo, TemplateInfo, GuestExtraInfo, GuestOptions, ImageInfo> CreateVDIClient() 
        {
            // The "new" modifier hides the base method's parameter, so callers always get a client
            // backed by the real EC2 factory.
            return Factory.CreateVDIClient(new AWSEC2Factory());
        }

        /// <summary>
        /// Create a Wait for Cancel Delegate.
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token.</param>
        /// <returns>Returns a wait for cancel delegate.</returns>
        public override Func<int, bool> CreateWaitForCancel(CancellationToken cancellationToken) 
        {
            // The delegate returns true as soon as the token is cancelled within timeoutMS, and
            // false if the timeout elapses first.
            return (int timeoutMS) => cancellationToken.WaitHandle.WaitOne(timeoutMS);
        }
        
        /// <summary>
        /// Creates an Amazon EC2 client.
        /// </summary>
        /// <param name="accessKeyId">Access ID for AWS EC2.</param>
        /// <param name="secretAccessKey">Secret Access Key for AWS EC2.</param>
        /// <param name="ec2Config">Configuration for the Amazon EC2Client.</param>
        /// <returns>Returns an instance of the Amazon EC2 Client.</returns>
        protected override AmazonEC2Client CreateEC2Client(string accessKeyId, string secretAccessKey, AmazonEC2Config ec2Config) 
        {
            return new AmazonEC2Client(accessKeyId, secretAccessKey, ec2Config);
        }

    }
}

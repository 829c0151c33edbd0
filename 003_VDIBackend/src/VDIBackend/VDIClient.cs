/*
 * Base for provider clients. Subclasses implement Connect and Disconnect and expose their
 * operation set through UnsafeVDIOperation. Every public accessor reads through SafeVDIOperation,
 * which throws VDIClientException while that set is null. So Connect must finish before any
 * operation or query is read, and each read checks again.
 */
namespace VDIBackend
{
    using System.Threading.Tasks;
    using VDIBackend.Exceptions;
    using VDIBackend.GuestControls;
    using VDIBackend.Queries;
    using VDIBackend.TemplateControls;

    /// <summary>
    /// String version <c>VDIClient&lt;TVDIConnectionSettings, TCloneInfo, TTemplateInfo, TGuestExtraInfo, TGuestOptions, TImageInfo&gt;</c>.
    /// </summary>
    internal abstract class VDIClient<TVDIConnectionSettings, TCloneInfo, TTemplateInfo, TGuestExtraInfo, TGuestOptions, TImageInfo> : 
        IVDIClient<TVDIConnectionSettings, TCloneInfo, TTemplateInfo, TGuestExtraInfo, TGuestOptions, TImageInfo>
    {
        public abstract Task Connect(TVDIConnectionSettings settings);

        public abstract void Disconnect();

        public IGuestOperation GuestOperation => SafeVDIOperation.GuestOperation;

        public ITemplateOperation<TCloneInfo, TTemplateInfo, TImageInfo> TemplateOperation => SafeVDIOperation.TemplateOperation;

        public IGuestInfoQuery GuestInfoQuery => SafeVDIOperation.GuestInfoQuery;

        public IGuestExtraInfoQuery<TGuestExtraInfo, TGuestOptions> GuestExtraInfoQuery => SafeVDIOperation.GuestExtraInfoQuery;

        public IVDILocationQuery VDILocationQuery => SafeVDIOperation.VDILocationQuery;

        public IVDISubnetQuery SubnetQuery => SafeVDIOperation.SubnetQuery;

        public IVpcInfoQuery VpcInfoQuery => SafeVDIOperation.VpcInfoQuery;

        /// <summary>
        /// Can be null before Connect; subclasses return their stored set here with no checks.
        /// </summary>
        protected abstract IVDIOperation<TCloneInfo, TTemplateInfo, TGuestExtraInfo, TGuestOptions, TImageInfo> UnsafeVDIOperation { get; }

        private IVDIOperation<TCloneInfo, TTemplateInfo, TGuestExtraInfo, TGuestOptions, TImageInfo> SafeVDIOperation
        {
            get
            {
                IVDIOperation<TCloneInfo, TTemplateInfo, TGuestExtraInfo, TGuestOptions, TImageInfo>? x = UnsafeVDIOperation;
                // Only the set itself is checked; a member left unset inside it comes back as
                // null.
                if (x == null) throw new VDIClientException("VDI is not connected to a remote provider");

                return x;
            }
        }
    }
}

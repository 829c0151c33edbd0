/*
 * Holds the operations and queries that a connected client hands out, with one init-only property
 * for each VDIClient accessor. Any property left out of the object initializer stays null, and
 * VDIClient passes it on unchanged.
 */
namespace VDIBackend
{
    using VDIBackend.GuestControls;
    using VDIBackend.Queries;
    using VDIBackend.TemplateControls;
    
    /// <summary>
    /// String version <c>VDIOperation&lt;TCloneInfo, TTemplateInfo, TGuestExtraInfo, TGuestOptions, TImageInfo&gt;</c>.
    /// </summary>
    internal class VDIOperation<TCloneInfo, TTemplateInfo, TGuestExtraInfo, TGuestOptions, TImageInfo> : 
        IVDIOperation<TCloneInfo, TTemplateInfo, TGuestExtraInfo, TGuestOptions, TImageInfo>
    {
        public IGuestOperation GuestOperation { get; init; }

        public IGuestInfoQuery GuestInfoQuery { get; init; }

        public IGuestExtraInfoQuery<TGuestExtraInfo, TGuestOptions> GuestExtraInfoQuery { get; init; }

        public ITemplateOperation<TCloneInfo, TTemplateInfo, TImageInfo> TemplateOperation { get; init; }

        public IVDILocationQuery VDILocationQuery { get; init; }

        public IVDISubnetQuery SubnetQuery { get; init; }

        public IVpcInfoQuery VpcInfoQuery { get; init; }
    }
}

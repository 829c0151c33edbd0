/*
 * Single entry point that bundles the guest, template, location, subnet and VPC operations and
 * queries of a VDI backend. The generic parameters carry backend-specific payloads for cloning,
 * templates, extra guest info, guest options and images.
 */
using VDIBackend.Queries;

namespace VDIBackend;

public interface IVDIOperation<TCloneInfo, TTemplateInfo, TGuestExtraInfo, TGuestOptions, TImageInfo>
{
    IGuestOperation GuestOperation { get; }
    IGuestInfoQuery GuestInfoQuery { get; }
    IGuestExtraInfoQuery<TGuestExtraInfo, TGuestOptions> GuestExtraInfoQuery { get; }
    ITemplateOperation<TCloneInfo, TTemplateInfo, TImageInfo> TemplateOperation { get; }
    IVDILocationQuery VDILocationQuery { get; }

    IVDISubnetQuery SubnetQuery { get; }

    IVpcInfoQuery VpcInfoQuery { get; }
}

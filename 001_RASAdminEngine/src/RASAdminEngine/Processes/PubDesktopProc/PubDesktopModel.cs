/*
 * Shared desktop input models for the create and update commands. The create model treats 0 as an
 * unset Width or Height, while the update model uses null for each field that should stay
 * unchanged. Both require that explicit dimensions are given exactly when DesktopSize is Custom.
 * Only then does PubProcessHelper.TranslateFromDesktopSize apply the size to the item, after which
 * the item is cast to PubDesktop for the remaining fields. The subclasses call these UpdateObject
 * methods first and stop on a false return.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.PublishingProc;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubDesktopProc
{
    public abstract class BaseNewPubDesktopProcModel : BasePubItemNewProcModel
    {
        /// <summary>
        /// 0 means not given. An explicit value must lie between 200 and 4096.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(200u, 4096u)]
        public uint Width { get; set; } = 0;

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(200u, 4096u)]
        public uint Height { get; set; } = 0;

        [Parameter(Mandatory = false)]
        public DesktopSize DesktopSize { get; set; } = DesktopSize.FullScreen;

        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter StartOnLogon {get;set;}

        [Parameter(Mandatory = false)]
        public AllowMultiMonitor AllowMultiMonitor { get; set; } = AllowMultiMonitor.UseClientSettings;

        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
                return false;

            bool status = base.UpdateObject(model);
            if (status)
            {
                // Example: Custom with 1024 by 0 throws the both-width-and-height error.
                // FullScreen with Width 800 throws the custom-only error. FullScreen with both
                // values at 0 passes.
                if (DesktopSize == DesktopSize.Custom)
                {
                    if (Width == 0 || Height == 0)
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_PARAMETERS_BOTH_WIDTH_AND_HEIGHT_CUSTOM);
                }
                else
                {
                    if (Width > 0 || Height != 0)
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_PARAMETERS_WIDTH_AND_HEIGHT_CUSTOM);
                }

                // Reached only after the size checks pass, with 0 for any unused dimension.
                PubProcessHelper.TranslateFromDesktopSize(DesktopSize, Width, Height, model);
                var desktop = (PubDesktop)model;
                desktop.StartOnLogon = this.StartOnLogon;
                desktop.AllowMultiMonitor = AllowMultiMonitor;
            }

            return status;
        }
    }

    public abstract class BaseSetPubDesktopProcModel : BasePubConnItemSetProcModel
    {
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(200u, 4096u)]
        public uint? Width { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(200u, 4096u)]
        public uint? Height { get; set; }

        /// <summary>
        /// Null leaves the item's current size unchanged.
        /// </summary>
        [Parameter(Mandatory = false)]
        public DesktopSize? DesktopSize { get; set; }

        [Parameter(Mandatory = false)]
        public AllowMultiMonitor? AllowMultiMonitor { get; set; }

        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
                return false;

            bool status = base.UpdateObject(model);
            if (!status)
                return false;

            // Dimensions can change only together with DesktopSize = Custom. Width or Height given
            // with no DesktopSize, or with any other size, throws.
            if (DesktopSize.HasValue && DesktopSize == Core.OutputModels.DesktopSize.Custom)
            {
                if (!Width.HasValue || !Height.HasValue)
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_PARAMETERS_BOTH_WIDTH_AND_HEIGHT_CUSTOM);
            }
            else
            {
                if (Width.HasValue || Height.HasValue)
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_PARAMETERS_WIDTH_AND_HEIGHT_CUSTOM);
            }

            if (DesktopSize.HasValue)
            {
                // A missing dimension reaches the helper as 0, and after the check above that
                // happens only for sizes other than Custom.
                PubProcessHelper.TranslateFromDesktopSize(DesktopSize.GetValueOrDefault(), Width.GetValueOrDefault(), Height.GetValueOrDefault(), model);
            }

            var desktop = (PubDesktop)model;

            // This reads the item after any size translation done earlier in the same call, so a
            // size change and a monitor change are judged together. The setting is accepted only
            // while the item has no fixed Width or Height and does not use the available area;
            // otherwise it throws InvalidData.
            if (AllowMultiMonitor.HasValue)
            {
                if (desktop.Width == 0 && desktop.Height == 0 && !desktop.UseAvailableArea)
                    desktop.AllowMultiMonitor = AllowMultiMonitor.GetValueOrDefault();
                else
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_MULTIMONITOR_CANNOT_BE_UPDATED);
            }

            return true;
        }
    }
}

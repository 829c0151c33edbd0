/*
 * Marks a VDI host as persistent for exactly one owner: a user, a SID or a device. The model
 * requires ProviderId and VDIHostId and takes an optional SiteId. Its validation enforces that
 * exactly one of User, SID and Device is non-empty before base validation runs. The process then
 * passes all values unchanged to VDIProcessHelper.SetPersHostObj and returns null.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Security;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.VDIHostProc
{
    /// <summary>
    /// Three alternative owner fields, of which ValidateInputModel accepts exactly one, plus the
    /// provider, host and site that identify the host.
    /// </summary>
    public class SetVDIPersistentHostProcModel : BaseInputModel
    {
        /// <summary>
        /// Gets or Sets User
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string User { get; set; }

        /// <summary>
        /// Gets or Sets Device
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Device { get; set; }

        /// <summary>
        /// Owner given as a SID; it counts toward the one-owner rule like User and Device.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SID { get; set; }

        /// <summary>
        /// Gets or Sets ProviderId
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint ProviderId { get; set; }

        /// <summary>
        /// Gets or Sets VDIHostId
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public string VDIHostId { get; set; }

        /// <summary>
        /// Gets or Sets SiteId
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        /// <summary>
        /// Returns Default set name
        /// </summary>
        /// <returns></returns>
        public override string DefaultParameterSetName()
        {
            // Returns "User" as the default set name, though no property here declares a parameter
            // set.
            return "User";
        }

        /// <summary>
        /// Owner checks run before base validation, so a missing or doubled owner is reported
        /// first.
        /// </summary>
        public override bool ValidateInputModel()
        {
            // Null and empty strings both count as unset. For example, User "a" with SID "" and
            // Device null gives a count of 1.
            int numOwnersSet = new[] { User, SID, Device }.Count(owner => !string.IsNullOrEmpty(owner));
            // No owner at all is rejected.
            if (numOwnersSet == 0)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_PARAMETERS_NEITHER_USERSIDORDEVICE_WAS_PASSED);

            // Two or three owners are rejected, e.g. User and Device both given gives a count of
            // 2.
            if (numOwnersSet > 1)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_PARAMETERS_USERANDSIDANDDEVICE);

            // Exactly one owner is set at this point.
            return base.ValidateInputModel();
        }
    }

    /// <summary>
    /// Sets a persistent VDI host
    /// </summary>
    /// <exception cref="RASOperationException"></exception>
    [SignalRCommand("Set", "VDIPersistentHost", typeof(SetVDIPersistentHostProc), typeof(SetVDIPersistentHostProcModel),
        APIVersion.v5)]
    public class SetVDIPersistentHostProc : BaseProcess<SetVDIPersistentHostProcModel>
    {
        /// <summary>
        /// Helper that performs the actual persistent-host update, built on the current session in
        /// the constructor.
        /// </summary>
        private readonly VDIProcessHelper VDIProcessHelper;

        /// <summary>
        /// Initialize constructor
        /// </summary>
        /// <param name="context">object list of the target manager</param>
        public SetVDIPersistentHostProc(Context context)
            : base(context)
        {
            this.VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        /// <summary>
        /// perform the processes
        /// </summary>
        /// <returns></returns>
        protected override object BeginProcess()
        {
            // All three owner fields are passed through, so the helper receives one set value and
            // two null or empty ones. The process returns no result object.
            this.VDIProcessHelper.SetPersHostObj(InputModel.ProviderId, InputModel.VDIHostId, InputModel.SiteId, InputModel.User, InputModel.SID, InputModel.Device);
            return null;
        }
    }
}

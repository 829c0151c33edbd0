/*
 * Reports the status of enrollment servers. The model offers three ways to choose servers: by
 * Server name and SiteId, by Id, or by an EnrollmentServer piped in as InputObject. BeginProcess
 * switches on the bound parameter set. It then asks a StatusProcessHelper, fixed to the enrollment
 * server type, for a single status by name or id, or for the full list of a site.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.EnrollmentServerProc
{
    public class GetEnrollmentServerStatusProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = ParameterSet.Server, Mandatory = false, Position = 0)]
        [ValidateServer]
        public string Server { get; set; }

        [Parameter(ParameterSetName = ParameterSet.Server, Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        [Parameter(ParameterSetName = ParameterSet.InputObject, Mandatory = false, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public EnrollmentServer InputObject { get; set; }

        public override string DefaultParameterSetName()
        {
            return ParameterSet.Server;
        }
    }

    public class GetEnrollmentServerStatusProc : BaseProcess<GetEnrollmentServerStatusProcModel>
    {
        /// <summary>
        /// Built once per process with the current session and RASServerType.Enrollment, so every
        /// lookup below targets enrollment servers.
        /// </summary>
        private readonly StatusProcessHelper StatusProcessHelper;

        public GetEnrollmentServerStatusProc(Context context) : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(CurrentSession, RASServerType.Enrollment);
        }

        protected override object BeginProcess()
        {
            // Single lookups need only the element type: entries.GetType().GenericTypeArguments[0]
            // yields typeof(EnrollmentServerStatus). The list itself is filled only on the
            // site-wide path.
            List<EnrollmentServerStatus> entries = new List<EnrollmentServerStatus>();

            switch (InputModel.ParameterSetName)
            {
                case ParameterSet.Server:
                    // With no Server name given, the Server set does not return here and breaks
                    // out to the site-wide listing below.
                    if (InputModel.Server != null)
                        return StatusProcessHelper.GetObjStatusByServerAndName(entries.GetType().GenericTypeArguments[0], InputModel.SiteId, InputModel.Server, "");
                    break;
                case ParameterSet.Id:
                    return StatusProcessHelper.GetObjStatusByID(entries.GetType().GenericTypeArguments[0], InputModel.Id, "");
                case ParameterSet.InputObject:
                    // A piped object is looked up by its own Id, the same way the Id set is.
                    return StatusProcessHelper.GetObjStatusByID(entries.GetType().GenericTypeArguments[0], InputModel.InputObject.Id, "");
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // Fills entries with the status of every enrollment server in InputModel.SiteId. This
            // is reached only from the Server set when no name was given.
            StatusProcessHelper.GetListOfObjStatus(entries, InputModel.SiteId, 0);
            return entries;
        }
    }
}

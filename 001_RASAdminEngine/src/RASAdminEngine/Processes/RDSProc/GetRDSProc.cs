/*
 * Does the same lookup as the group process, but for individual RDS servers. The default "Server"
 * set returns the server named by Server within SiteId, or the full server list for that site when
 * Server is omitted. The "Id" set returns one server by id. Validation is left to the parameter
 * attributes, since Validate and UpdateObject accept everything, and any other parameter set name
 * throws an InvalidArgument error.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RDSProc
{
    public class GetRDSProcModel : BaseInputModel<RDS>
    {
        [Parameter(Position = 0, ParameterSetName = "Server", Mandatory = false)]
        [ValidateLength(1, 255)]
        public String Server { get; set; }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        /// <summary>
        /// Unlike the group model's Id, this one is not bound from the pipeline.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 Id { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Server";
        }

        public override bool UpdateObject(RDS model)
        {
            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    [SignalRCommand("Get", "RDS", typeof(GetRDSProc), typeof(GetRDSProcModel))]
    public class GetRDSProc : BaseProcess<GetRDSProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;

        /// <summary>
        /// Takes IContext where the other processes here take Context, and passes it straight to
        /// the base constructor.
        /// </summary>
        public GetRDSProc(IContext context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);

        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Server":
                    // A null Server returns the whole site list instead of one object.
                    return InputModel.Server != null ? ListsProcessHelper.GetListObjByName(RASObjects.RDS, InputModel.SiteId, InputModel.Server, false) :
                                                       ListsProcessHelper.GetListOfListObj(RASObjects.RDS, InputModel.SiteId);
                case "Id":
                    return ListsProcessHelper.GetListObjByID(RASObjects.RDS, InputModel.Id, false);
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
        }
    }
}

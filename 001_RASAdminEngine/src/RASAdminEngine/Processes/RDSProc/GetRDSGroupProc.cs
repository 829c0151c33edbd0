/*
 * Defines the input for fetching RDS groups and the process that answers it. Under the default
 * "Name" set, a given Name returns the single matching group in SiteId, while an omitted Name
 * returns every group for that site. Under the "Id" set, a group is fetched by id, which may also
 * arrive from the pipeline. The model's UpdateObject and Validate accept any input, so the only
 * checks are the length and range attributes on its parameters.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RDSProc
{
    public class GetRDSGroupProcModel : BaseInputModel<RDSGroup>
    {
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = false)]
        [ValidateLength(1, 255)]
        public String Name { get; set; }

        /// <summary>
        /// Declared as 1 or more, but when not supplied it holds the uint default of 0 and is
        /// passed to the helper as is.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = false, ValueFromPipeline = true, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 Id { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }

        public override bool UpdateObject(RDSGroup model)
        {
            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    [SignalRCommand("Get", "RDSGroup", typeof(GetRDSGroupProc), typeof(GetRDSGroupProcModel))]
    public class GetRDSGroupProc : BaseProcess<GetRDSGroupProcModel>
    {
        ListsProcessHelper ListsProcessHelper;
        public GetRDSGroupProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    // A null Name switches from a single-object lookup to the site-wide list, so
                    // the shape of the result differs between the two.
                    return InputModel.Name != null ? ListsProcessHelper.GetListObjByName(RASObjects.RDSGroup, InputModel.SiteId, InputModel.Name, false) :
                                                     ListsProcessHelper.GetListOfListObj(RASObjects.RDSGroup, InputModel.SiteId);
                case "Id":
                    return ListsProcessHelper.GetListObjByID(RASObjects.RDSGroup, InputModel.Id, false);
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }        
        }
    }
}

/*
 * Removes a persistent VDI guest, named either by a host Id and guest Id pair or by a piped
 * VDIPersistentGuest object. Both parameter sets end in the same RemovePersGuestObjByID call on
 * VDIProcessHelper. The optional SiteId parameter is passed through unchanged in both cases, and
 * the process returns null.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.VDIGuestProc
{
    public class RemoveVDIPersistentGuestProcModel : BaseInputModel
    {
        /// <summary>
        /// The host Id must be at least 1. The guest Id below is a free string with no length or
        /// emptiness check in this model.
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = "Id", Mandatory = true)]
        [ValidateRange(1, uint.MaxValue)]
        public uint VDIHostId { get; set; }

        [Parameter(Position = 1, ParameterSetName = "Id", Mandatory = true)]
        public string VDIGuestId { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        public VDIPersistentGuest InputObject { get; set; }

        /// <summary>
        /// Belongs to no set, so it is available to both. When unbound it stays 0 and is passed on
        /// as 0.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        /// <summary>
        /// Accepts every combination, leaving the required parameters to the parameter sets.
        /// </summary>
        public override bool Validate()
        {
            return true;
        }
    }

    public class RemoveVDIPersistentGuestProc : BaseProcess<RemoveVDIPersistentGuestProcModel>
    {
        VDIProcessHelper VDIProcessHelper;

        public RemoveVDIPersistentGuestProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            switch(InputModel.ParameterSetName)
            {
                case "Id":
                    VDIProcessHelper.RemovePersGuestObjByID(InputModel.VDIHostId, InputModel.VDIGuestId, 
                        InputModel.SiteId);
                    break;
                case "InputObject":
                    // The object supplies the host and guest ids, but the site still comes from
                    // the SiteId parameter and not from the object.
                    VDIProcessHelper.RemovePersGuestObjByID(InputModel.InputObject.VDIHostId, 
                        InputModel.InputObject.VDIGuestId, InputModel.SiteId);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            return null;
        }
    }
}

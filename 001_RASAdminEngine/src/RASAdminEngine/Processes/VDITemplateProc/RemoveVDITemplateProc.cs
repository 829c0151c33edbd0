/*
 * Deletes a VDI template found by name with an optional site, by Id, or taken directly from the
 * pipeline. BeginProcess first resolves the template. It then refuses a linked-clone template
 * unless DeleteAllCreatedGuests is set. Finally it passes the name, the Id and that switch to
 * VDIProcessHelper.DelVDITemplateObj. A lookup that returns null ends the process without deleting
 * anything.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDITemplateProc
{


    public class RemoveVDITemplateProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength(1, 255)]
        /// <summary>
        /// Name of the VDI Guest template
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// When omitted, SiteId keeps the UInt32 default of 0, and that value is passed to the name
        /// lookup as is.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        /// <summary>
        /// Site Id for template
        /// </summary>
        public UInt32 SiteId { get; set; }


        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        /// <summary>
        /// VDI Guest template Id
        /// </summary>
        public UInt32 Id { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        /// <summary>
        /// VDI Guest template to delete
        /// </summary>
        public VDITemplate InputObject { get; set; }


        /// <summary>
        /// Read through a bool cast, which is true only when the switch is present or explicitly
        /// set true.
        /// </summary>
        [Parameter(Mandatory = false)]
        /// <summary>
        /// Delete all guests created from linked clone template
        /// </summary>
        public SwitchParameter DeleteAllCreatedGuests { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        public override bool Validate()
        {
            return true;
        }


    }

    /// <summary>
    /// Remove VDITemplate
    /// </summary>
    public class RemoveVDITemplateProc : BaseProcess<RemoveVDITemplateProcModel>
    {
        private VDIProcessHelper VDIProcessHelper;

        public RemoveVDITemplateProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Starts as null so that a branch yielding no template skips the delete block below.
            VDITemplate GuestToRemove = null;
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    // Get object based on Name
                    GuestToRemove = (VDITemplate) this.VDIProcessHelper.GetListObjByName(RASObjects.VDITemplate, this.InputModel.SiteId, this.InputModel.Name, false);
                    break;
                case "Id":
                    // Get object based on Id
                    GuestToRemove = (VDITemplate) this.VDIProcessHelper.GetListObjByID(RASObjects.VDITemplate, this.InputModel.Id, false);
                    break;
                case "InputObject":
                    // Use the input object
                    GuestToRemove =  this.InputModel.InputObject;
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            if (GuestToRemove != null)
            {
                // This check runs before the delete call. A linked-clone template with the switch
                // absent throws InvalidOperation and nothing is removed. A template that is not a
                // linked clone is deleted whether or not the switch is set.
                if ( GuestToRemove.LinkedClone && (!(bool)InputModel.DeleteAllCreatedGuests))
                    throw new RASOperationException("Cannot delete linked clone VDI Template while keeping created guests. Set DeleteAllCreatedGuests to true.", RASErrorCategory.InvalidOperation);

                // The same switch value is forwarded, so the helper gets the choice the check
                // above enforced.
                VDIProcessHelper.DelVDITemplateObj(GuestToRemove.Name, GuestToRemove.Id, (bool) InputModel.DeleteAllCreatedGuests);
            }
            return null;
        }
    }
}

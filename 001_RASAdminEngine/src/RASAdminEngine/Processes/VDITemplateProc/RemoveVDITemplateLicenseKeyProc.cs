/*
 * Removes one license key from a VDI template's key list. The model binds either a template Id or
 * a piped VDITemplate, plus the key text. The process resolves the template Id and hands the model
 * itself to VDIProcessHelper.UpdateRASObjByID; the edit on the list lives in the model's
 * UpdateObject.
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


    public class RemoveVDITemplateLicenseKeyProcModel : BaseInputModel<VDITemplate>
    {
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        /// <summary>
        /// VDI Guest template Id
        /// </summary>
        public UInt32 Id { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        /// <summary>
        /// VDI Guest template to update
        /// </summary>
        public VDITemplate InputObject { get; set; }


        [Parameter(Mandatory = true)]
        [ValidateLength(1, 255)]
        /// <summary>
        /// Key to remove from Key list
        /// </summary>
        public string Key { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }


        public override bool UpdateObject(VDITemplate model)
        {
            // Find the key in the list of keys
            for (int i = 0; i < model.LicKeys.Count; i++)
            {
                VDITemplateLicKey u = model.LicKeys[i];
                // The comparison is ordinal and ignores case, so "abc-1" matches a stored "ABC-1".
                if (u.LicenseKey.Equals(Key, System.StringComparison.OrdinalIgnoreCase))
                {
                    // Only the first match is removed and the method returns at once. If the same
                    // key is stored twice, for example "ABC-1" and "abc-1", the second entry
                    // stays.
                    model.LicKeys.RemoveAt(i);
                    return true;
                }
            }
            // Reached when the list is empty or no entry matches, so asking to remove an absent
            // key fails with ObjectNotFound instead of succeeding silently.
            throw new RASOperationException("License key was not found in list", RASErrorCategory.ObjectNotFound);
        }

        public override bool Validate()
        {
            // Rejects a null or empty key.
            if (String.IsNullOrEmpty(Key))
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            return true;
        }
    }

    /// <summary>
    /// Remove license key from VDITemplate
    /// </summary>
    public class RemoveVDITemplateLicenseKeyProc : BaseProcess<RemoveVDITemplateLicenseKeyProcModel>
    {
        private VDIProcessHelper VDIProcessHelper;

        public RemoveVDITemplateLicenseKeyProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Id":
                    VDIProcessHelper.UpdateRASObjByID(this.InputModel, RASObjects.VDITemplate, this.InputModel.Id, true);
                    break;
                case "InputObject":
                    // For piped input only the template's Id is used; none of the object's other
                    // fields are applied.
                    VDIProcessHelper.UpdateRASObjByID(this.InputModel, RASObjects.VDITemplate, this.InputModel.InputObject.Id, true);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
            return null;
        }
    }
}

/*
 * Adds a VM as a guest of a VDI host, either by host id and guest Id or by a VM object from the
 * pipeline, each with or without credentials. BeginProcess passes the model itself to
 * VDIProcessHelper.AddVDIGuestObjByID and casts the result to VDIHost.
 * NewVDIGuestProcModel.UpdateObject adds the guest to a given host object and fails with
 * ObjectNotFound when the VM is not found. Afterwards the new guest is looked up and returned, or
 * null when it cannot be identified.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIGuestProc
{
    public class NewVDIGuestProcModel : BaseInputModel<VDIHost>
    {
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 VDIHostId { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 1)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true, Position = 1)]
        public String Id { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public String ComputerName { get; set; }

        /// <summary>
        /// Binds from the pipeline in the InputObject sets; BeginProcess then takes the guest Id
        /// and host id from this object.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [HiddenInREST]
        public VM InputObject { get; set; }

        /// <summary>
        /// NoInstall exists only in the sets without credentials. In the credential sets it stays
        /// unset, so an install is always requested.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObject", Mandatory = false)]
        [HiddenInREST]
        public SwitchParameter NoInstall { get; set; }

        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [HiddenInREST]
        public string Username { get; set; }

        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [JsonConverter(typeof(SecureStringConverter))]
        [HiddenInREST]
        public System.Security.SecureString Password { get; set; }

        /// <summary>
        /// Id is the default set, so a call that names no set falls back to host id plus guest Id.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        /// <summary>
        /// Adds the guest with this.Id and the optional ComputerName to the given host; a false
        /// result from the helper becomes an ObjectNotFound error.
        /// </summary>
        public override bool UpdateObject(VDIHost model)
        {
            VDIProcessHelper VDIProcHlp = new VDIProcessHelper(ParentProcess.GetSession());
            bool res = VDIProcHlp.AddNewVDIGuestObj(model, this.Id, this.ComputerName);

            if (!res)
                throw new RASOperationException("The Specified VM was not found!", RASErrorCategory.ObjectNotFound);

            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public class NewVDIGuestProc : BaseProcess<NewVDIGuestProcModel>
    {
        private VDIProcessHelper VDIProcessHelper;

        public NewVDIGuestProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            VDIHost modifiedHostObj = null;
            string pswd = null;
            // An empty or absent password is passed on as null; otherwise it is converted to a
            // plain string for the helper.
            if (InputModel.Password != null && InputModel.Password.Length > 0)
            {
                pswd = ProcessHelpers.SecureStringToString(InputModel.Password);
            }

            switch (InputModel.ParameterSetName)
            {
                case "Id":
                case "IdWithCreds":
                    // Rejects an empty Id before any change is attempted.
                    if (String.IsNullOrEmpty(InputModel.Id))
                        throw new RASOperationException("Missing Id parameter", RASErrorCategory.InvalidOperation);
                    modifiedHostObj = (VDIHost)VDIProcessHelper.AddVDIGuestObjByID(InputModel, InputModel.VDIHostId, InputModel.Id, true, !(bool)InputModel.NoInstall, InputModel.Username, pswd);
                    break;
                case "InputObject":
                case "InputObjectWithCreds":
                    // Copy the VM's Id into the model so every later use of InputModel.Id,
                    // including UpdateObject, sees it.
                    InputModel.Id = InputModel.InputObject.Id;
                    modifiedHostObj = (VDIHost)VDIProcessHelper.AddVDIGuestObjByID(InputModel, InputModel.InputObject.VDIHostId, InputModel.Id, true, !(bool)InputModel.NoInstall, InputModel.Username, pswd);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            VDIGuest newGuestObj = null;
            if (modifiedHostObj != null)
            {
                // Prefer a fresh lookup of the guest on the modified host. If that does not yield
                // exactly one guest, scan the host's own guest list instead, where the last guest
                // whose Id matches (case-sensitive) wins.
                List<VDIGuest> listOfVDIGuests = VDIProcessHelper.GetVDIGuestList(InputModel.Id, modifiedHostObj.Id, null, modifiedHostObj.SiteId);
                if (listOfVDIGuests != null && listOfVDIGuests.Count == 1)
                {
                    newGuestObj = listOfVDIGuests[0];
                }
                else
                {
                    foreach (VDIGuest guest in modifiedHostObj.VDIGuests)
                    {
                        if (guest.Id.Equals(InputModel.Id))
                            newGuestObj = guest;
                    }
                }
            }

            return newGuestObj;
        }
    }
}

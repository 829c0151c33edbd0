/*
 * Changes the settings of one VDI guest, which is held inside its VDIHost object. The process
 * picks the host by VDIHostId, or by the piped guest's VDIHostId, and passes the input model to
 * UpdateRASObjByID. The model's UpdateObject first looks for the guest in the host's VDIGuests
 * list. If it is absent, it builds a guest from a single matching VM that has an agent version and
 * is not a template, and adds it to the list. Supplied fields are copied onto the guest and
 * inherited-default choices are applied. Guests based on a template refuse changes to inherited
 * action or security settings.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using System.Collections.Generic;
using System.Management.Automation;
using System;

namespace RASAdminEngine.Processes.VDIGuestProc
{
    public class SetVDIGuestProcModel : InheritedVDIGuestDefaultSettingsProc<VDIHost>
    {
        [Parameter(Position = 0, ParameterSetName = "Id", Mandatory = true)]
        [ValidateRange(1, uint.MaxValue)]
        [HiddenInREST]
        public uint VDIHostId { get; set; }

        [Parameter(Position = 1, ParameterSetName = "Id", Mandatory = true)]
        [HiddenInREST]
        public string Id { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [HiddenInREST]
        public VDIGuest InputObject { get; set; }

        [Parameter(Mandatory = false)]
        public bool? IgnoreGuest { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string ComputerName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public uint? Port { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        public override bool UpdateObject(VDIHost model)
        {
            VDIGuest vdiGuestToChange = null;
            // The loop does not break, so if several guests share the Id the last one is chosen.
            // An empty Id matches none.
            foreach (VDIGuest vdiguest in model.VDIGuests)
            {
                if (!string.IsNullOrEmpty(Id) && vdiguest.Id.Equals(Id))
                    vdiGuestToChange = vdiguest;
            }

            //Guest is not managed and will not be added in the VDIGuests list.
            //Check if is on VM and vdi apply
            if (vdiGuestToChange == null)
            {
                //if statement to check if the guest exists and has vdi apply aka is a manageable guest (non managed guests are 
                //not being returned in the guestlist on VDIHost input model)
                List<VM> vmList = new VDIProcessHelper(ParentProcess.GetSession()).GetVMList(Id, model.Id, model.SiteId);
                // Requires exactly one VM. Zero or several matches, an empty m_AgentVersion, or a
                // template all leave the guest null, and that leads to the not-found error below.
                if (vmList.Count == 1 && !string.IsNullOrEmpty(vmList[0].m_AgentVersion) && !vmList[0].IsTemplate){
                        //create new VDIGuest inputmodel and add specified vdihostid and siteid
                        vdiGuestToChange = new VDIGuest(ParentProcess.GetSession(), vmList[0]);
                        vdiGuestToChange.VDIHostId = model.Id;
                        vdiGuestToChange.SiteId = model.SiteId;
                        // Adding the new guest to VDIGuests places it inside the host model, so
                        // the edits below are carried by that model.
                        model.VDIGuests.Add(vdiGuestToChange);
                }
            }

            if (vdiGuestToChange != null)
            {
                // Each field changes only when it is supplied, and ValidateRange limits Port to 1
                // through 65535.
                if (IgnoreGuest.HasValue)
                    vdiGuestToChange.IgnoreGuest = IgnoreGuest.GetValueOrDefault();
                if (!string.IsNullOrEmpty(ComputerName))
                    vdiGuestToChange.ComputerName = ComputerName;
                if(Port.HasValue)
                    vdiGuestToChange.Port = Port.GetValueOrDefault();

                UpdateInheritedDefaults(vdiGuestToChange.m_InheritedDefSett);

                // For a guest whose m_TemplateID is non-zero, the update passes only when
                // InheritDefVDIActionSettings and InheritDefVDISecuritySettings are both true and
                // neither warning flag is set. For example, action true with security false
                // throws, and an unset flag counts as false, so it throws too.
                if (vdiGuestToChange.m_TemplateID != 0 &&
                    (!(InheritDefVDIActionSettings.GetValueOrDefault() && !showInheritActionSettWarn &&
                    InheritDefVDISecuritySettings.GetValueOrDefault()) || showInheritSecuritySettWarn))
                {
                    throw new RASOperationException("Some properties cannot be set since their value is inherited from the template!",
                          RASErrorCategory.InvalidOperation);
                }
            } else
            {
                throw new RASOperationException("Specified VDI Guest was not found!", RASErrorCategory.ObjectNotFound);
            }

            return true;
        }

        public override bool Validate()
        {
            // Refuses the call when none of IgnoreGuest, Port or ComputerName is given and the
            // base HasValues also returns false.
            if (!IgnoreGuest.HasValue && !Port.HasValue 
                && string.IsNullOrEmpty(ComputerName) && !HasValues())
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            return true;
        }
    }

    public class SetVDIGuestProc : BaseProcess<SetVDIGuestProcModel>
    {
        VDIProcessHelper VDIProcessHelper;

        public SetVDIGuestProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Id":
                    // Only the Id set checks for an empty string, because the object set takes its
                    // Id from the object.
                    if (string.IsNullOrEmpty(InputModel.Id))
                        throw new RASOperationException("Missing Id parameter", RASErrorCategory.InvalidOperation);
                    break;
                case "InputObject":
                    // Copying the object's Id into InputModel.Id lets UpdateObject find the guest
                    // through the same Id field that the Id set uses.
                    InputModel.Id = InputModel.InputObject.Id;
                    VDIProcessHelper.UpdateRASObjByID(InputModel, RASObjects.VDIHost, InputModel.InputObject.VDIHostId, true);
                    return null;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            VDIProcessHelper.UpdateRASObjByID(InputModel, RASObjects.VDIHost, 
                InputModel.VDIHostId, true);

            return null;
        }
    }
}

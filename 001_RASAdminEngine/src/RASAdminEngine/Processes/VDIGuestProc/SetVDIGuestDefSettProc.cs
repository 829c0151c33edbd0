/*
 * Updates the default settings for VDI guests at a site. The process fetches the
 * VDIGuestDefaultSettings object through GetGenObjSettings with the SiteId and a third argument of
 * true. The input model then copies the supplied values onto it through the inherited
 * UpdateDefaults, and the result is saved with SetGenObjSettings. If the update or the save fails,
 * the process calls UnlockTable on the object before rethrowing the error wrapped as
 * InvalidOperation.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIGuestProc
{
    public class SetVDIGuestDefSettProcModel : VDIGuestDefaultSettingsNoSiteProcModel<VDIGuestDefaultSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; }

        public override string DefaultParameterSetName()
        {
            // Using AllParameterSets means no parameter is tied to a set, so every parameter can
            // be given together.
            return AllParameterSets;
        }

        public override bool UpdateObject(VDIGuestDefaultSettings model)
        {
            UpdateDefaults(model);
            return true;
        }

        public override bool Validate()
        {
            // Refuses the call when the base model's HasValues returns false, since there would be
            // nothing to update.
            if (!HasValues())
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            return true;
        }
    }

    public class SetVDIGuestDefSettProc : BaseProcess<SetVDIGuestDefSettProcModel>
    {
        VDIProcessHelper VDIProcessHelper;

        public SetVDIGuestDefSettProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            VDIGuestDefaultSettings vdiGuestDefSettOut = (VDIGuestDefaultSettings)VDIProcessHelper.GetGenObjSettings(typeof(VDIGuestDefaultSettings), 
                InputModel.SiteId, true);

            // This check sits before the try, so a missing object throws ObjectNotFound without
            // any UnlockTable call.
            if (vdiGuestDefSettOut == null)
                throw new RASOperationException("VDI Guest default settings not found", RASErrorCategory.ObjectNotFound);

            try
            {
                InputModel.UpdateObject(vdiGuestDefSettOut);
                VDIProcessHelper.SetGenObjSettings(vdiGuestDefSettOut);
                CurrentSession.Log("VDI Guest default settings updated.", LogLevel.Verbose);
            }
            catch (System.Exception e)
            {
                // Calls UnlockTable before wrapping, so that the object fetched with true is
                // unlocked on every failed update or save.
                VDIProcessHelper.UnlockTable(vdiGuestDefSettOut);
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, e);
            }

            return null;
        }
    }
}

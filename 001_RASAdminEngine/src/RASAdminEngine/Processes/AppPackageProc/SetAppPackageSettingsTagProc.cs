/*
 * Renames one of the app package tags held in a site's AppPackageSettings. Id is limited to 1
 * through 3 by ValidateRange, and UpdateObject looks up the tag with that id in model.Tags and
 * sets its name, throwing an object-not-found error when no tag has that id. BeginProcess resolves
 * the site the same way the settings command does and hands the model to
 * ListsProcessHelper.UpdateDefaultListObject.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Linq;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.AppPackageProc
{
    public class SetAppPackageSettingsTagProcModel : BaseInputModel<AppPackageSettings>
    {
        [Parameter(Mandatory = false), ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = true), ValidateRange(1,3)]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        [Parameter(Mandatory = true), ValidateLength]
        public string Name { get; set; }

        public override bool UpdateObject(AppPackageSettings model)
        {
            if (model == null) return false;

            // Takes the first tag whose Id matches, or null when the list has none.
            AppVersionTag tag = model.Tags.Where(a => a.Id == Id).FirstOrDefault();
            if (tag != null)
            {
                // Name is mandatory, but the empty check still keeps the old name if an empty
                // value gets through.
                if (!string.IsNullOrEmpty(Name)) tag.Name = Name;
                return true;
            }
            // A missing tag is an error, not a silent no-op, so the caller learns the id was not
            // found.
            throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_FOUND_IN_TAG_LIST,  "AppPackage");
        }
    }

    [SignalRCommand("Set", "AppPackageSettingsTags", typeof(SetAppPackageSettingsTagProc), typeof(SetAppPackageSettingsTagProcModel), APIVersion.v5)]
    public class SetAppPackageSettingsTagProc : BaseProcess<SetAppPackageSettingsTagProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetAppPackageSettingsTagProc(RASAdminEngine.Core.Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // SiteId 0 is replaced by the session's current site before the update, and the
            // resolved value stays in the model.
            if (InputModel.SiteId == 0) InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            var generic = new AppPackageSettings();
            ListsProcessHelper.UpdateDefaultListObject(InputModel, generic, InputModel.SiteId, InputModel.APLock);
            return null;
        }
    }
   
}

/*
 * Lists, removes and edits the versions of one template, reads template version settings and
 * status, and renames the version tags. Get, Remove and Set share BaseTemplateVersionProc:
 * PreProcess turns the requested ObjType into the table id, and BeginProcess loads that object
 * type for the site and keeps only the versions of the given TemplateId. Tag assignments live on
 * the owning template as three slots (Tag1–Tag3), each holding a version id. Get and Set copy
 * those slots into each version's TagIds before doing their own work. Set saves the version under
 * a lock, then writes any changed tag switches back to the template.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Process;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.TemplateVersionProc
{
    /// <summary>
    /// Input shared by the Get, Remove and Set commands. Name and SiteId belong to the "Name"
    /// parameter set and Id to the "Id" set. TemplateId and ObjType are mandatory in every set
    /// because they decide which list is loaded and how it is filtered.
    /// </summary>
    public class BaseTemplateVersionProcModel : ListObjInputModel<TemplateVersion>
    {
        [Parameter(ParameterSetName = "Name", Mandatory = false)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => m_Name; set => m_Name = value; }

        /// <summary>
        /// Only the "Name" set declares SiteId, yet the base BeginProcess passes SiteId to the list
        /// lookup whichever set was bound.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }

        [Parameter(ParameterSetName = "Id", Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set => m_Id = value; }

        [Parameter(Mandatory = true)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint TemplateId { get; set; }

        /// <summary>
        /// ObjType is cast straight to RASObject in both PreProcess and BeginProcess, so its
        /// numeric values must line up with the matching RASObject members.
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public TemplateVersionObjType ObjType { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }
    }

    /// <summary>
    /// Loads the versions of a single template. Derived commands call base.BeginProcess and then
    /// pick versions from the filtered result, so BeginProcess must return a
    /// List&lt;TemplateVersion&gt; and never null.
    /// </summary>
    public class BaseTemplateVersionProc<TInputModel> : GetListObjProc<TInputModel, TemplateVersion> where TInputModel : BaseTemplateVersionProcModel
    {
        /// <summary>
        /// The table is not known until the input is bound, so construction passes NoTable and
        /// PreProcess fills in m_TableId later.
        /// </summary>
        public BaseTemplateVersionProc(Context context) : base(context, RASObject.NoTable)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override void PreProcess()
        {
            // m_TableId is the table that Remove later deletes from, so it must match the object
            // type the versions were read from.
            m_TableId = (RASObject)InputModel.ObjType;
        }

        protected override object BeginProcess()
        {
            // Fetches every object of the chosen type for the site; the filter on TemplateId comes
            // after.
            IList templateVersions = ListsProcessHelper.GetListOfListObj((RASObject)InputModel.ObjType, InputModel.SiteId);

            if (templateVersions == null || templateVersions.Count == 0)
            {
                // An empty list is returned here rather than null, because derived classes cast
                // the result to List<TemplateVersion> and enumerate it.
                return new List<TemplateVersion>();
            }

            // Cast throws InvalidCastException if any returned element is not a TemplateVersion.
            List<TemplateVersion> list = templateVersions.Cast<TemplateVersion>().ToList();
            // Example: if the site holds versions of templates 4 and 5 and TemplateId is 5, only
            // the versions of template 5 remain.
            list = list.Where(v => v.TemplateId.Equals(InputModel.TemplateId)).ToList();
            
            return list;
        }
    }

    public class GetTemplateVersionProcModel : BaseTemplateVersionProcModel
    {
    }

    [SignalRCommand("Get", "TemplateVersion", typeof(GetTemplateVersionProc), typeof(GetTemplateVersionProcModel), APIVersion.v5)]
    public class GetTemplateVersionProc : BaseTemplateVersionProc<GetTemplateVersionProcModel>
    {
        public GetTemplateVersionProc(Context context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            List<TemplateVersion> templateVersions = (List<TemplateVersion>)base.BeginProcess();

            // Tags are filled in on the whole list before the Name or Id filter is applied, so
            // every returned version already shows its tag numbers.
            SerializeVersionTags(templateVersions, InputModel.ObjType, InputModel.TemplateId, CurrentSession);            

            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    // An empty Name returns all versions of the template. Otherwise string.Equals
                    // does an ordinal, case-sensitive match, so "Base" does not match "base".
                    return string.IsNullOrEmpty(InputModel.Name) ? templateVersions : templateVersions.Where(v => v.Name.Equals(InputModel.Name)).ToList();
                default:
                    // The Id set filters on the exact Id. An Id left at 0 keeps only versions
                    // whose Id is 0.
                    return templateVersions.Where(v => v.Id.Equals(InputModel.Id)).ToList();
            }
        }

        /// <summary>
        /// Loads the owning template (its type comes from the version type via
        /// VersionTags.GetTemplateObjType) and reads its three tag slots. Each slot names a version
        /// id, and that version gets the slot's number added to TagIds. Example: Tag1 = 12, Tag2 =
        /// 0, Tag3 = 12 gives version 12 TagIds {1, 3}. Set also calls this, so it can compare tags
        /// afterwards.
        /// </summary>
        internal static void SerializeVersionTags(List<TemplateVersion> templateVersions, TemplateVersionObjType objType, uint templateId, IRemoteSettings settings)
        {
            ListsProcessHelper listsProcessHelper = new ListsProcessHelper(settings);
            Template template = (Template)listsProcessHelper.GetListObjByID(VersionTags.GetTemplateObjType(objType), templateId);
            SerializeVersionTag(templateVersions, template.VersionTags.Tag1, 1u);
            SerializeVersionTag(templateVersions, template.VersionTags.Tag2, 2u);
            SerializeVersionTag(templateVersions, template.VersionTags.Tag3, 3u);
        }
        
        /// <summary>
        /// The templateId parameter carries the version id stored in a tag slot, and tagId is the
        /// slot number 1–3.
        /// </summary>
        private static void SerializeVersionTag(List<TemplateVersion> templateVersions, uint? templateId, uint tagId)
        {
            // A slot that is null or 0 is unassigned and marks no version.
            if (templateId != null && templateId != 0)
            {
                TemplateVersion templateVersion = templateVersions.FirstOrDefault(v => v.Id == templateId);
                // A slot naming a version that is not in the list is ignored, because
                // FirstOrDefault returns null and the null-conditional skips the Add.
                templateVersion?.TagIds.Add(tagId);
            }
        }
    }

    public class GetTemplateVersionSettingsProcModel : BaseInputModel
    {
        /// <summary>
        /// SiteId defaults to 0, and that value is passed to GetDefaultSettings as it is.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand("Get", "TemplateVersionSettings", typeof(GetTemplateVersionSettingsProc), typeof(GetTemplateVersionSettingsProcModel), APIVersion.v5)]
    public class GetTemplateVersionSettingsProc : BaseProcess<GetTemplateVersionSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetTemplateVersionSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // A new TemplateVersionSettings is handed over for the helper to fill, together with
            // the site and the inherited APLock flag.
            return ListsProcessHelper.GetDefaultSettings(InputModel.SiteId, InputModel.APLock, new TemplateVersionSettings());
        }
    }

    public class GetTemplateVersionStatusProcModel : BaseInputModel
    {
        /// <summary>
        /// Id 0 means "all versions of the template"; BeginProcess only filters by Id when it is
        /// non-zero.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint TemplateId { get; set; }

        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public TemplateVersionObjType ObjType { get; set; }
    }

    [SignalRCommand("Get", "TemplateVersionStatus", typeof(GetTemplateVersionStatusProc), typeof(GetTemplateVersionStatusProcModel), APIVersion.v5)]
    public class GetTemplateVersionStatusProc : BaseProcess<GetTemplateVersionStatusProcModel>
    {
        private readonly StatusProcessHelper StatusProcessHelper;

        public GetTemplateVersionStatusProc(Context context) : base(context)
        {
            // The helper starts out covering all server types; PreProcess narrows it to the one
            // matching ObjType before BeginProcess queries status.
            StatusProcessHelper = new StatusProcessHelper(CurrentSession, RASServerType.All);
        }

        protected override void PreProcess()
        {
            base.PreProcess();
            // The server type has to be set here, before BeginProcess, so GetListOfObjStatus
            // returns entries for the RDS, AVD or VDI versions only.
            StatusProcessHelper.m_ServerType = ObjTypeToRASServerType(InputModel.ObjType);
        }

        protected override object BeginProcess()
        {
            List<TemplateVersionStatus> templateVersions = new List<TemplateVersionStatus>();
            // The helper fills the list it is given instead of returning a new one.
            StatusProcessHelper.GetListOfObjStatus(templateVersions);

            // When there are no status entries the command returns null, unlike Get, which returns
            // an empty list.
            if (templateVersions == null || templateVersions.Count() == 0)
            {
                return null;
            }

            templateVersions = templateVersions.Where(x => x.TemplateID == InputModel.TemplateId).ToList();

            // Example: TemplateId 5 and Id 7 return only the entry with Id 7 of template 5. With
            // Id 0 every entry of template 5 is returned.
            if (InputModel.Id != 0)
            {
                return templateVersions.Where(x => x.Id == InputModel.Id).ToList();
            }

            return templateVersions;
        }

        /// <summary>
        /// Maps the version object type to a status server type. Any value other than RDS or AVD,
        /// including VDI, falls through to VDITemplateVersion.
        /// </summary>
        RASServerType ObjTypeToRASServerType(TemplateVersionObjType templateVersionObjType)
        {
            switch (templateVersionObjType)
            {
                case TemplateVersionObjType.RDSTemplateVersion:
                    return RASServerType.RDSTemplateVersion;
                case TemplateVersionObjType.AVDTemplateVersion:
                    return RASServerType.AVDTemplateVersion;
                case TemplateVersionObjType.VDITemplateVersion:
                default:
                    return RASServerType.VDITemplateVersion;
            }
        }
    }

    public class RemoveTemplateVersionProcModel : BaseTemplateVersionProcModel
    {
        /// <summary>
        /// Adds a pipeline parameter set whose value is the version to remove. It is stored in the
        /// inherited m_InputObject and cast back to TemplateVersion on read.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new TemplateVersion InputObject { get => (TemplateVersion)m_InputObject; set => m_InputObject = value; }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }
    }

    [SignalRCommand("Remove", "TemplateVersion", typeof(RemoveTemplateVersionProc), typeof(RemoveTemplateVersionProcModel), APIVersion.v5)]
    public class RemoveTemplateVersionProc : BaseTemplateVersionProc<RemoveTemplateVersionProcModel>
    {
        public RemoveTemplateVersionProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override void PreProcess()
        {
            // When a version object is piped in, its own ObjType replaces the bound one. This must
            // run before base.PreProcess, which reads ObjType to set m_TableId.
            if (InputModel.InputObject != null)
            {
                InputModel.ObjType = InputModel.InputObject.ObjType;
            }

            base.PreProcess();
        }

        protected override object BeginProcess()
        {
            List<TemplateVersion> templateVersions = (List<TemplateVersion>)base.BeginProcess();

            TemplateVersion templateVersion = null;

            switch (InputModel.ParameterSetName)
            {
                case "InputObject":
                case "Id":
                    // Id is a uint, so "<= 0" means "== 0". In the "Id" set the given Id is used.
                    // In the "InputObject" set Id is normally 0, so the piped object's Id is used
                    // instead (Id 0, InputObject.Id 9 → 9).
                    var id = InputModel.Id <= 0 ? InputModel.InputObject.Id : InputModel.Id;
                    // The search only covers versions of TemplateId, so an id that belongs to
                    // another template is not found.
                    templateVersion = templateVersions.FirstOrDefault(v => v.Id.Equals(id));
                    break;
                default:
                    // With duplicate names the first match in list order is the one removed.
                    templateVersion = templateVersions.FirstOrDefault(v => v.Name.Equals(InputModel.Name));
                    break;
            }

            // Nothing matched the selector, so the command fails with object-not-found and deletes
            // nothing.
            if (templateVersion == null)
            {
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidResult, Core.ResourceName.IDS_OBJECT_NOT_FOUND);
            }

            // Deletes from the table set in PreProcess. The uninstall flag and user name come from
            // the inherited input model fields.
            ListsProcessHelper.DelListObj(m_TableId, templateVersion.GetObjectName(), templateVersion.GetObjectId(), InputModel.m_Uninstall, templateVersion.GetObjectName(), InputModel.m_Username);

            return null;
        }
    }

    public class SetTemplateVersionProcModel : BaseTemplateVersionProcModel
    {
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new TemplateVersion InputObject { get => (TemplateVersion)m_InputObject; set => m_InputObject = value; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NewName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Description { get; set; }

        [Parameter(Mandatory = false)]
        public bool? TagId1 { get; set; }

        [Parameter(Mandatory = false)]
        public bool? TagId2 { get; set; }

        [Parameter(Mandatory = false)]
        public bool? TagId3 { get; set; }

        /// <summary>
        /// Makes the presence of tagId in tagIds match value, never adding it twice. Example: with
        /// {1}, (3, true) gives {1, 3}, then (1, false) gives {3}.
        /// </summary>
        private void UpdateTagId(List<uint> tagIds, uint tagId, bool value)
        {
            if (value)
            {
                if (!tagIds.Contains(tagId))
                {
                    tagIds.Add(tagId);
                }
            }
            else
            {
                if (tagIds.Contains(tagId))
                {
                    tagIds.Remove(tagId);
                }
            }
        }

        public override bool UpdateObject(TemplateVersion model)
        {
            // When the base update rejects the model, no field of this model is applied.
            if (!base.UpdateObject(model))
            {
                return false;
            }

            // An empty or null NewName or Description leaves the stored value unchanged, so
            // neither can be cleared to an empty string through this path.
            if (!string.IsNullOrEmpty(NewName))
            {
                model.Name = NewName;
            }

            if (!string.IsNullOrEmpty(Description))
            {
                model.Description = Description;
            }

            // A null switch means the caller did not mention that tag, so its membership is left
            // as SerializeVersionTags found it.
            if (TagId1 != null)
            {
                UpdateTagId(model.TagIds, 1, (bool)TagId1);
            }

            if (TagId2 != null)
            {
                UpdateTagId(model.TagIds, 2, (bool)TagId2);
            }

            if (TagId3 != null)
            {
                UpdateTagId(model.TagIds, 3, (bool)TagId3);
            }

            return true;
        }
    }

    /// <summary>
    /// Same inputs as SetTemplateVersionProcModel, but falls back to the "Id" parameter set instead
    /// of "Name" when none is chosen.
    /// </summary>
    public class SetTemplateVerProcModel : SetTemplateVersionProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }


    [SignalRCommand("Set", "TemplateVersion", typeof(SetTemplateVersionProc), typeof(SetTemplateVersionProcModel), APIVersion.v5)]
    public class SetTemplateVersionProc : BaseTemplateVersionProc<SetTemplateVersionProcModel>
    {
        public SetTemplateVersionProc(Context context) : base(context)
        {
        }

        protected override void PreProcess()
        {
            // Same ordering as in Remove: the piped object's ObjType has to be in place before
            // base.PreProcess computes m_TableId.
            if (InputModel.InputObject != null)
            {
                InputModel.ObjType = InputModel.InputObject.ObjType;
            }

            base.PreProcess();
        }

        protected override object BeginProcess()
        {
            List<TemplateVersion> templateVersions = (List<TemplateVersion>)base.BeginProcess();

            // TagIds has to reflect the template's current slots before UpdateObject toggles them;
            // UpdateTemplateVersion compares against both afterwards.
            GetTemplateVersionProc.SerializeVersionTags(templateVersions, InputModel.ObjType, InputModel.TemplateId, CurrentSession);

            TemplateVersion templateVersion = null;

            switch (InputModel.ParameterSetName)
            {
                case "InputObject":
                case "Id":
                    var id = InputModel.Id <= 0 ? InputModel.InputObject.Id : InputModel.Id;
                    templateVersion = templateVersions.FirstOrDefault(v => v.Id.Equals(id));
                    break;
                default:
                    templateVersion = templateVersions.FirstOrDefault(v => v.Name.Equals(InputModel.Name));
                    break;
            }

            if (templateVersion == null)
            {
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidResult, Core.ResourceName.IDS_OBJECT_NOT_FOUND);
            }

            // The version is locked, updated in memory and written back. On any failure it is
            // unlocked. A RASException is rethrown unchanged, and any other exception is wrapped
            // in a RASOperationException.
            try
            {
                ListsProcessHelper.LockObj(templateVersion);
                InputModel.UpdateObject(templateVersion);
                ListsProcessHelper.SetListObj(templateVersion);
            }
            catch (RASException)
            {
                ListsProcessHelper.UnlockObj(templateVersion);
                throw;
            }
            catch (Exception ex)
            {
                ListsProcessHelper.UnlockObj(templateVersion);
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidResult, Core.ResourceName.IDS_ERROR_OCCURRED, ex);
            }

            // Tag slots live on the template, so they are written only after the version itself
            // has been saved.
            UpdateVersionTags(templateVersion);

            return null;
        }

        private void UpdateVersionTags(TemplateVersion templateVersion)
        {
            // When no tag switch was given, the template is neither fetched nor written.
            if (!InputModel.TagId1.HasValue && !InputModel.TagId2.HasValue && !InputModel.TagId3.HasValue)
            {
                return;
            }

            var objType = VersionTags.GetTemplateObjType(InputModel.ObjType);
            Template template = null;

            try
            {
                template = (Template)ListsProcessHelper.GetListObjByID(objType, InputModel.TemplateId, true);
                UpdateTemplateVersion(templateVersion, template);
                ListsProcessHelper.SetListObj(template);
            }
            catch (RASException)
            {
                // The template is unlocked on failure, with the same rethrow and wrap rules as the
                // version update above.
                ListsProcessHelper.UnlockObj(template);
                throw;
            }
            catch (Exception ex)
            {
                ListsProcessHelper.UnlockObj(template);
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidResult, Core.ResourceName.IDS_ERROR_OCCURRED, ex);
            }
        }

        /// <summary>
        /// For each tag switch that was given, rewrites the slot only if this version now holds the
        /// tag or currently occupies the slot. Example for version 12: slot 2 = 8 with TagId2 =
        /// true gives slot 2 = 12, moving the tag away from version 8. With TagId2 = false, slot 2
        /// = 8 is left alone, and slot 2 = 12 becomes 0.
        /// </summary>
        private void UpdateTemplateVersion(TemplateVersion templateVersion, Template template)
        {
            if (InputModel.TagId1.HasValue && (templateVersion.TagIds.Contains(1) || template.VersionTags.Tag1 == templateVersion.Id))
            {
                template.VersionTags.Tag1 = templateVersion.TagIds.Contains(1) ? templateVersion.Id : 0;
            }

            if (InputModel.TagId2.HasValue && (templateVersion.TagIds.Contains(2) || template.VersionTags.Tag2 == templateVersion.Id))
            {
                template.VersionTags.Tag2 = templateVersion.TagIds.Contains(2) ? templateVersion.Id : 0;
            }

            if (InputModel.TagId3.HasValue && (templateVersion.TagIds.Contains(3) || template.VersionTags.Tag3 == templateVersion.Id))
            {
                template.VersionTags.Tag3 = templateVersion.TagIds.Contains(3) ? templateVersion.Id : 0;
            }
        }
    }

    /// <summary>
    /// Renames one of the site's version tags. Id picks the tag, and ValidateRange limits it to
    /// 1–3, matching the three slots on a template.
    /// </summary>
    public class SetTemplateVersionSettingsTagProcModel : BaseInputModel<TemplateVersionSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateRange(1u, 3u)]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string Name { get; set; }

        public override bool UpdateObject(TemplateVersionSettings model)
        {
            if (model == null)
            {
                return false;
            }

            // Picks the first tag in the settings whose Id matches.
            Tag tag = model.Tags.Where(a => a.Id == Id).FirstOrDefault();

            if (tag != null)
            {
                // Name is mandatory, but an empty value would still leave the tag name unchanged.
                if (!string.IsNullOrEmpty(Name))
                {
                    tag.Name = Name;
                }

                return true;
            }
            else
            {
                // An Id with no matching tag in the settings fails with entry-not-found rather
                // than returning false.
                throw new RASOperationExceptionWithParams(Core.Exceptions.ErrorCode.AdminEngine_ObjectNotFound, Core.ResourceName.IDS_ENTRY_NOT_FOUND_IN_TAG_LIST, "TemplateVersion");
            }
        }
    }

    [SignalRCommand("Set", "TemplateVersionSettingsTags", typeof(SetTemplateVersionSettingsTagProc), typeof(SetTemplateVersionSettingsTagProcModel), APIVersion.v5)]
    public class SetTemplateVersionSettingsTagProc : BaseProcess<SetTemplateVersionSettingsTagProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetTemplateVersionSettingsTagProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // SiteId 0 stands for the session's current site, so it is resolved before the
            // settings update uses it.
            if (InputModel.SiteId == 0)
            {
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            }

            TemplateVersionSettings templateVersionSettings = new TemplateVersionSettings();

            ListsProcessHelper.UpdateDefaultListObject(InputModel, templateVersionSettings, InputModel.SiteId, InputModel.APLock);

            return null;
        }
    }
}

/*
 * Input model for removing one license key from a template chosen by Id and ObjType or by a piped
 * template. UpdateObject edits the fetched template's key list in place, and ValidateInputModel
 * refuses AVD templates before the base checks run.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.Template;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.TemplateProc
{
    public class RemoveTemplateLicenseKeyProcModel : ListObjInputModel<Core.OutputModels.Template.Template>
    {
        [Parameter(ParameterSetName = IdParameterSetName, Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id { get => m_Id; set => m_Id = value; }

        [Parameter(ParameterSetName = IdParameterSetName, Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public TemplateObjType ObjType { get; set; }

        [Parameter(ParameterSetName = InputObjectParameterSetName, Mandatory = true, ValueFromPipeline = true,
            Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new Core.OutputModels.Template.Template InputObject
        {
            get => (Core.OutputModels.Template.Template) m_InputObject;
            set => m_InputObject = value;
        }

        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string Key { get; set; }

        /// <summary>
        /// The Id parameter set is the default when binding cannot pick one.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return IdParameterSetName;
        }

        /// <summary>
        /// Removes only the first key equal to Key ignoring case, e.g. Key "abcd-1234" removes a
        /// stored "ABCD-1234". A null model returns false, and a missing key throws not found.
        /// </summary>
        public override bool UpdateObject(Core.OutputModels.Template.Template model)
        {
            if (model == null)
            {
                return false;
            }
            for (int i = 0; i < model.LicenseKeys.Keys.Count; i++)
            {
                TemplateLicenseKey tlk = model.LicenseKeys.Keys[i];
                if (tlk.LicenseKey.Equals(Key, StringComparison.OrdinalIgnoreCase))
                {
                    model.LicenseKeys.Keys.RemoveAt(i);
                    return true;
                }
            }

            throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_LICENSE_KEY_WAS_NOT_FOUND);
        }

        public override bool ValidateInputModel()
        {
            // Only ObjType is inspected here, and AVD templates are refused with the type and
            // feature names as message parameters.
            if (ObjType.Equals(TemplateObjType.AVDTemplate))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidType,
                    ResourceName.IDS_TEMPLATE_OBJECT_TYPE_IS_NOT_SUPPORTED_BY, "AVD", "Template License Key"
                );
            return base.ValidateInputModel();
        }
    }
}

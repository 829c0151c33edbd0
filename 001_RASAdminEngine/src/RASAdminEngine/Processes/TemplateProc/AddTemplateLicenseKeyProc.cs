/*
 * Adds one license key to a template's license key list. The template is chosen either by Id
 * together with ObjType, or by a template object piped in. UpdateObject builds the new key from
 * Key and KeyLimit and refuses a key whose text is already in the list. In the proc, the
 * constructor passes NoTable, and PreProcess then chooses the table from the template's object
 * type before any lookup runs.
 */
using System;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.Template;
using Exceptions = RASAdminEngine.Core.Exceptions;
using Parameter = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.TemplateProc
{
    public class AddTemplateLicenseKeyProcModel : ListObjInputModel<Core.OutputModels.Template.Template>
    {
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [Parameter(ParameterSetName = "Id", Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public TemplateObjType ObjType { get; set; } // Required - since we cant distinguish between template and package object - we have used Id + ObjType combination

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [RASOptions(ObjectSelector = true)]
        new public Core.OutputModels.Template.Template InputObject
        {
            get { return (Core.OutputModels.Template.Template)m_InputObject; }
            set { m_InputObject = value; }
        }

        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string Key { get; set; }

        /// <summary>
        /// Zero is outside the allowed range, so every stored key has a limit from 1 to 999999.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateRange(1, 999999)]
        public uint KeyLimit { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        /// <summary>
        /// Changes the list in place; a null model returns false and leaves everything untouched.
        /// </summary>
        public override bool UpdateObject(Core.OutputModels.Template.Template model)
        {
            if (model == null)
                return false;

            TemplateLicenseKey key = new TemplateLicenseKey(Key, (uint)KeyLimit);

            // Add the key if it isn't already in the list
            foreach (TemplateLicenseKey currkey in model.LicenseKeys.Keys)
            {
                if (currkey.LicenseKey.Equals(Key, StringComparison.OrdinalIgnoreCase))
                {
                    throw new RASOperationExceptionWithParams(Core.Exceptions.ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_KEY_ALREADY_IN_LIST, Key);
                }
            }

            model.LicenseKeys.Keys.Add(key);
            return true;
        }

        /// <summary>
        /// AVD templates are rejected before the base checks run. The check reads the ObjType
        /// parameter, not the type of a piped object.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if (ObjType.Equals(TemplateObjType.AVDTemplate))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_TEMPLATE_OBJECT_TYPE_IS_NOT_SUPPORTED_BY, "AVD", "Template License Key");

            return base.ValidateInputModel();
        }
    }

    public class AddTemplateLicenseKeyProc : SetListObjProc<AddTemplateLicenseKeyProcModel, Core.OutputModels.Template.Template>
    {
        protected override void PreProcess()
        {
            // A piped template supplies its own type; otherwise the ObjType parameter is used. The
            // null-conditional turns the first operand into a nullable value, so ?? can fall back.
            // The resulting enum value is cast numerically to RASObject to pick the table.
            m_TableId = (RASObject)(InputModel.InputObject?.ObjType ?? InputModel.ObjType);
        }

        public AddTemplateLicenseKeyProc(Context context)
            : base(context, RASObject.NoTable)
        {
            // NoTable: PreProcess sets the table from the object type
        }
    }
}

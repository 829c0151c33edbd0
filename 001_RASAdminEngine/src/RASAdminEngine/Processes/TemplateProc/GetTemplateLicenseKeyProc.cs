/*
 * Returns the license key list of one template instead of the template itself. The template is
 * chosen by Id plus ObjType, or by a template object piped in. AVD templates are refused during
 * validation. The proc starts with NoTable, and PreProcess fills in the table from the object
 * type. BeginProcess then lets the base class load the template and hands back only its
 * LicenseKeys.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.Template;
using Exceptions = RASAdminEngine.Core.Exceptions;
using Parameter = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.TemplateProc
{
    public class GetTemplateLicenseKeyProcModel : ListObjInputModel<Core.OutputModels.Template.Template>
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

        /// <summary>
        /// With no selector bound, the Id set is assumed, so both Id and ObjType are required.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        public override bool ValidateInputModel()
        {
            // Same AVD check as when adding a key: license keys are not offered for that template
            // type.
            if (ObjType.Equals(TemplateObjType.AVDTemplate))
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_TEMPLATE_OBJECT_TYPE_IS_NOT_SUPPORTED_BY, "AVD", "Template License Key");

            return base.ValidateInputModel();
        }
    }

    public class GetTemplateLicenseKeyProc : GetListObjProc<GetTemplateLicenseKeyProcModel, Core.OutputModels.Template.Template>
    {
        /// <summary>
        /// The base lookup has to run first, because it resolves the selector against the table set
        /// in PreProcess. The result is narrowed to the key list, so callers never see the rest of
        /// the template.
        /// </summary>
        protected override object BeginProcess()
        {
            // Call the base process to pull the Template object
            Core.OutputModels.Template.Template obj = (Core.OutputModels.Template.Template)base.BeginProcess();

            // Return the License Key List
            return obj.LicenseKeys;
        }

        protected override void PreProcess()
        {
            // A piped template's own ObjType wins. Otherwise the ObjType parameter picks the
            // table, because an Id alone can point to different objects in different tables.
            m_TableId = (RASObject)(InputModel.InputObject?.ObjType ?? InputModel.ObjType);
        }

        public GetTemplateLicenseKeyProc(Context context)
            : base(context, RASObject.NoTable)
        {
            // NoTable: PreProcess sets the table from the object type
        }
    }
}

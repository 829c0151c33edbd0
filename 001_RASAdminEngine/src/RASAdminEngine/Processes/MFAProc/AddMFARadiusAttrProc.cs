/*
 * Adds one RADIUS attribute to the attribute list of an existing RADIUS-type MFA object.
 * ValidateInputModel parses Value with the parser chosen by AttributeType and writes the parser's
 * normalized form back into Value. An attribute that CreateRadiusAttr builds after that check
 * therefore stores the parsed form. UpdateObject rejects non-RADIUS MFA types and duplicate
 * attributes before it appends. Selection, saving and logging come from BaseSetMFARadiusProc; the
 * command class only supplies the label "RadiusAttr".
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.MFA;
using System;
using System.Linq;
using System.Management.Automation;
using System.Security.Authentication;

namespace RASAdminEngine.Processes.MFAProc
{
    public class AddMFARadiusAttrProcModel : BaseMFARadiusAttrProcModel
    {
        public override bool UpdateObject(Core.OutputModels.MFA.MFA model)
        {
            // A missing target is reported as an object-not-found error, not as a false return
            // like the other Add commands here.
            if (model == null)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_RADIUS_NOT_FOUND);

            CheckMFARadiusType(model.Type);
            var mfaRadius = (MFARadius)model;
            var newAttr = CreateRadiusAttr();

            // List.Contains uses MFARadiusAttr's own equality, so a matching entry fails the whole
            // call and nothing is appended.
            if(mfaRadius.AttributeInfoList.Contains(newAttr))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_RADIUS_ATTRIBUTE_ALREADY_EXISTS_IN_LIST);

            mfaRadius.AttributeInfoList.Add(newAttr);
            return true;
        }

        public override bool ValidateInputModel()
        {
            var radiusAttr = RadiusAttrFactory.Create(AttributeType);
            RadiusAttr.ErrorType err;
            // The assignment inside the condition keeps the error code so that its text can be put
            // into the exception.
            if ((err = radiusAttr.Parse(Value)) != RadiusAttr.ErrorType.OK)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_ERROR_MESSAGE, RadiusAttr.GetErrorDescription(err));

            // Replacing Value with the parser's output means every later use, including
            // GetHEXValue, sees the normalized value.
            Value = radiusAttr.GetValue();

            if(string.IsNullOrEmpty(Vendor) && string.IsNullOrEmpty(Value) && string.IsNullOrEmpty(Name))
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_MISSING_PARAMETERS);
            }

            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Add", "MFARadiusAttr", typeof(AddMFARadiusAttrProc), typeof(AddMFARadiusAttrProcModel), APIVersion.v5)]
    public class AddMFARadiusAttrProc : BaseSetMFARadiusProc<AddMFARadiusAttrProcModel>
    {

        public AddMFARadiusAttrProc(Context context) : base(context, "RadiusAttr")
        {

        }

      

    }
}

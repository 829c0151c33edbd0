/*
 * Removes a RADIUS attribute from the second-level authentication RADIUS settings. The shared base
 * process drives the run, and this model only builds the attribute and calls RemoveAttrSetting,
 * rejecting a null settings object.
 */
namespace RASAdminEngine.Processes.RASConnectionProc
{
    using Core;
    using Core.Exceptions;
    using Core.OutputModels;

    public class Remove2FARadiusAttrProcModel : BaseRadiusAttrProcModel
    {
        public override bool UpdateObject(RadiusSettings model)
        {
            if (model == null) throw new RASOperationException("RAS Second Level Authentication Radius settings not found", RASErrorCategory.ObjectNotFound);

            RadiusAttrInfo attr = CreateRadiusAttr();
            model.RemoveAttrSetting(attr);

            return true;
        }

        internal override string GetHEXValue()
        {
            // Value is replaced by the form attrType returns after parsing, and that same string
            // is returned.
            attrType.Parse(Value);
            Value = attrType.GetValue();
            return Value;
        }
    }

    public class Remove2FARadiusAttrProc : BaseRadiusAttrProc<Remove2FARadiusAttrProcModel>
    {
        public Remove2FARadiusAttrProc(Context context) : base(context)
        {
        }
    }
}

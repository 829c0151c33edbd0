/*
 * Handles a plain text RADIUS attribute. Validate accepts any input and stores it directly as
 * Value, so Parse has nothing left to do and the readable form equals the stored form.
 */
namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class RadiusAttrString : RadiusAttr
    {
        public override ErrorType Parse(string value)
        {
            return base.Parse(value);
        }

        public override ErrorType Validate(string value)
        {
            Value = value;
            return ErrorType.OK;
        }

        public override string GetHRValue(string value)
        {
            return value;
        }

        public override string SetHRValue(string value)
        {
            return value;
        }

        protected override void Parse()
        {
        }
    }
}

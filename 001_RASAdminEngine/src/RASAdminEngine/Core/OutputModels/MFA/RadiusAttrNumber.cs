using System.Globalization;

namespace RASAdminEngine.Core.OutputModels.MFA
{
    /// <summary>
    /// Handles a RADIUS attribute holding a signed 32-bit integer. The number is re-rendered in the
    /// current culture, so the readable and stored forms are identical.
    /// </summary>
    public class RadiusAttrNumber : RadiusAttr
    {
        private int num;

        public override ErrorType Parse(string value)
        {
            return base.Parse(value);
        }

        public override ErrorType Validate(string value)
        {
            // The default integer parsing allows surrounding whitespace and a sign. For example, "
            // +42 " is stored as "42", while "4.2" or "99999999999" gives NotANumber.
            if (!int.TryParse(value, out num))
            {
                return ErrorType.NotANumber;
            }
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
            Value = num.ToString(CultureInfo.CurrentCulture);
        }
    }
}

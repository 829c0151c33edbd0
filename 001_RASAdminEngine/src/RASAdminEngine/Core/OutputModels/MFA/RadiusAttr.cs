/*
 * Defines the base class for a typed RADIUS attribute value. Parse runs a two-step template. The
 * subclass's Validate checks the input and keeps whatever it parsed in its own field, then the
 * protected Parse turns that into the stored Value. GetHRValue and SetHRValue convert between the
 * stored form and a human-readable one without touching the instance. GetErrorDescription gives a
 * fixed message for each ErrorType.
 */
namespace RASAdminEngine.Core.OutputModels.MFA
{
    public abstract class RadiusAttr
    {
        public enum ErrorType : uint
        {
            IPFormatInvalid = 0,
            TimeFormatInvalid = 1,
            NotANumber = 2,
            OK = 3
        }

        protected ErrorType errorType { get; set; }
        protected string Value { get; set; }

        public virtual ErrorType Parse(string value)
        {
            // Validate must run before the protected Parse, because subclasses store their parsed
            // intermediate (number, address, epoch) in Validate and Parse only formats it. When
            // validation fails, Value is left unchanged apart from any assignment Validate made
            // itself.
            if ((errorType = Validate(value)) != ErrorType.OK) return errorType;

            Parse();

            return ErrorType.OK;
        }

        public virtual string GetValue ()
        {
            return Value;
        }

        public virtual void SetValue (string value)
        {
            Value = value;
        }

        public abstract ErrorType Validate(string value);
        protected abstract void Parse();

        /// <summary>
        /// Any value outside the four defined members yields "Unknown error".
        /// </summary>
        public static string GetErrorDescription(ErrorType etype)
        {
            switch (etype)
            {
                case ErrorType.IPFormatInvalid:
                    {
                        return "IP is not in a correct format";
                    }
                case ErrorType.TimeFormatInvalid:
                    {
                        return "Time is not in a correct format";
                    }
                case ErrorType.NotANumber:
                    {
                        return "Input was not a number";
                    }
                case ErrorType.OK:
                    {
                        return "OK";
                    }
                default:
                    {
                        return "Unknown error";
                    }
            }
        }

        public abstract string GetHRValue(string value);

        public abstract string SetHRValue(string value);
    }
}

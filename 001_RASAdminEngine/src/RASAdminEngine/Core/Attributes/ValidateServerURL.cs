using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.Attributes
{
    public class ValidateServerURL : ValidateLengthAttribute
    {
        public ValidateServerURL() : base(0, 255) { }

        public override void AddValidationToSchema(ref dynamic schema)
        {
            if (schema == null) return; // No op if there is nothing to add

            //Base schema with min and max length
            base.AddValidationToSchema(ref schema);
            // The base min and max length are set first, so the schema carries both length and
            // format.
            schema.Format = "uri";
        }
    }
}

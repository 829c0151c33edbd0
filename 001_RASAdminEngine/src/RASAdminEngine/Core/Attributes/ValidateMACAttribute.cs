/*
 * Regex check that a value is a MAC address, also marking the schema with the "mac" format.
 */
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.Attributes

{
    class ValidateMACAttribute : ValidateRegex
    {
        public ValidateMACAttribute()
        {
            Min = 1;
            Max = 255;
            // Accepts six hex pairs joined all by colons or all by hyphens, such as
            // 00:1A:2B:3C:4D:5E; mixed separators fail.
            RegexExpr = "^(?:(?:[A-Fa-f0-9]{2}:){5}|(?:[A-Fa-f0-9]{2}-){5})[A-Fa-f0-9]{2}$";
            Error = ResourceName.IDS_MAC_ADDRESS_IS_NOT_VALID;
        }

        internal override void Validate(object mac)
        {
            base.Validate(mac);
        }
        public override void AddValidationToSchema(ref dynamic schema)
        {
            if (schema == null) return; // No op if there is nothing to add
            base.AddValidationToSchema(ref schema);
            // Set after the base call so it adds to the schema the base has filled in.
            schema.Format = "mac";
        }
    }
}

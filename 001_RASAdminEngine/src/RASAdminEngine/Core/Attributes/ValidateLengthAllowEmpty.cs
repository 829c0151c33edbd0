/*
 * Length check that also lets an empty string through, with a matching description and schema.
 */
using Newtonsoft.Json.Linq;
using System;

namespace RASAdminEngine.Core.Attributes
{
    public class ValidateLengthAllowEmpty : ValidateLengthAttribute
    {
        public ValidateLengthAllowEmpty(uint min, uint max) : base(min, max) { }

        internal override void Validate(object value)
        {
            // The empty-string shortcut runs before the base check, so "" passes even when the
            // minimum is above zero.
            if (value is string str && str.Length == 0) return;

            base.Validate(value);
        }
        
        public override string GetAttributeDescription()
        {
            JObject obj = new JObject
            {
                ["AllowEmpty"] = true
            };
            // Only limits that differ from 0 and 255 are written into the description.
            if (m_min != 0) obj["MinLength"] = m_min;
            if (m_max != 255) obj["MaxLength"] = m_max;
            return obj.ToString();
        }

        public override void AddValidationToSchema(ref dynamic schema)
        {
            if (schema == null) return; // No op if there is nothing to add

            schema.MinLength = 0;
            schema.MaxLength = (int)m_max;
            // Example with a minimum of 2 and a maximum of 10: the pattern ^$|^.{2,10}$ matches
            // either an empty string or 2 to 10 characters.
            if (m_min != 0) schema.Pattern = String.Format("^$|^.{{{0},{1}}}$", m_min, m_max);
        }
    }
}

using System;
using System.Collections;
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// Validates that the collection count is within the specified range.
    /// </summary>
    public sealed class ValidateCountAttribute : ParameterValidationAttribute
    {
        /// <summary>The minimum value of the range.</summary>
        public UInt32 Min { get; internal set; }

        /// <summary>The maximum value of the range.</summary>
        public UInt32 Max { get; internal set; }

        /// <summary>
        /// Validates that the collection count is within the specified range.
        /// </summary>
        public ValidateCountAttribute(UInt32 min, UInt32 max)
        {
            this.Min = min;
            this.Max = max;
        }

        /// <summary>
        /// A null or non-enumerable value counts as 0, so it passes only when Min is 0.
        /// </summary>
        internal override void Validate(object value)
        {
            UInt32 count = 0;

            switch (value)
            {
                // IList and ICollection use Count without walking the items. Any other sequence is
                // enumerated once to its end.
                case IList list:
                    count = (UInt32)list.Count;
                    break;
                case ICollection collection:
                    count = (UInt32)collection.Count;
                    break;
                case IEnumerable enumerable:
                    IEnumerator enumerator = enumerable.GetEnumerator();
                    while (enumerator.MoveNext()) count++;
                    break;
            }

            // Both bounds are inclusive: with Min 1 and Max 3, three items pass and four fail.
            if (count < this.Min || count > this.Max)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_COLLECTION_BETWEEN_RANGE, new object[]{ this.Min, this.Max });
            }
        }

        public override string GetAttributeDescription()
        {
            // ValidateCount(1, 3) describes itself as {"Min": 1, "Max": 3}.
            JObject data = new JObject
            {
                { "Min", this.Min },
                { "Max", this.Max },
            };

            return data.ToString();
        }

        /// <summary>
        /// Serializes a min and max length validator using JSON Schema.
        /// </summary>
        /// <seealso href="https://json-schema.org/understanding-json-schema/reference/array.html#length"/>
        public override void AddValidationToSchema(ref object schema)
        {
            if(schema == null)
            {
                return; // Doesn't support serialization to JSON Schema.
            }

            dynamic jsonSchema = schema;

            jsonSchema.MinLength = (int)this.Min;

            jsonSchema.MaxLength = (int)this.Max;
        }
    }
}

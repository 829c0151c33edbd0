/*
 * Rejects null values, empty enumerables, empty SecureStrings, and enumerables that hold a null
 * element. Validate takes the first branch whose type the value matches and passes its enumerator
 * to IsEmptyOrContainsNull, which does both checks in one pass. Non-null values of any other type
 * pass.
 */
using System.Collections;
using System.Security;
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// Validates whether parameter represents a non-empty non-null collection
    /// </summary>
    public sealed class ValidateNotNullOrEmptyAttribute : ParameterValidationAttribute
	{
		/// <summary>
		/// Walks the whole sequence and throws on the first null element; it returns true only when
		/// MoveNext never succeeded. For {1, null} it throws at the second element.
		/// </summary>
		private bool IsEmptyOrContainsNull(IEnumerator enumerator)
		{
			bool isEmpty = true;
			while (enumerator.MoveNext())
			{
				isEmpty = false;
				if (enumerator.Current == null)
				{
				    throw new RASAttributeValidationException(ResourceName.IDS_COLLECTION_VALUE_CANNOT_BE_NULL);
				}
			}
			return isEmpty;
		}

		internal override void Validate(object value)
		{
			if(value == null)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_VALUE_CANNOT_BE_NULL);
            }

			IEnumerable enumerable = null;
			ICollection collection = null;
			SecureString secure = null;
			IList list = null;
			bool isEmpty = false;

			// Strings are enumerable too, so "" counts as empty and throws, while "abc" passes.
			if((enumerable = value as IEnumerable) != null)
			{
				isEmpty = IsEmptyOrContainsNull(enumerable.GetEnumerator());
			}
			else if((collection = value as ICollection) != null)
			{
				isEmpty = IsEmptyOrContainsNull(collection.GetEnumerator());
			}
			else if((list = value as IList) != null)
			{
				isEmpty = IsEmptyOrContainsNull(list.GetEnumerator());
			}
			else if((secure = value as SecureString) != null)
			{
				// SecureString is not enumerable, so its emptiness comes from Length.
				isEmpty = secure.Length == 0;
			}

			// Values of other types, such as an int, leave isEmpty false and pass.
			if (isEmpty)
			{
				throw new RASAttributeValidationException(ResourceName.IDS_EMPTY_COLLECTION);
			}
		}

        public override string GetAttributeDescription()
        {
            JObject data = new JObject
            {
                { "Value", "NotNullOrEmpty" },
            };

            return data.ToString();
        }

        /// <summary>
        /// Serializes a min length validator using JSON Schema.
        /// </summary>
        /// <seealso href="https://json-schema.org/understanding-json-schema/reference/array.html#length"/>
        public override void AddValidationToSchema(ref object schema)
        {
            if(schema == null)
            {
                return; // Doesn't support serialization to JSON Schema.
            }

            dynamic jsonSchema = schema;
            // This member is bound at run time, so the schema object must expose a settable
            // MinLength; the minimum is one element or character.
            jsonSchema.MinLength = 1;
        }
    }
}

using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.Exceptions;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// Validates that an element is a number between 2 numbers or contained in a list of exceptions. The implementation exceptions array is not contigious but rather every inclusion inside the decleration.
    /// </summary>
    public sealed class ValidateRangeAttribute : ParameterValidationAttribute
    {
        /// <summary>
        /// Mimimum value.
        /// </summary>
        public uint Min { get; internal set; }
        /// <summary>
        /// Maximum value.
        /// </summary>
        public uint Max { get; internal set; }
        /// <summary>
        /// List of exceptions.
        /// </summary>
        public List<uint> Exceptions { get; internal set; }

        /// <summary>
        /// Validates that an element is a number between 1 and uint.MaxValue.
        /// </summary>
        public ValidateRangeAttribute()
        {
            this.Min = 1;
            this.Max = uint.MaxValue;
            this.Exceptions = new List<uint>();
        }
        /// <summary>
        /// Validates that an element is a number between 2 numbers.
        /// </summary>
        /// <param name="from">Minimum number.</param>
        /// <param name="to">Maximum number.</param>
        public ValidateRangeAttribute(uint from, uint to)
        {
            this.Min = from;
            this.Max = to;
            this.Exceptions = new List<uint>();
        }
        /// <summary>
        /// Validates that an element is a number between 2 numbers or contained in a list of exceptions. The implementation exceptions array is not contigious but rather every inclusion inside the decleration.
        /// </summary>
        /// <param name="from">Minimum number.</param>
        /// <param name="to">Maximum number.</param>
        /// <param name="exceptions">Number or numbers which are not in between from and to arguments but should be validated anyway.</param>
        public ValidateRangeAttribute(uint from, uint to, params uint[] exceptions)
        {
            this.Min = from;
            this.Max = to;
            // Each exception is a single allowed value, not a range. For example, (10, 20, 0, 99)
            // accepts 0, 10 through 20, and 99.
            this.Exceptions = new List<uint>(exceptions);
        }
        internal override void Validate(object value)
        {
            uint uiValue;
            try
            {
                // Strings are parsed with the current culture. A null value converts to 0. A
                // double is rounded to the nearest integer, with ties to even, so 2.5 becomes 2.
                // Negative or too-large values throw OverflowException, which the catch-all below
                // reports as an unknown failure.
                uiValue = System.Convert.ToUInt32(value, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_NUMERIC_VALUE);
            }
            catch (Exception e)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_UNKNOWN_VALIDATION_FAILURE, e);
            }
            // The exception list is consulted only when the value falls outside Min..Max.
            if ((uiValue < this.Min || uiValue > this.Max) && (!this.Exceptions.Contains(uiValue)))
            {
                throw new RASAttributeValidationException(ResourceName.IDS_VALUE_NOT_BETWEEN_RANGE, this.Min, this.Max);
            }
        }

        /// <summary>
        /// Returns a string of "From" and "To" of min and max accordingly. If min/max is 0/uint.MaxValue ignores it.
        /// </summary>
        public override string GetAttributeDescription()
        {
            JObject validateObj = new JObject();
            // Only 0 counts as "no minimum", so the default (1, uint.MaxValue) describes itself as
            // {"From": 1}. The exception values never appear in the description.
            if(Min != 0)
            {
                validateObj["From"] = Min;
            }
            if(Max != uint.MaxValue)
            {
                validateObj["To"] = Max;
            }
            return validateObj.ToString();
        }
        /// <summary>
        /// Sets Minimum and Maximum of the schema to min and max as decimals.
        /// </summary>
        public override void AddValidationToSchema(ref object schema)
        {
            dynamic CastedSchema = schema;

            if (CastedSchema == null)
            {
                return;
            }

            // decimal holds every uint exactly. Only Min and Max reach the schema, not the
            // Exceptions list.
            CastedSchema.Minimum = (decimal)Min;
            CastedSchema.Maximum = (decimal)Max;
        }
    }
}

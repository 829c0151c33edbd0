/*
 * Attribute classes that check parameter values and describe their rules to a schema.
 * ValidateRegex does the core work: Validate rejects null or non-string values, enforces the
 * Min..Max length, then matches RegexExpr case-insensitively, throwing
 * RASAttributeValidationException with a resource name when a check fails. Most subclasses only
 * preset Error, the bounds and the pattern in their constructors. ValidateServerList and
 * ValidateIPV4Collection break a value into pieces and validate each piece through the base class.
 * AddValidationToSchema copies the same limits onto a dynamic schema object, and some subclasses
 * add a Format.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// strings validation by using regular expressions
    /// </summary>
    public class ValidateRegex : ParameterValidationAttribute
    {
        public uint Min { get; set; }

        public uint Max { get; internal set; }

        public string RegexExpr { get; internal set; }

        public ResourceName Error { get; internal set; }


        /// <summary>
        /// Validate the value against the regex
        /// </summary>
        internal override void Validate(object value)
        {
            if (value == null)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_VALIDATION_FAILED_NULL);
            }
            else if (typeof(string) != value.GetType())
            {
                throw new RASAttributeValidationException(ResourceName.IDS_VALIDATION_FAILED_STRING);
            }

            string stringValue = (string)value;
            // Length is checked before the pattern, so a 300-character value reports
            // IDS_STRING_TOO_LONG, not the pattern error.
            if (stringValue.Length < Min)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_STRING_TOO_SHORT, stringValue.Length, Min, Max);
            }
            else if (stringValue.Length > Max)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_STRING_TOO_LONG, stringValue.Length, Min, Max);
            }
            else if (Min == 0 && stringValue.Length == 0)
            {
                // With Min 0 an empty string is accepted without matching. ValidateAlternateNames
                // therefore accepts "" even though its pattern needs at least one character.
                return;
            }

            Match match = Regex.Match(stringValue, RegexExpr, RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                // Error comes from the subclass constructor, and the rejected value is passed
                // along for the message.
                throw new RASAttributeValidationException(Error, value);
            }
        }

        // Produce attribute description in JSON format.
        public override string GetAttributeDescription()
        {
            // For ValidateServer this yields MinLength 1, MaxLength 255 and its pattern, formatted
            // as indented JSON text.
            JObject attributeDescription = new JObject
            {
                { "MinLength", Min },
                { "MaxLength", Max },
                { "RegexExpr", RegexExpr },
            };

            return attributeDescription.ToString();
        }

        #region Schema Validation
        public override void AddValidationToSchema(ref dynamic schema)
        {
            if (schema == null)
            {
                return;
            }

            // The uint bounds are cast to int for the schema. The pattern is the same string that
            // Validate matches.
            schema.MinLength = (int)Min;
            schema.MaxLength = (int)Max;
            schema.Pattern = RegexExpr;
        }
        #endregion
    }

    /// <summary>
    /// IPV4 validation for string
    /// </summary>
    public class ValidateIPV4 : ParameterValidationAttribute
    {
        internal override void Validate(object value)
        {
            string ipValue = value as string;
            Match match = Regex.Match(ipValue,
                @"^((25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$",
                RegexOptions.IgnoreCase);

            if (match == null || !match.Success)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_VALIDATION_FAILED_IPV4, ipValue);
            }
        }

        #region Schema Validation
        public override void AddValidationToSchema(ref dynamic schema)
        {
            if (schema != null)
            {
                schema.Format = "ipv4";
            }
        }
        #endregion
    }

    /// <summary>
    /// IPV4 collection validation
    /// </summary>
    public class ValidateIPV4Collection : ValidateIPV4
    {
        internal override void Validate(object value)
        {
            System.Collections.IList list = value as System.Collections.IList;
            // Each element of the list is checked as one IPv4 string by ValidateIPV4.Validate.
            foreach (var val in list)
            {
                base.Validate(val);
            }
        }
    }

    public class ValidateAddress : ValidateServer
    {
        public ValidateAddress()
        {
        }
    }

    public class ValidateServer : ValidateRegex
    {
        public ValidateServer()
        {
            Error = ResourceName.IDS_INVALID_SERVER_FOUND;
            this.Min = 1;
            this.Max = 255;
            // Names made of letters, digits, underscore, hyphen and dot, from 1 to 255 characters.
            // ValidateAddress inherits these settings unchanged.
            this.RegexExpr = @"^([a-zA-Z_\-.0-9]+)$";
        }

        #region Schema Validation
        public override void AddValidationToSchema(ref dynamic schema)
        {
            if (schema == null)
            {
                return;
            }

            base.AddValidationToSchema(ref schema);
            // The base call runs first so the schema gets the length and pattern, then the
            // hostname format.
            schema.Format = "hostname";
        }
        #endregion
    }

    public class ValidateMFAServer : ValidateServer
    {
        public ValidateMFAServer()
            : base()
        {
            // Keeps the error and the 1..255 bounds from ValidateServer and also allows < and >.
            this.RegexExpr = @"^([a-zA-Z_\-\.0-9<>]+)$";
        }
    }

    public class ValidateServerList : ValidateServer
    {
        private char Delimeter { get; set; }
        public ValidateServerList()
            : base()
        {
            Delimeter = ';';
        }

        public ValidateServerList(char delimeter)
            : base()
        {
            Delimeter = delimeter;
        }

        internal override void Validate(object value)
        {
            // Every piece goes through the regex check with Min 1, so "a;;b" fails as too short on
            // its empty middle piece.
            var serverList = (value as string).Split(Delimeter).ToList();
            foreach (var server in serverList)
            {
                base.Validate(server);
            }
        }
    }

    public class ValidateCertStrings : ValidateRegex
    {
        public ValidateCertStrings()
        {
            Error = ResourceName.IDS_INVALID_CERTIFICATE_NAME_FOUND;
            this.Min = 1;
            this.Max = 255;
            this.RegexExpr = @"^[a-zA-Z0-9'""() +,-.\/:?*\\s]+$";
        }
    }

    /// <summary>
    /// a certificate's subject alternative names: host names or addresses, each may start with dns: or ip:, separated by commas
    /// </summary>
    public class ValidateAlternateNames : ValidateRegex
    {
        public ValidateAlternateNames()
        {
            Error = ResourceName.IDS_INVALID_ALTERNATE;
            this.Min = 0;
            this.Max = 255;
            this.RegexExpr = @"^((dns:|ip:)?[a-zA-Z0-9_\-.*:\[\]]+)(\s*,\s*(dns:|ip:)?[a-zA-Z0-9_\-.*:\[\]]+)*$";
        }
    }

    /// <summary>
    /// Has no pattern of its own, only the bounds 0 and 255 passed to ValidateLengthAttribute.
    /// </summary>
    public class ValidateDescription : ValidateLengthAttribute
    {
        public ValidateDescription()
            : base(0, 255)
        {
        }
    }
}

/*
 * Error body serialized to JSON as "code" and "msg", with code 0 when only a message is given. Two
 * values are equal when their codes match and their messages compare equal under the current
 * culture; hashing combines the same fields.
 */
using Newtonsoft.Json;

namespace WebAdminService.API.REST.Core.Models
{
    public struct ErrorResponse : IEquatable<ErrorResponse>
    {
        [JsonProperty("code")]
        public int Code { get; private set; }

        [JsonProperty("msg")]
        public string Message { get; private set; }

        public ErrorResponse(string message) : this(message, 0) { }

        public ErrorResponse(string message, int code)
        {
            Message = message;
            Code = code;
        }

        public static bool operator ==(ErrorResponse lvalue, ErrorResponse rValue)
        {
            return lvalue.Code == rValue.Code && string.Equals(lvalue.Message, rValue.Message, StringComparison.CurrentCulture);
        }

        public static bool operator !=(ErrorResponse lvalue, ErrorResponse rValue)
        {
            return !(lvalue == rValue);
        }

        public bool Equals(ErrorResponse other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            // The cast is unconditional, so null or an object of another type throws instead of
            // returning false.
            return Equals((ErrorResponse)obj);
        }

        public override int GetHashCode()
        {
            var message = Message ?? string.Empty;
            return base.GetHashCode() ^ message.GetHashCode(StringComparison.CurrentCulture) ^ Code.GetHashCode();
        }
    }  
}

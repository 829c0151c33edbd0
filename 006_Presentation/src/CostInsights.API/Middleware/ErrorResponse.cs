using Newtonsoft.Json;

namespace CostInsights.API.Middleware
{
#nullable disable

    /// <summary>
    /// Represents the output that shall be returned when the server responds with an error.
    /// </summary>
    public class ErrorResponse : IEquatable<ErrorResponse>
    {
        /// <summary>
        /// Serialized as {"code": ..., "msg": ...}. The message-only constructor sets Code to 0.
        /// </summary>
        public ErrorResponse(string message, int code)
        {
            Code = code;
            Message = message;
        }

        /// <summary>
        /// Gets or sets the code value of this error.
        /// </summary>
        /// <value>The code value associated to the error.</value>
        [JsonProperty("code")]
        public int Code { get; private set; }

        /// <summary>
        /// Gets or sets the actual message related to the error.
        /// </summary>
        /// <value>The plain text message associated to the error.</value>
        [JsonProperty("msg")]
        public string Message { get; private set; }

        public ErrorResponse(string message) : this(message, 0) { }

        /// <summary>
        /// Value equality on Code and Message, compared with the current culture. Two null operands
        /// are equal through ReferenceEquals.
        /// </summary>
        public static bool operator ==(ErrorResponse lvalue, ErrorResponse rValue)
        {
            if (ReferenceEquals(lvalue, rValue))
            {
                return true;
            }

            if (lvalue is null || rValue is null)
            {
                return false;
            }

            return lvalue.Code.Equals(rValue.Code) && string.Equals(lvalue.Message, rValue.Message, StringComparison.CurrentCulture);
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
            return Equals((ErrorResponse)obj);
        }

        /// <summary>
        /// Hashes the same fields with the same culture rules as ==, so equal instances give equal
        /// hashes. A null Message hashes like an empty string.
        /// </summary>
        public override int GetHashCode()
        {
            var serverResponseMessage = Message ?? string.Empty;
            return serverResponseMessage.GetHashCode(StringComparison.CurrentCulture) ^ Code.GetHashCode();
        }
    }
}

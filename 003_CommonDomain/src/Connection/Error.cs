/*
 * Base error holding a code and a description; the one-argument constructor uses the code as the
 * description too.
 */
namespace Common.Domain.Connection
{
    public class Error
    {
        public Error(string errorCode)
        {
            ErrorCode = errorCode;
            Description = errorCode;
        }

        public Error(string errorCode, string description)
        {
            ErrorCode = errorCode;
            Description = description;
        }

        public string ErrorCode { get; }
        public string Description { get; }

        public override string ToString()
        {
            // Prefixes the runtime type name, e.g. a TimeoutError prints "<TimeoutError>
            // ErrorCode: Timeout, Description: Timeout".
            return $"<{GetType().Name}> ErrorCode: {ErrorCode}, Description: {Description}";
        }
    }
}

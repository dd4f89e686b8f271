using System;

namespace Common.Domain.Connection
{
    /// <summary>
    /// Ok is the first member and so the default value of this enum.
    /// </summary>
    public enum OperationResult
    {
        Ok,

        UnknownError,

        ConnectionError,

        AuthenticationFailed,

        NotEnoughRights,

        Timeout
    }

    /// <summary>
    /// Only ConnectionError is left unmarked as obsolete.
    /// </summary>
    public enum RequestFailureType
    {
        /// <summary>
        /// not used new approach request with promise result
        /// </summary>
        [Obsolete] NotSupported,

        ConnectionError,

        /// <summary>
        /// not used new approach request with promise result
        /// </summary>
        [Obsolete] ErrorResponse
    }

    /// <summary>
    /// Ordered from Disconnected up to Excelent; the member name is used as it stands.
    /// </summary>
    public enum PingSpeed
    {
        Disconnected,

        Low,

        Moderate,

        Good,

        Excelent
    }
}

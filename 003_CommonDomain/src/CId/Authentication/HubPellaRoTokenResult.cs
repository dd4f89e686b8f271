using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    ///     Represents a result for a Hub GET_PELLARO_TOKEN action.
    /// </summary>
    public class HubPellaRoTokenResult
    {
        /// <summary>
        /// Holds a single token returned by the hub.
        /// </summary>
        public HubPellaRoTokenResult(string token)
        {
            Token = token;
        }

        public string Token { get; private set; }
    }
}

using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.Async
{
    /// <summary>
    /// result for authorize promise
    /// </summary>
    public class GetSessionIdPromiseResult : ServerResult
    {
        /// <summary>
        /// constructor with an error
        /// </summary>
        /// <param name="error">server error</param>
        public GetSessionIdPromiseResult(Error error) : base(error)
        {
        }

        /// <summary>
        /// constructor 
        /// </summary>
        /// <param name="sessionId">session id</param>
        /// <param name="cHubId">CHubID</param>
        public GetSessionIdPromiseResult(string sessionId, string cHubId)
        {
            // This constructor is for success; the error constructor leaves SessionId and CHubId
            // null.
            SessionId = sessionId;
            CHubId = cHubId;
        }

        /// <summary>
        /// Server assigned the session ID to the established connection that is used for any interaction between the client and the server.
        /// </summary>
        public string SessionId { get; }

        
        /// <summary>
        /// ID assigned by CHub 
        /// </summary>
        public string CHubId { get; }
    }
}

/*
 * Holds a session id and a hub id on success, passing true and a null error to ServerResult. The
 * error constructor passes false and leaves both ids null.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.Authentication
{
    public class CIdSessionIdResult : ServerResult
    {
        public CIdSessionIdResult(string sessionId, string hubId) : base(true, null)
        {
            SessionId = sessionId;
            HubId = hubId;
        }

        public CIdSessionIdResult(Error error) : base(false, error)
        {
        }

        public string SessionId { get; }
        public string HubId { get; }
    }
}

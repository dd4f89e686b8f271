/*
 * Persisted login state: whether automatic login should run, and the saved auth token.
 */
using Common.Domain.Persistence;

namespace Common.Infrastructure.Server.Connection.CId.Authentication
{
    public class CIdLoginMemento : IRootMemento
    {
        public CIdLoginMemento()
        {
            // A new memento defaults to needing auto-login.
            IsAutoLoginNeeded = true;
        }
        public bool IsAutoLoginNeeded { get; set; }
        public string? AuthToken { get; set; }
    }
}

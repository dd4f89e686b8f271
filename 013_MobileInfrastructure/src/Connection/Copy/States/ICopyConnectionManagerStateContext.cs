/*
 * Gives connection states access to the copy connection they share.
 */
using Common.Domain.CId.Authentication;
using Common.Domain.Promises;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public interface ICopyConnectionManagerStateContext
    {
        Mobile.Domain.Connection.Copy.ICopyConnection Connection { get; }
    }
}

/*
 * Persistable record holding the push token as a settable string.
 */
using Common.Domain.Persistence;

namespace Mobile.Infrastructure.Pushes.Token.Holder
{
    public class PushTokenHolderMemento : IRootMemento, IStorableMemento
    {
        public string Token { get; set; }
    }
}

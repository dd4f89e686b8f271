using Common.Domain.Bonuses;

namespace Common.Infrastructure.Server.Repositories.Bonuses
{
    /// <summary>
    /// The bonus changes the server pushes as they happen.
    /// </summary>
    public interface IBonusTransactionsPumpSource : IFrontendPumpSource<IBonusTransaction>
    {
    }
}

using Common.Infrastructure.Connection.Connections;

namespace Mobile.Infrastructure.Connection.Copy
{
    /// <summary>
    /// Says whether the copy connection may be open right now.
    /// </summary>
    public interface ICopyConnectionAllowanceService : IConnectionAllowanceService
    {
    }
}

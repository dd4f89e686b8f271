using Common.Domain.Application.Ready;

namespace Mobile.Domain.Blotter.Filter.Update
{
    /// <summary>
    /// Keeps the blotter filter in step with the linked accounts; ready once the last sync succeeded.
    /// </summary>
    public interface IBlotterFilterAutoUpdateDaemon : IReadyStatusProvider
    {
    }
}

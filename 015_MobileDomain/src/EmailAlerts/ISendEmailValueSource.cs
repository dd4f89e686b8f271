using Common.Domain.ValueSources;

namespace Mobile.Domain.EmailAlerts
{
    /// <summary>
    /// Whether an e-mail is sent for one alert: the user's address is confirmed and the alert asks
    /// for it.
    /// </summary>
    public interface ISendEmailValueSource : IValueSourcePerDependency<bool>
    {
    }
}

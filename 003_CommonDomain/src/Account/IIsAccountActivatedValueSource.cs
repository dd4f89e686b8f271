using Common.Domain.ValueSources;

namespace Common.Domain.Account
{
    /// <summary>
    /// Whether the current trading account is activated.
    /// </summary>
    public interface IIsAccountActivatedValueSource : IValueSourcePerDependency<bool>
    {
    }
}

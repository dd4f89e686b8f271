using Common.Domain.ValueSources;

namespace Common.ViewModels.ValueSources.Positions
{
    /// <summary>
    /// Number of open positions of one symbol.
    /// </summary>
    public interface IPositionsCountValueSource : IValueSourcePerDependency<int>
    {
    }
}

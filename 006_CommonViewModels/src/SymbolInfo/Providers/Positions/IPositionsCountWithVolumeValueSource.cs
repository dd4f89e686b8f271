using Common.Domain.ValueSources;

namespace Common.ViewModels.SymbolInfo.Providers.Positions
{
	/// <summary>
	/// Count and total volume of the symbol's open positions on one side, as text.
	/// </summary>
	public interface IPositionsCountWithVolumeValueSource : IValueSourcePerDependency<string>
	{
	}
}

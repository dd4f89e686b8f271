using Common.Domain.ValueSources;

namespace Common.ViewModels.Protection.StopLoss
{
	/// <summary>
	/// True when a guaranteed stop loss is allowed for the symbol.
	/// </summary>
	public interface IIsGuaranteedStopLossAllowedValueSource : IValueSourcePerDependency<bool>
	{
	}
}

/*
 * Controls which base symbol properties are shown and supplies the title for the minimum-change
 * row.
 */
namespace Common.ViewModels.SymbolInfo.Providers.Base
{
	public interface IBasePropertiesConfiguration
	{
		bool IsBaseAssetVisible { get; }

		string MinimumChangeTitle { get; }

		bool IsQuoteAssetVisible { get; }

		bool IsPipPositionVisible { get; }

		bool IsUnitRiskVisible { get; }
	}
}

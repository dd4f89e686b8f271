/*
 * Reuses the generic market range mapping for the create order memento and adds no keys.
 */
using Common.Domain.Persistence;
using Core.Mapper.Configuration;
using Core.Mapper.Converters;

namespace Mobile.ViewModels.Persistence
{
    public class CreateOrderMarketRangeViewModelMementoMap : MarketRangeViewModelMementoMap<CreateOrderMarketRangeViewModelMemento>
	{
	}
}

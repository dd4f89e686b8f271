/*
 * Converts a raw distance into pips for a given symbol distance type and reference quote. It
 * delegates entirely to the injected distance factory and holds no other state.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Distances;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl
{
    [Export(InstanceKind.Single, typeof(IDistanceCalculationService))]
    public class DistanceCalculationService : IDistanceCalculationService
    {
        private readonly IDistanceFactory _distanceFactory;

        public DistanceCalculationService(IDistanceFactory distanceFactory)
        {
            _distanceFactory = distanceFactory;
        }

        public decimal CalculationDistanceInPips(SymbolDistanceType distanceType,
                                                 decimal distance,
                                                 Quote basePrice)
        {
            // A distance object is built from the type, the raw amount and the base price, and
            // only its ValueInPips is kept. Types whose size depends on price therefore get a pip
            // count that varies with the quote passed in.
            return _distanceFactory.CreateDistance(distanceType: distanceType,
                                                   distance: distance,
                                                   price: basePrice).ValueInPips;
        }
    }
}

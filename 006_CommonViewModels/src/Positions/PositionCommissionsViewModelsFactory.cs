/*
 * A singleton factory that produces the two commission view models PositionDetailsViewModel
 * creates. The two differ only in the multiplier handed to the commission calculator factory, and
 * each call returns a new instance that the caller owns and disposes.
 */
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;

namespace Common.ViewModels.Positions
{
    [Export(InstanceKind.Single, typeof(IPositionCommissionsViewModelsFactory))]
    public class PositionCommissionsViewModelsFactory : IPositionCommissionsViewModelsFactory
    {
        /// <summary>
        /// The base multiplier, from which the unrealized variant derives its own value.
        /// </summary>
        private const int CommissionMultiplier = 1;

        private readonly ICommissionCalculatorFactory _commissionCalculatorFactory;
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IMoneyFormatter _moneyFormatter;

        public PositionCommissionsViewModelsFactory(IMoneyFormatter moneyFormatter,
                                                    IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
                                                    ICommissionCalculatorFactory commissionCalculatorFactory)
        {
            _moneyFormatter = moneyFormatter;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
            _commissionCalculatorFactory = commissionCalculatorFactory;
        }

        /// <summary>
        /// Passes the multiplier 1 unchanged.
        /// </summary>
        public IPositionCommissionsViewModel CreateCommissionsViewModel()
        {
            return new PositionCommissionsViewModel(CommissionMultiplier,
                                                    _moneyFormatter,
                                                    _depositAssetDigitsEagerValueSource,
                                                    _commissionCalculatorFactory);
        }

        /// <summary>
        /// Passes CommissionMultiplier + 1, which is 2, so the calculator built for this instance
        /// differs from the one in CreateCommissionsViewModel only by that value.
        /// </summary>
        public IPositionCommissionsViewModel CreateUnrealizedCommissionsViewModel()
        {
            return new PositionCommissionsViewModel(CommissionMultiplier + 1,
                                                    _moneyFormatter,
                                                    _depositAssetDigitsEagerValueSource,
                                                    _commissionCalculatorFactory);
        }
    }
}

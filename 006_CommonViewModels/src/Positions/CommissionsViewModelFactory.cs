/*
 * A singleton factory that builds a new CommissionsViewModel on each call. Every instance gets
 * this factory's shared formatter, digits source and calculator factory, plus the multiplier the
 * caller passes in.
 */
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;

namespace Common.ViewModels.Positions
{
    [Export(InstanceKind.Single, typeof(ICommissionsViewModelFactory))]
    public class CommissionsViewModelFactory : ICommissionsViewModelFactory
	{
        private readonly ICommissionCalculatorFactory _commissionCalculatorFactory;
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IMoneyFormatter _moneyFormatter;

        public CommissionsViewModelFactory(IMoneyFormatter moneyFormatter,
                                           IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
                                           ICommissionCalculatorFactory commissionCalculatorFactory)
        {
            _moneyFormatter = moneyFormatter;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
            _commissionCalculatorFactory = commissionCalculatorFactory;
        }

        /// <summary>
        /// Each call returns a separate instance that subscribes to the shared digits source in its
        /// constructor. The caller has to Dispose it to detach that handler.
        /// </summary>
        public ICommissionsViewModel Create(int commissionMultiplier)
        {
            return new CommissionsViewModel(commissionMultiplier, 
                                            _moneyFormatter, 
                                            _depositAssetDigitsEagerValueSource,
                                            _commissionCalculatorFactory);
        }
    }
}

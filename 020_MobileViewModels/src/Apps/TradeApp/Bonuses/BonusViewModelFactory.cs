/*
 * Builds bonus rows on request, giving every row the same formatter, digit source and time-source
 * factory that the container injected once into this factory.
 */
using Common.Domain.Bonuses;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    /// <summary>
    /// Single-instance factory that creates one row per transaction from shared services. The caller owns
    /// and disposes each row.
    /// </summary>
    [Export(InstanceKind.Single, typeof (IBonusViewModelFactory))]
    public class BonusViewModelFactory : IBonusViewModelFactory
    {
        #region Fields

        /// <summary>
        /// The shared services are stored unchanged and passed, in the same form, into every row
        /// this factory creates.
        /// </summary>
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IUserOffsetTimeValueSourceFactory _userOffsetTimeValueSourceFactory;


        #endregion


        #region Constructors

        public BonusViewModelFactory(IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory,
            IMoneyFormatter moneyFormatter, IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource)
        {
            _userOffsetTimeValueSourceFactory = userOffsetTimeValueSourceFactory;
            _moneyFormatter = moneyFormatter;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
        }

        #endregion


        #region Interface Implementations

        #region IBonusViewModelFactory

        /// <summary>
        /// Each call returns a new row, so two calls with the same transaction produce two separate
        /// objects, and each must be disposed by the caller.
        /// </summary>
        public IBonusViewModel Create(IBonusTransaction parameter)
        {
            return new BonusViewModel(_moneyFormatter, _depositAssetDigitsEagerValueSource,
                parameter, _userOffsetTimeValueSourceFactory);
        }

        #endregion

        #endregion
    }
}

/*
 * Single container instance that builds a ProfitViewModel for a given set of deals. It passes in
 * the shared money formatter and the deposit asset name and digits sources it received at
 * construction. Each Create call makes a new view model that computes its figures right away from
 * the deals given.
 */
using System.Collections.Generic;
using Common.Domain.Deals;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;

namespace Common.ViewModels.Positions
{
    [Export(InstanceKind.Single, typeof(IProfitViewModelFactory))]
    public class ProfitViewModelFactory : IProfitViewModelFactory
    {
        #region Fields

        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IDepositAssetNameEagerValueSource _depositAssetNameEagerValueSource;

        #endregion

        #region Constructors

        public ProfitViewModelFactory(
            IMoneyFormatter moneyFormatter, 
            IDepositAssetNameEagerValueSource depositAssetNameEagerValueSource,
            IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource)
        {
            _moneyFormatter = moneyFormatter;
            _depositAssetNameEagerValueSource = depositAssetNameEagerValueSource;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
        }

        #endregion

        #region Implementation of IProfitViewModelFactory

        /// <summary>
        /// The deals are enumerated during this call, because the view model copies them to an
        /// array in its constructor. Each returned view model wraps the name source, and its own
        /// Dispose releases that wrapper.
        /// </summary>
        public IProfitViewModel Create(IEnumerable<IBaseDeal> positionDeals)
        {
            return new ProfitViewModel(_moneyFormatter, positionDeals, _depositAssetNameEagerValueSource, _depositAssetDigitsEagerValueSource);
        }
        #endregion
    }
}

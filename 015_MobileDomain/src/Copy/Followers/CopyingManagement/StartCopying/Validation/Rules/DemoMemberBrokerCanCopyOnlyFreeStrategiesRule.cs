/*
 * A start-copy rule that lets an account whose plant status is Demo copy only strategies that
 * charge no fees. A strategy has fees when its management fee percent, performance fee percent or
 * commission rate is above zero. Result is Unknown until the plant status and the strategy details
 * are both available, and Updated fires when either input changes.
 */
using System;
using Common.Domain.Equality;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class DemoMemberBrokerCanCopyOnlyFreeStrategiesRule : IStartCopyRule
    {
        private readonly IValueSource<PlantStatus?> _selectedAccountPlantStatusValueSource;
        private readonly IStrategyProvider _strategyProvider;

        public StartCopyRuleKind RuleKind { get; } = StartCopyRuleKind
            .DemoMemberBrokerCanCopyOnlyFreeStrategies;

        public DemoMemberBrokerCanCopyOnlyFreeStrategiesRule(IStrategyProvider strategyProvider,
            IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource)
        {
            _strategyProvider = strategyProvider;
            _selectedAccountPlantStatusValueSource = selectedAccountPlantStatusValueSource;
            _strategyProvider.Updated += RaiseUpdated;
            _selectedAccountPlantStatusValueSource.Invalidated += RaiseUpdated;
        }

        public RuleResult Result
        {
            get
            {
                if (_selectedAccountPlantStatusValueSource.Value == null || _strategyProvider.Details == null)
                {
                    return RuleResult.Unknown;
                }

                var plantStatus = _selectedAccountPlantStatusValueSource.Value.Value;

                // Each figure is tested strictly above zero, so zeros count as free; for example,
                // management 0, performance 20 and commission 0 make strategyHasFees true.
                var strategyHasFees = _strategyProvider.Details.ManagementFeePercent > decimal.Zero
                                      || _strategyProvider.Details.PerformanceFeePercent > decimal.Zero
                                      || _strategyProvider.Details.CommissionRate > decimal.Zero;

                // Only the Demo status is restricted, so for any other status, such as Full, fees
                // do not matter and the result is Valid.
                if (plantStatus == PlantStatus.Demo && strategyHasFees)
                {
                    return RuleResult.Error;
                }

                return RuleResult.Valid;
            }
        }

        public event Action Updated;

        private void RaiseUpdated()
        {
            Updated.Raise();
        }

        /// <summary>
        /// Only the handlers are detached, because both inputs were supplied from outside.
        /// </summary>
        public void Dispose()
        {
            _strategyProvider.Updated -= RaiseUpdated;
            _selectedAccountPlantStatusValueSource.Invalidated -= RaiseUpdated;
        }
    }
}

/*
 * A start-copy rule that forbids copying a strategy on an Isolated plant from an account whose
 * plant status is Demo or Full. It turns both the strategy provider's Updated and the plant-status
 * source's Invalidated into its own Updated event. Result is Unknown until both the selected
 * account's plant status and the strategy details are available.
 */
using System;
using Common.Domain.Equality;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class CantCopyIsolatedStrategiesOfOtherBrokersRule : IStartCopyRule
    {
        private readonly IValueSource<PlantStatus?> _selectedAccountPlantStatusValueSource;
        private readonly IStrategyProvider _strategyProvider;

        public StartCopyRuleKind RuleKind { get; } = StartCopyRuleKind
            .CantCopyIsolatedStrategiesOfOtherBrokers;

        public CantCopyIsolatedStrategiesOfOtherBrokersRule(IStrategyProvider strategyProvider,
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
                // If either input is missing, the result is Unknown rather than Valid, so the rule
                // cannot pass before its data arrives.
                if (_selectedAccountPlantStatusValueSource.Value == null || _strategyProvider.Details == null)
                {
                    return RuleResult.Unknown;
                }

                var selectedAccountPlantStatus = _selectedAccountPlantStatusValueSource.Value.Value;

                var strategyPlantStatus = _strategyProvider.Details.PlantStatus;

                // Error is returned only when In matches the account status against Demo or Full
                // and the strategy's plant is Isolated; for example, an Isolated account copying
                // an Isolated strategy falls through to Valid.
                if (selectedAccountPlantStatus.In(PlantStatus.Demo, PlantStatus.Full)
                    && strategyPlantStatus == PlantStatus.Isolated)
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
        /// Dispose only detaches the two handlers, because both inputs were passed in and were not
        /// created by this rule.
        /// </summary>
        public void Dispose()
        {
            _strategyProvider.Updated -= RaiseUpdated;
            _selectedAccountPlantStatusValueSource.Invalidated -= RaiseUpdated;
        }
    }
}

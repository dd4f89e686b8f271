/*
 * A start-copy rule that rejects copying when the selected account's plant status is Guest. It
 * depends only on the plant-status value source and forwards its Invalidated as Updated. A status
 * that is not yet loaded gives Unknown.
 */
using System;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.PlantStatuses;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class GuestMemberBrokersCantCopyStrategiesRule : IStartCopyRule
    {
        private readonly IValueSource<PlantStatus?> _selectedAccountPlantStatusValueSource;

        public GuestMemberBrokersCantCopyStrategiesRule(
            IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource)
        {
            _selectedAccountPlantStatusValueSource = selectedAccountPlantStatusValueSource;
            _selectedAccountPlantStatusValueSource.Invalidated += RaiseUpdated;
        }

        public StartCopyRuleKind RuleKind { get; } = StartCopyRuleKind.GuestMemberBrokersCantCopyStrategies;

        public RuleResult Result
        {
            get
            {
                if (_selectedAccountPlantStatusValueSource.Value == null)
                {
                    return RuleResult.Unknown;
                }

                // NotIn is negated, so Error comes exactly when NotIn(Guest) returns false for the
                // loaded status, and every other status falls through to Valid.
                if (!_selectedAccountPlantStatusValueSource.Value.Value.NotIn(PlantStatus.Guest))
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

        public void Dispose()
        {
            _selectedAccountPlantStatusValueSource.Invalidated -= RaiseUpdated;
        }
    }
}

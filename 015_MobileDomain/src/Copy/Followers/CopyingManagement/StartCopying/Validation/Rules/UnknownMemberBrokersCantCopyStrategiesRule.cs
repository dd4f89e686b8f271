/*
 * A start-copy rule that rejects copying when the selected account's plant status is the enum
 * value PlantStatus.Unknown. This is separate from the RuleResult.Unknown that a status not yet
 * loaded produces.
 */
using System;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.PlantStatuses;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class UnknownMemberBrokersCantCopyStrategiesRule : IStartCopyRule
    {
        private readonly IValueSource<PlantStatus?> _selectedAccountPlantStatusValueSource;

        public UnknownMemberBrokersCantCopyStrategiesRule(
            IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource)
        {
            _selectedAccountPlantStatusValueSource = selectedAccountPlantStatusValueSource;
            _selectedAccountPlantStatusValueSource.Invalidated += RaiseUpdated;
        }

        public StartCopyRuleKind RuleKind { get; } = StartCopyRuleKind.UnknownMemberBrokersCantCopyStrategies;

        public RuleResult Result
        {
            get
            {
                if (_selectedAccountPlantStatusValueSource.Value == null)
                {
                    return RuleResult.Unknown;
                }

                // NotIn is negated, so Error comes exactly when NotIn(PlantStatus.Unknown) returns
                // false for the loaded status, and every other status reaches Valid.
                if (!_selectedAccountPlantStatusValueSource.Value.Value.NotIn(PlantStatus.Unknown))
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
        /// Only detaches the handler, because the value source was supplied from outside.
        /// </summary>
        public void Dispose()
        {
            _selectedAccountPlantStatusValueSource.Invalidated -= RaiseUpdated;
        }
    }
}

using System;
using Common.Domain.Equality;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    /// <summary>
    /// Only strategies whose status is Started may be copied; every other status, including one not
    /// loaded yet, is reported as an Error and never as Unknown.
    /// </summary>
    public class CanCopyOnlyStartedStrategiesRule : IStartCopyRule
    {
        private readonly IStrategyProvider _strategyProvider;

        public CanCopyOnlyStartedStrategiesRule(IStrategyProvider strategyProvider)
        {
            _strategyProvider = strategyProvider;
            // Any strategy update can change the status, so listeners re-read Result.
            _strategyProvider.Updated += RaiseUpdated;
        }

        public StartCopyRuleKind RuleKind { get; }
        
        public RuleResult Result
        {
            get
            {
                if(_strategyProvider.Status != StrategyProviderStatus.Started)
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
            _strategyProvider.Updated -= RaiseUpdated;
        }
    }
}

/*
 * A start-copy rule that fails when the selected strategy is already copied to the selected
 * account. It builds its own already-copied value source from the strategy and account providers
 * and forwards the source's Invalidated as Updated. It also disposes that source in Dispose.
 * Result maps null to Unknown, false to Valid and any other value to Error.
 */
using System;
using Common.Domain.Equality;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class StrategyIsNotCopiedYetRule : IStartCopyRule
    {
        private readonly IStrategyAlreadyCopiedValueSource _strategyAlreadyCopiedValueSource;

        public StrategyIsNotCopiedYetRule(IStrategyProvider strategyProvider,
            ISelectedAccountProvider selectedAccountProvider,
            IStrategyAlreadyCopiedValueSourceFactory strategyAlreadyCopiedValueSourceFactory)
        {
            _strategyAlreadyCopiedValueSource =
                strategyAlreadyCopiedValueSourceFactory.Create(strategyProvider, selectedAccountProvider);
            _strategyAlreadyCopiedValueSource.Invalidated += RaiseUpdated;
        }

        public StartCopyRuleKind RuleKind { get; } = StartCopyRuleKind.StrategyIsNotCopiedYet;

        public RuleResult Result
        {
            get
            {
                if (_strategyAlreadyCopiedValueSource.Value == null)
                {
                    return RuleResult.Unknown;
                }

                // Here true means already copied, so only false is Valid, which is the reverse of
                // the copying-enabled rule.
                if (_strategyAlreadyCopiedValueSource.Value != false)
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
        /// The handler is detached before the source is disposed, and the source is disposed here
        /// because this rule created it through the factory.
        /// </summary>
        public void Dispose()
        {
            _strategyAlreadyCopiedValueSource.Invalidated -= RaiseUpdated;
            _strategyAlreadyCopiedValueSource.Dispose();
        }
    }
}

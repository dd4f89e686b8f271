/*
 * Decides whether copying may start by running a set of rules for one strategy and one selected
 * account. The constructor builds a plant status value source, asks the rules factory for the
 * rules, subscribes to every rule's Updated event and validates once. Each rule update then
 * recomputes ViolatedRules and CanStartCopy and raises Updated. Dispose releases the value source,
 * the subscriptions and any disposable rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Equality;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Core.Container;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
    [Export(InstanceKind.PerDependency, typeof (ICanStartCopyValidator))]
    public class CanStartCopyValidator : ICanStartCopyValidator
    {
        private readonly IEnumerable<IStartCopyRule> _rules;
        private readonly IDisposable[] _ruleUpdatedSubscriptions;
        private readonly ISelectedAccountPlantStatusValueSource _selectedAccountPlantStatusValueSource;

        public IReadOnlyCollection<IStartCopyRule> ViolatedRules { get; private set; } =
            new List<IStartCopyRule>();

        public CanStartCopyValidator(IStrategyProvider strategyProvider,
            IStartCopyingRulesFactory startCopyingRulesFactory,
            ISelectedAccountProvider selectedAccountProvider,
            IFactory<ISelectedAccountProvider, ISelectedAccountPlantStatusValueSource> selectedAccountPlantStatusValueSourceFactory)
        {
            // Shared with the rules created next, and disposed in this class's Dispose.
            _selectedAccountPlantStatusValueSource = selectedAccountPlantStatusValueSourceFactory.Create(selectedAccountProvider);
            _rules = startCopyingRulesFactory.CreateRules(strategyProvider, selectedAccountProvider, _selectedAccountPlantStatusValueSource);
            // ToArray subscribes immediately and keeps each subscription so that Dispose can end
            // them.
            _ruleUpdatedSubscriptions = _rules.Select(rule => rule.SubscribeUpdated(RunValidation)).ToArray();

            RunValidation();
        }

        public bool CanStartCopy { get; private set; }

        public event Action Updated;

        private void RunValidation()
        {
            ThreadAssert.IsMain();
            ViolatedRules = _rules.Where(rule => rule.Result != RuleResult.Valid).ToList();
            // Warnings block nothing: with results Valid and Warning, ViolatedRules holds one rule
            // and CanStartCopy is true. Any Error or Unknown result makes it false.
            CanStartCopy = ViolatedRules.All(rule => (rule.Result != RuleResult.Error) && (rule.Result != RuleResult.Unknown));
            Updated.Raise();
        }

        public void Dispose()
        {
            _selectedAccountPlantStatusValueSource.Dispose();
            _ruleUpdatedSubscriptions.DisposeAll();
            _rules.DisposeAllDisposable();
        }
    }
}

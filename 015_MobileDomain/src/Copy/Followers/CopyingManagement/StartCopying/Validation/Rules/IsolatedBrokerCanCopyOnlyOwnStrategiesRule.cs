/*
 * A start-copy rule that, when the selected account's plant status is Isolated, allows copying
 * only strategies whose PlantId equals that of the parent account. The parent account is the
 * single repository account with the selected account's TraderLogin. The rule raises Updated on
 * strategy updates, selection changes, repository account changes, repository readiness changes
 * and plant-status invalidation. Result is Unknown until the status, the strategy details and the
 * repository are all ready. A missing parent account gives Error for every plant status.
 */
using System;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Equality;
using Common.Domain.Extensions;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    public class IsolatedBrokerCanCopyOnlyOwnStrategiesRule : IStartCopyRule
    {
        private readonly ICopyAccountsRepository _copyAccountsRepository;
        private readonly IValueSource<PlantStatus?> _selectedAccountPlantStatusValueSource;
        private readonly ISelectedAccountProvider _selectedAccountProvider;
        private readonly IStrategyProvider _strategyProvider;

        public IsolatedBrokerCanCopyOnlyOwnStrategiesRule(IStrategyProvider strategyProvider,
            ISelectedAccountProvider selectedAccountProvider,
            IValueSource<PlantStatus?> selectedAccountPlantStatusValueSource,
            ICopyAccountsRepository copyAccountsRepository)
        {
            _strategyProvider = strategyProvider;
            _selectedAccountProvider = selectedAccountProvider;
            _selectedAccountPlantStatusValueSource = selectedAccountPlantStatusValueSource;
            _copyAccountsRepository = copyAccountsRepository;
            _strategyProvider.Updated += RaiseUpdated;
            _selectedAccountProvider.SelectedAccountChanged += RaiseUpdated;
            _copyAccountsRepository.Accounts.Changed += RaiseUpdated;
            _copyAccountsRepository.IsReadyChanged += RaiseUpdated;
            _selectedAccountPlantStatusValueSource.Invalidated += RaiseUpdated;
        }

        public StartCopyRuleKind RuleKind { get; } = StartCopyRuleKind
            .IsolatedBrokerCanCopyOnlyOwnStrategies;

        public RuleResult Result
        {
            get
            {
                // Repository readiness is also required here, because an unready repository may
                // not yet hold the parent account, which would lead to Error below.
                if (_selectedAccountPlantStatusValueSource.Value == null || _strategyProvider.Details == null
                                                                         || _copyAccountsRepository.IsNotReady())
                {
                    return RuleResult.Unknown;
                }

                var parentAccountPlantId = GetPlantIdOfParentAccount();

                // A null plant id also results when no account is selected, and both cases give
                // Error regardless of plant status.
                if (parentAccountPlantId == null)
                {
                    //There are no any accounts with the same TraderLogin in the accounts repository.
                    return RuleResult.Error;
                }

                // For example, an Isolated account whose parent is on plant "A" copying a strategy
                // on plant "B" gives Error; the same plant, or any status other than Isolated,
                // gives Valid.
                if (_selectedAccountPlantStatusValueSource.Value.Value == PlantStatus.Isolated
                    && parentAccountPlantId != _strategyProvider.Details.PlantId)
                {
                    return RuleResult.Error;
                }

                return RuleResult.Valid;
            }
        }

        public event Action Updated;

        private string GetPlantIdOfParentAccount()
        {
            if (_selectedAccountProvider.SelectedAccount == null)
            {
                return null;
            }

            // SingleOrDefault returns null when nothing matches and throws
            // InvalidOperationException when more than one account shares the TraderLogin, so the
            // repository must hold at most one account per login.
            var parentAccount = _copyAccountsRepository.Accounts.SingleOrDefault(a =>
                a.TraderLogin == _selectedAccountProvider.SelectedAccount.TraderLogin);

            return parentAccount?.PlantId;
        }

        private void RaiseUpdated()
        {
            Updated.Raise();
        }

        /// <summary>
        /// Detaches all five handlers added in the constructor, and none of the injected objects is
        /// disposed here.
        /// </summary>
        public void Dispose()
        {
            _strategyProvider.Updated -= RaiseUpdated;
            _selectedAccountProvider.SelectedAccountChanged -= RaiseUpdated;
            _copyAccountsRepository.Accounts.Changed -= RaiseUpdated;
            _copyAccountsRepository.IsReadyChanged -= RaiseUpdated;
            _selectedAccountPlantStatusValueSource.Invalidated -= RaiseUpdated;
        }
    }
}

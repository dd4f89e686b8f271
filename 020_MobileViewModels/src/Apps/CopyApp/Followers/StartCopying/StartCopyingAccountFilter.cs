/*
 * Decides whether a trader account may be picked as the account to start copying into, and tells
 * listeners when that answer may have changed. The constructor routes the plant repository's item,
 * readiness and account-update events and the strategy context's update into one Changed event,
 * and Dispose removes those same four handlers. MatchesTheFilter applies its checks in order and
 * returns false at the first failure. It rejects everything until the repository is ready, then
 * MAM or PAMM trading accounts, limited-risk accounts, accounts with no plant or a plant of
 * Unknown status, and isolated plants that differ from the strategy's plant.
 */
using System;
using System.Linq;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Collections.Filtering;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStartCopyingAccountFilter))]
    public sealed class StartCopyingAccountFilter : IStartCopyingAccountFilter
    {
        private readonly IParentAccountsPlantsRepository _parentAccountsPlantsRepository;
        private readonly IStrategyContext _strategyContext;

        public StartCopyingAccountFilter(
            IParentAccountsPlantsRepository parentAccountsPlantsRepository,
            IStrategyContext strategyContext)
        {
            _parentAccountsPlantsRepository = parentAccountsPlantsRepository;
            _strategyContext = strategyContext;

            _parentAccountsPlantsRepository.Items.Changed += RaiseChanged;
            _parentAccountsPlantsRepository.IsReadyChanged += RaiseChanged;
            _parentAccountsPlantsRepository.AnyAccountUpdated += RaiseChanged;

            _strategyContext.Updated += RaiseChanged;
        }

        public event Action? Changed;

        public bool MatchesTheFilter(ICIdTraderAccount account)
        {
            if (!_parentAccountsPlantsRepository.IsReady)
                return false;

            if (account.AccountType == AccountType.MamTrading || account.AccountType == AccountType.PammTrading)
                return false;

            if (account.IsLimitedRisk)
                return false;

            // SingleOrDefault throws when more than one plant has the account's PlantId and yields
            // null when none does, which the next check rejects.
            Plant? accountPlant = _parentAccountsPlantsRepository.Items.SingleOrDefault(i => i.PlantId == account.PlantId);

            if (accountPlant == null)
                return false;

            if (accountPlant.PlantStatus == PlantStatus.Unknown)
                return false;

            // When no strategy details are loaded, the isolation check is skipped. Example:
            // strategy in plant 5 and account in isolated plant 7 gives false, while a
            // non-isolated plant 7 or an isolated plant 5 passes.
            if (_strategyContext.Value?.Details is not null &&
                _strategyContext.Value.Details.PlantId != accountPlant.PlantId &&
                accountPlant.PlantStatus == PlantStatus.Isolated)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Every subscribed source funnels here, so listeners should call MatchesTheFilter again
        /// for each account.
        /// </summary>
        private void RaiseChanged()
        {
            Changed.Raise();
        }

        public void Dispose()
        {
            _parentAccountsPlantsRepository.Items.Changed -= RaiseChanged;
            _parentAccountsPlantsRepository.IsReadyChanged -= RaiseChanged;
            _parentAccountsPlantsRepository.AnyAccountUpdated -= RaiseChanged;

            _strategyContext.Updated -= RaiseChanged;
        }
    }
}

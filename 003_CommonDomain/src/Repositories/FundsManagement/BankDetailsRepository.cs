/*
 * Builds the bank requisites for deposit wire transfers and exposes them through a filtered view.
 * The full list is built from up to three enabled bank details in the funds-management settings,
 * each requisite paired with its bank name, the current transfer notes and a new id. It is rebuilt
 * at construction, when settings readiness changes and when the transfer notes are invalidated;
 * each rebuild recomputes the filter, which is also recomputed when the deposit asset's readiness
 * changes. When any enabled bank detail has a requisite in the deposit asset's currency, only
 * requisites in that currency are shown; otherwise all are.
 */
namespace Common.Domain.Repositories.FundsManagement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Common.Domain.Application.Ready;
    using Common.Domain.Assets.DepositAsset;
    using Common.Domain.Extensions;
    using Common.Domain.GuiSettings;
    using Common.Domain.Repositories.Collections;
    using Common.Domain.Repositories.Collections.Filtering;

    using Core.Container.Attributes;
    using Core.GuiSettings.Model.FundsManagement;

    [Export(InstanceKind.Single, typeof(IBankDetailsRepository))]
    public class BankDetailsRepository : IBankDetailsRepository, IIsReadyChangedListener
    {
        /// <summary>
        /// Shared by all instances and never reset, so every created requisite gets a new id,
        /// including on each rebuild; the checked increment throws OverflowException once
        /// int.MaxValue is passed.
        /// </summary>
        private static int _fullBankRequisiteId;

        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IFilteredRepositoryItemsCollection<FullBankRequisite> _filteredRequisites;
        private readonly IRepositoryItemsCollection<FullBankRequisite> _requisites;
        private readonly IGuiSettings<FundsManagementSettingsSection> _fundsManagementSettings;
        private readonly ITransferNotesValueSource _transferNotesValueSource;

        /// <summary>
        /// Deposit asset name and filter switch are written by UpdateFilter and read by
        /// FilterPredicate.
        /// </summary>
        private string _depositAssetName;
        private bool _useFilter;

        public BankDetailsRepository(
            IGuiSettings<FundsManagementSettingsSection> fundsManagementSettings,
            IDepositAssetProvider depositAssetProvider,
            ITransferNotesValueSource transferNotesValueSource,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
        {
            this._fundsManagementSettings = fundsManagementSettings;
            this._fundsManagementSettings.IsReadyChanged += this.UpdateRequisites;

            this._depositAssetProvider = depositAssetProvider;
            this._transferNotesValueSource = transferNotesValueSource;
            // The plain collection must exist before the filtered view that wraps it.
            this._requisites = repositoryItemsCollectionFactory.Create<FullBankRequisite>();
            this._filteredRequisites = filteredRepositoryItemsCollectionFactory.Create(
                this._requisites,
                new RepositoryItemsRelayFilter<FullBankRequisite>(this.FilterPredicate));

            this._transferNotesValueSource.Invalidated += this.TransferNotesValueSourceOnInvalidated;

            // The filter is first computed by UpdateRequisites below; the listener reacts to later
            // changes.
            this._depositAssetProvider.IsReadyChangedEvent.AddListener(this, verifyListenerIsUnique: true);

            // Runs last, after every field and subscription is set, so the first list and filter
            // use all dependencies.
            this.UpdateRequisites();
        }

        public IRepositoryItems<FullBankRequisite> Requisites => this._filteredRequisites;

        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            this.UpdateFilter();
        }

        private IEnumerable<BankDetails> GetEnabledBankDetails()
        {
            // Unready settings yield no details, so a rebuild then leaves the list empty.
            if (this._fundsManagementSettings.IsNotReady())
            {
                return Array.Empty<BankDetails>();
            }

            var depositWireTransfer = this._fundsManagementSettings.Section.DepositWireTransfer;

            // The settings have three fixed slots; disabled slots are dropped.
            return new[]
                       {
                           depositWireTransfer.BankDetails1,
                           depositWireTransfer.BankDetails2,
                           depositWireTransfer.BankDetails3
                       }
                .Where(details => details.Enabled);
        }

        private bool FilterPredicate(FullBankRequisite fullBankRequisite)
        {
            // With the filter off every requisite passes. Example: deposit asset EUR and one
            // enabled bank has a EUR requisite, so the filter is on and only EUR rows pass; if no
            // bank has EUR, all rows show.
            return !this._useFilter || fullBankRequisite.BankRequisite.Currency == this._depositAssetName;
        }

        private void TransferNotesValueSourceOnInvalidated()
        {
            this.UpdateRequisites();
        }

        private void UpdateRequisites()
        {
            // The list is replaced wholesale, so every requisite gets a new id after each rebuild.
            this._requisites.Clear();
            this._requisites.AddRange(this.GetFullBankRequisites());

            this.UpdateFilter();
        }

        private void UpdateFilter()
        {
            // Null while the deposit asset provider is not ready.
            this._depositAssetName = this._depositAssetProvider.IsReady ? this._depositAssetProvider.DepositAsset.Name : null;

            this._useFilter = this.GetEnabledBankDetails()
                .Any(
                    details => details.Requisites.Any(
                        requisite => requisite.Currency == this._depositAssetName));

            // The predicate reads fields the filtered view cannot observe, so it has to be told to
            // re-apply it.
            this._filteredRequisites.Refresh();
        }

        private IEnumerable<FullBankRequisite> GetFullBankRequisites()
        {
            // Read once, so every requisite from this rebuild carries the same notes text.
            var transferNotes = this._transferNotesValueSource.Value;
            // ToArray runs the projection once; a lazy sequence would assign new ids on every
            // enumeration.
            return this.GetEnabledBankDetails()
                .SelectMany(bankDetails => CreateFullBankRequisites(bankDetails, transferNotes))
                .ToArray();
        }

        private static IEnumerable<FullBankRequisite> CreateFullBankRequisites(
            BankDetails bankDetails,
            string transferNotes)
        {
            return bankDetails.Requisites.Select(
                requisite => CreateFullBankRequisite(bankDetails, transferNotes, requisite));
        }

        private static FullBankRequisite CreateFullBankRequisite(
            BankDetails bankDetails,
            string transferNotes,
            BankRequisite bankRequisite)
        {
            return new FullBankRequisite(
                checked(++_fullBankRequisiteId),
                bankDetails.Name,
                transferNotes,
                bankRequisite);
        }

        public void Dispose()
        {
            this._transferNotesValueSource.Invalidated -= this.TransferNotesValueSourceOnInvalidated;
            this._depositAssetProvider.IsReadyChangedEvent.RemoveListener(this);
            this._fundsManagementSettings.IsReadyChanged -= this.UpdateRequisites;
            this._filteredRequisites.Dispose();
        }
    }
}

/*
 * Chooses the card for each blotter entry from three tables: the view model's type picks a
 * BlotterItemViewKind, that kind picks the row layout, and the same kind picks the factory that
 * builds the view holder for the inflated row. GetItemKind adds one rule the type table cannot
 * express, which splits news items by their ItemType, and hands every other item to
 * TemplateSelectorBase. The three tables must stay in step: a kind added to one needs entries in
 * the other two. FxStreetNewsWithImage appears only in the layout and holder tables, because only
 * the override produces it.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Blotter.Events;
using Mobile.Droid.miriNex.Views.Blotter.Copy;
using Mobile.Droid.miriNex.Views.Blotter.FxStreetNews;
using Mobile.Droid.miriNex.Views.Blotter.Trade;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Blotter.Items.AccountCreated;
using Mobile.ViewModels.Blotter.Items.Autochartist;
using Mobile.ViewModels.Blotter.Items.Copy;
using Mobile.ViewModels.Blotter.Items.Deposit;
using Mobile.ViewModels.Blotter.Items.EconomicCalendar;
using Mobile.ViewModels.Blotter.Items.FxStreetNews;
using Mobile.ViewModels.Blotter.Items.PellaroLogin;
using Mobile.ViewModels.Blotter.Items.Target;
using Mobile.ViewModels.Blotter.Items.Trade;
using Mobile.ViewModels.Blotter.Items.Unknown;
using Mobile.ViewModels.Blotter.Items.Withdrawal;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    /// <summary>
    /// Maps each blotter item view model to its card: the row layout and the view holder that binds
    /// it. News items with a picture get their own card; every other kind follows the view model
    /// interface, so the item kinds that share an interface (the five strategy events, the started
    /// and created copying events, the five following events) share a card.
    /// </summary>
    public class BlotterItemTemplateSelector : TemplateSelectorBase<BlotterItemViewKind>
    {
        /// <summary>
        /// Runs before the type table is consulted, so its answer wins. For example, a news view
        /// model whose ItemType is FinancialNewsWithImage gets FxStreetNewsWithImage and the image
        /// layout, while the same kind of view model with any other ItemType falls through to the
        /// base, where IFxStreetNewsItemViewModel maps to the plain FxStreetNews card. Any item
        /// that is not an IFxStreetNewsItemViewModel, null included, fails the pattern and goes
        /// straight to the base.
        /// </summary>
        protected override BlotterItemViewKind GetItemKind(object item)
        {
            // Financial and crypto news with an image share one kind. The test reads ItemType, not
            // the runtime type, so items of the same interface can land on either card.
            if (item is IFxStreetNewsItemViewModel newsItem
                && (newsItem.ItemType == BlotterItemType.FinancialNewsWithImage || newsItem.ItemType == BlotterItemType.CryptoNewsWithImage))
            {
                // This kind is missing from DataContextToViewKindDictionary, so this return is the
                // only way to reach it.
                return BlotterItemViewKind.FxStreetNewsWithImage;
            }

            // Every other item, including news without an image, is resolved by the base class
            // from DataContextToViewKindDictionary. In that table IFxStreetNewsItemViewModel sits
            // last and maps to the plain news card.
            return base.GetItemKind(item);
        }

        /// <summary>
        /// Every interface here is implemented by one group of view models only, so the order of
        /// the entries does not decide the kind.
        /// </summary>
        protected override Dictionary<Type, BlotterItemViewKind> DataContextToViewKindDictionary { get; } = new Dictionary<Type, BlotterItemViewKind>
        {
            { typeof(IUnknownBlotterItemViewModel), BlotterItemViewKind.Unknown },
            { typeof(IPellaroLoginItemViewModel), BlotterItemViewKind.PellaroLogin },
            { typeof(IEconomicCalendarItemViewModel), BlotterItemViewKind.EconomicCalendar },
            { typeof(ITargetBlotterItemViewModel), BlotterItemViewKind.Target },
            { typeof(IAutochartistItemViewModel), BlotterItemViewKind.Autochartist },
            { typeof(IMarketOrderFilledItemViewModel), BlotterItemViewKind.MarketOrderFilled },
            { typeof(IPendingOrderFilledItemViewModel), BlotterItemViewKind.PendingOrderFilled },
            { typeof(IOrderRejectedItemViewModel), BlotterItemViewKind.OrderRejected },
            { typeof(IPositionModifiedItemViewModel), BlotterItemViewKind.PositionModified },
            { typeof(IPositionClosedItemViewModel), BlotterItemViewKind.PositionClosed },
            { typeof(IAccountCreatedItemViewModel), BlotterItemViewKind.AccountCreated },
            { typeof(IDepositItemViewModel), BlotterItemViewKind.Deposit },
            { typeof(IWithdrawalItemViewModel), BlotterItemViewKind.Withdrawal },
            { typeof(ICopyStrategyItemViewModel), BlotterItemViewKind.CopyStrategy },
            { typeof(ICopyReceivedCommissionsBlotterItemViewModel), BlotterItemViewKind.CopyReceivedCommissions },
            { typeof(ICopyPaidCommissionsBlotterItemViewModel), BlotterItemViewKind.CopyPaidCommissions },
            { typeof(ICopyFollowerStartedCreatedCopyingItemViewModel), BlotterItemViewKind.CopyFollowerStartedCreatedCopying },
            { typeof(ICopyFollowerStoppedCopyingItemViewModel), BlotterItemViewKind.CopyFollowerStoppedCopying },
            { typeof(ICopyFollowerAddedFundsItemViewModel), BlotterItemViewKind.CopyFollowerAddedFunds },
            { typeof(ICopyFollowerWithdrewFundsItemViewModel), BlotterItemViewKind.CopyFollowerWithdrewFunds },
            { typeof(ICopyFollowingViewModel), BlotterItemViewKind.CopyFollowing },
            { typeof(IFxStreetNewsItemViewModel), BlotterItemViewKind.FxStreetNews },
        };

        /// <summary>
        /// Every kind that either path can produce needs an entry here, FxStreetNewsWithImage
        /// included, because the kind alone picks the layout inflated for the row. The holder
        /// factories below are keyed by the same kinds. A holder is created for the view inflated
        /// from its kind's layout, and it finds its views by ids that only that layout defines, so
        /// pairing a kind with another kind's layout or holder breaks those lookups. Adding a kind
        /// therefore means three edits: the type or override rule, the layout, and the holder
        /// factory.
        /// </summary>
        protected override Dictionary<BlotterItemViewKind, int> ViewKindToLayoutIdDictionary { get; } = new Dictionary<BlotterItemViewKind, int>
        {
            { BlotterItemViewKind.Unknown, Resource.Layout.recycler_view_item_blotter_unknown },
            { BlotterItemViewKind.PellaroLogin, Resource.Layout.recycler_view_item_blotter_pellaro_login },
            { BlotterItemViewKind.EconomicCalendar, Resource.Layout.recycler_view_item_blotter_economic_calendar },
            { BlotterItemViewKind.Target, Resource.Layout.recycler_view_item_blotter_target },
            { BlotterItemViewKind.Autochartist, Resource.Layout.recycler_view_item_blotter_autochartist },
            { BlotterItemViewKind.MarketOrderFilled, Resource.Layout.recycler_view_item_blotter_market_order_filled },
            { BlotterItemViewKind.PendingOrderFilled, Resource.Layout.recycler_view_item_blotter_pending_order_filled },
            { BlotterItemViewKind.OrderRejected, Resource.Layout.recycler_view_item_blotter_order_rejected },
            { BlotterItemViewKind.PositionModified, Resource.Layout.recycler_view_item_blotter_position_modified },
            { BlotterItemViewKind.PositionClosed, Resource.Layout.recycler_view_item_blotter_position_closed },
            { BlotterItemViewKind.AccountCreated, Resource.Layout.recycler_view_item_blotter_account_created },
            { BlotterItemViewKind.Deposit, Resource.Layout.recycler_view_item_blotter_deposit },
            { BlotterItemViewKind.Withdrawal, Resource.Layout.recycler_view_item_blotter_withdrawal },
            { BlotterItemViewKind.CopyStrategy, Resource.Layout.recycler_view_item_blotter_copy_strategy },
            { BlotterItemViewKind.CopyReceivedCommissions, Resource.Layout.recycler_view_item_blotter_copy_received_commissions },
            { BlotterItemViewKind.CopyPaidCommissions, Resource.Layout.recycler_view_item_blotter_copy_paid_commissions },
            { BlotterItemViewKind.CopyFollowerStartedCreatedCopying, Resource.Layout.recycler_view_item_blotter_copy_follower_started_created_copying },
            { BlotterItemViewKind.CopyFollowerStoppedCopying, Resource.Layout.recycler_view_item_blotter_copy_follower_stopped_copying },
            { BlotterItemViewKind.CopyFollowerAddedFunds, Resource.Layout.recycler_view_item_blotter_copy_follower_added_funds },
            { BlotterItemViewKind.CopyFollowerWithdrewFunds, Resource.Layout.recycler_view_item_blotter_copy_follower_withdrew_funds },
            { BlotterItemViewKind.CopyFollowing, Resource.Layout.recycler_view_item_blotter_copy_following },
            { BlotterItemViewKind.FxStreetNews, Resource.Layout.recycler_view_item_blotter_fx_street_news },
            { BlotterItemViewKind.FxStreetNewsWithImage, Resource.Layout.recycler_view_item_blotter_fx_street_news_with_image },
        };

        /// <summary>
        /// Each holder looks up the views of the layout registered under the same kind above.
        /// </summary>
        protected override Dictionary<BlotterItemViewKind, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; } = new Dictionary<BlotterItemViewKind, ViewHolderFactory>
        {
            { BlotterItemViewKind.Unknown, (view, context) => new UnknownBlotterItemViewHolder(view, context) },
            { BlotterItemViewKind.PellaroLogin, (view, context) => new PellaroLoginItemViewHolder(view, context) },
            { BlotterItemViewKind.EconomicCalendar, (view, context) => new EconomicCalendarItemViewHolder(view, context) },
            { BlotterItemViewKind.Target, (view, context) => new TargetItemViewHolder(view, context) },
            { BlotterItemViewKind.Autochartist, (view, context) => new AutochartistItemViewHolder(view, context) },
            { BlotterItemViewKind.MarketOrderFilled, (view, context) => new MarketOrderFilledItemViewHolder(view, context) },
            { BlotterItemViewKind.PendingOrderFilled, (view, context) => new PendingOrderFilledItemViewHolder(view, context) },
            { BlotterItemViewKind.OrderRejected, (view, context) => new OrderRejectedItemViewHolder(view, context) },
            { BlotterItemViewKind.PositionModified, (view, context) => new PositionModifiedItemViewHolder(view, context) },
            { BlotterItemViewKind.PositionClosed, (view, context) => new PositionClosedItemViewHolder(view, context) },
            { BlotterItemViewKind.AccountCreated, (view, context) => new AccountCreatedItemViewHolder(view, context) },
            { BlotterItemViewKind.Deposit, (view, context) => new DepositItemViewHolder(view, context) },
            { BlotterItemViewKind.Withdrawal, (view, context) => new WithdrawalItemViewHolder(view, context) },
            { BlotterItemViewKind.CopyStrategy, (view, context) => new CopyStrategyItemViewHolder(view, context) },
            { BlotterItemViewKind.CopyReceivedCommissions, (view, context) => new CopyReceivedCommissionsItemViewHolder(view, context) },
            { BlotterItemViewKind.CopyPaidCommissions, (view, context) => new CopyPaidCommissionsItemViewHolder(view, context) },
            { BlotterItemViewKind.CopyFollowerStartedCreatedCopying, (view, context) => new CopyFollowerStartedCreatedCopyingItemsViewHolder(view, context) },
            { BlotterItemViewKind.CopyFollowerStoppedCopying, (view, context) => new CopyFollowerStoppedCopyingItemViewHolder(view, context) },
            { BlotterItemViewKind.CopyFollowerAddedFunds, (view, context) => new CopyFollowerAddedFundsItemViewHolder(view, context) },
            { BlotterItemViewKind.CopyFollowerWithdrewFunds, (view, context) => new CopyFollowerWithdrewFundsItemViewHolder(view, context) },
            { BlotterItemViewKind.CopyFollowing, (view, context) => new CopyFollowingStrategyProviderItemViewHolder(view, context) },
            { BlotterItemViewKind.FxStreetNews, (view, context) => new FxStreetNewsItemViewHolder(view, context) },
            { BlotterItemViewKind.FxStreetNewsWithImage, (view, context) => new FxStreetNewsItemWithImageViewHolder(view, context) },
        };
    }
}

/*
 * Maps each details-list view model to a view type number, then maps that number to a layout
 * resource and a view holder factory, so one recycler view can inflate and bind rows of mixed
 * kinds. GetItemViewType runs first for each item. The number it returns then drives both
 * GetItemLayoutId and GetViewHolderCreator, so all three methods must handle the same set of
 * numbers. Text items are split further by their TextStyleType. No row is clickable.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Common.Domain.Account;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Details;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Details
{
    public class InfoItemTemplateSelector : IExtendedTemplateSelector
    {
        #region Constants

        /// <summary>
        /// View type ids shared by the three methods below; each id must appear in every switch,
        /// and the values only need to be distinct from one another.
        /// </summary>
        private const int PlainTextViewType = 1;
        private const int EmptyViewType = 2;
        private const int PositionStatusViewType = 3;
        private const int DealStatusViewType = 4;
        private const int OffsetDealsViewType = 5;
        private const int TitleViewType = 6;
        private const int TextInfoWithProtectionViewType = 7;

        #endregion

        #region Methods

        public int GetItemLayoutId(int viewType)
        {
            switch (viewType)
            {
                // Plain and deal-status rows share one layout but get different holders in
                // GetViewHolderCreator, so the same views are bound in two different ways.
                case PlainTextViewType:
                case DealStatusViewType:
                    return Resource.Layout.view_holder_history_details_text_plain;
                case PositionStatusViewType:
                    return Resource.Layout.view_holder_history_details_text_position_status;
                case EmptyViewType:
                    return Resource.Layout.view_holder_history_details_empty;
                case OffsetDealsViewType:
                    return Resource.Layout.view_holder_history_details_offset_list;
                case TitleViewType:
                    return Resource.Layout.view_holder_history_title;
                case TextInfoWithProtectionViewType:
                    return Resource.Layout.view_holder_history_details_text_protection;

                default:
                    // An id that GetItemViewType never returns means the methods are out of step,
                    // and failing here surfaces that when the row is inflated.
                    throw new ArgumentOutOfRangeException(nameof(viewType),
                        $"Unexpected view type: {viewType}");
            }
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                // Plain and position-status rows share TextInfoItemViewHolder but use different
                // layouts, so both layouts must contain the two text views that holder looks up.
                case PlainTextViewType:
                case PositionStatusViewType:
                    return (itemView, context) => new TextInfoItemViewHolder(itemView, context);
                case DealStatusViewType:
                    return (view, context) => new DealStatusInfoItemViewHolder(view, context);
                case EmptyViewType:
                    return (view, context) => new InfoItemEmptyViewHolder(view, context);
                case OffsetDealsViewType:
                    return (view, context) => new OffsetListInfoItemViewHolder(view, context);
                case TitleViewType:
                    return (view, context) => new TitleItemViewHolder(view, context);
                case TextInfoWithProtectionViewType:
                    return (view, context) => new TextInfoWithProtectionViewHolder(view, context);

                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType),
                        $"Unexpected view type: {viewType}");
            }
        }

        /// <summary>
        /// No detail row reacts to taps, whatever its type.
        /// </summary>
        public bool IsClickable(int viewType) => false;

        /// <summary>
        /// The checks run in order and the first match wins. An object that implemented both
        /// ITextInfoItemViewModel and ITextInfoItemWithGuaranteedStopLossViewModel would be
        /// classified by its TextStyleType and would never reach the protection branch.
        /// </summary>
        public int GetItemViewType(object viewModel)
        {
            if (viewModel is ITextInfoItemViewModel textInfoItemViewModel)
            {
                switch (textInfoItemViewModel.TextStyleType)
                {
                    case InfoItemTextStyleType.Plain: return PlainTextViewType;
                    case InfoItemTextStyleType.PositionStatus: return PositionStatusViewType;
                    case InfoItemTextStyleType.DealStatus: return DealStatusViewType;

                    // Any other style value throws rather than falling back to some layout.
                    default:
                        throw new ArgumentOutOfRangeException(nameof(textInfoItemViewModel),
                            $"Uknown text style type: {textInfoItemViewModel.TextStyleType}");
                }
            }
            else if (viewModel is EmptyRowInfoItemViewModel)
            {
                return EmptyViewType;
            }
            else if (viewModel is IDealOffsetListInfoItemViewModel)
            {
                return OffsetDealsViewType;
            }
            else if (viewModel is ITitleItemViewModel)
            {
                return TitleViewType;
            }
            else if (viewModel is ITextInfoItemWithGuaranteedStopLossViewModel)
            {
                return TextInfoWithProtectionViewType;
            }
            else
            {
                // A null item fails every type test and ends here, with an empty type name in the
                // message.
                throw new ArgumentOutOfRangeException(nameof(viewModel),
                    "Unknown view model type: " + viewModel?.GetType().Name);
            }
        }

        #endregion
    }
}

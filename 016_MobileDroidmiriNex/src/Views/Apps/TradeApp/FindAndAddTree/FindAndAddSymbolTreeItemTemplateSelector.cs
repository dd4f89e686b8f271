/*
 * Maps each row of the symbol search tree to a view type, a layout and a view holder for an
 * extended recycler view. GetItemViewType sorts an item by the view model interface it implements
 * into one of three private codes. That code then picks the layout in GetItemLayoutId and the
 * holder factory in GetViewHolderCreator. Asset-class and category rows share one group holder but
 * get different layouts. An item outside the three interfaces throws, as does an unknown code in
 * either lookup, while IsClickable just returns false for such a code.
 */
using System;
using Android;
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree.Groups;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Common.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree
{
    public class FindAndAddSymbolTreeItemTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// These three codes are the only view types GetItemViewType returns; each must stay
        /// distinct and have a case in both lookup switches, or rows of that type throw when laid
        /// out.
        /// </summary>
        private const int LightSymbol = 1;
        private const int AssetClass = 2;
        private const int Category = 3;

        public int GetItemLayoutId(int viewType)
        {
            switch (viewType)
            {
                case LightSymbol: return Resource.Layout.FindAndAddSymbolTreeLightSymbolItem;
                case AssetClass: return Resource.Layout.FindAndAddSymbolTreeAssetClassItem;
                case Category: return Resource.Layout.FindAndAddSymbolTreeCategoryItem;
                default: throw new ArgumentOutOfRangeException(nameof(viewType), string.Format("Unsupported viewType: {0}", viewType));
            }
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case LightSymbol: return LightSymbolViewHolderFactory;
                case AssetClass:
                // Both group kinds fall through to the same SymbolGroupRecyclerViewHolder, so only
                // the layout chosen in GetItemLayoutId tells them apart.
                case Category:return GroupViewHolderFactory;
                default: throw new ArgumentOutOfRangeException(nameof(viewType), string.Format("Unsupported viewType: {0}", viewType));
            }
        }

        /// <summary>
        /// Every code this selector produces is clickable; the false branch is reached only for
        /// view types that come from somewhere else.
        /// </summary>
        public bool IsClickable(int viewType)
        {
            switch (viewType)
            {
                case LightSymbol:
                case AssetClass:
                case Category:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Checks run in the order light symbol, category, asset class, so an item implementing
        /// several of these interfaces takes the first match; for example, one that is both a
        /// category and an asset class is laid out as a category.
        /// </summary>
        public int GetItemViewType(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            if (item is ILightSymbolViewModel)
                return LightSymbol;

            if (item is ISymbolCategoryViewModel)
                return Category;
                
            if (item is IAssetClassViewModel)
                return AssetClass;

            throw new ArgumentOutOfRangeException(nameof(item), $"Unsupported item: {item} of type {item.GetType().Name}");
        }

        private static MvxRecyclerViewHolder LightSymbolViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new LightSymbolViewHolder(itemView, context);
        }

        private static MvxRecyclerViewHolder GroupViewHolderFactory(View itemView, IMvxAndroidBindingContext context)
        {
            return new SymbolGroupRecyclerViewHolder(itemView, context);
        }
    }
}

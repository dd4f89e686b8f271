/*
 * Deal details row that lists a deal's offsets under a header title. Each offset is shown in a
 * nested recycler view through DealDetailsOffsettedDealViewHolder. When there are no offsets, a
 * dash is shown in place of the list.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Views;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History;
using TextView = Android.Widget.TextView;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details
{
    public class OffsetListInfoItemViewHolder : BaseRecyclerViewHolder<IDealOffsetListInfoItemViewModel>
    {
        public OffsetListInfoItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IDealOffsetListInfoItemViewModel>, IDealOffsetListInfoItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var recyclerView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.OffsetsRecyclerView);

            recyclerView.SetViewHolderCreator((itemView, context) => new DealDetailsOffsettedDealViewHolder(itemView, context));

            // IsEmpty drives the nested list inverted and the dash directly, so exactly one of
            // them is visible.
            bindingSet.BindInvertedVisibility(recyclerView, model => model.IsEmpty);
            bindingSet.BindItemsSource(recyclerView, model => model.OffsetViewModels);

            bindingSet.BindVisibility(view.FindViewById<TextView>(Resource.Id.DashTextView),
                vm => vm.IsEmpty);
            bindingSet.BindText(view.FindViewById<TextView>(Resource.Id.TitleTextView),
                model => model.Header);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The dash is fixed text, so it is set once from the localized strings here rather
            // than through a binding.
            view.FindViewById<TextView>(Resource.Id.DashTextView).Text = MobileStrings.Dash;
        }
    }
}

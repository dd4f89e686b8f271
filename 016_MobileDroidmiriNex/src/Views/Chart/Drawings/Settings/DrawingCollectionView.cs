/*
 * Full-screen fragment that lists drawings in an expandable recycler view bound to the view
 * model's DrawingCollection. The list picks a holder for each item through
 * DrawingItemTemplateSelector and builds its footer as a plain MvxRecyclerViewHolder.
 */
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Drawings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingCollectionView : BaseFullScreenFragment<DrawingCollectionViewModel>
    {
        protected override int LayoutId => Resource.Layout.view_drawings_settings;

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<DrawingCollectionViewModel>, DrawingCollectionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var recyclerView = view.FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.recycler_view);
            // The template selector and footer creator are set before the items source is bound,
            // so both are in place when items arrive.
            recyclerView.ItemTemplateSelector = new DrawingItemTemplateSelector();
            recyclerView.SetFooterViewHolderCreator((itemView, context) => new MvxRecyclerViewHolder(itemView, context));
            bindingSet.BindExpandableItemsSource(recyclerView, vm => vm.DrawingCollection);
        }
    }

}

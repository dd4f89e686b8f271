/*
 * Followers tab fragment that inflates FollowersTabPage and drives an expandable, decorated
 * recycler list of brokers, parent accounts and followers. FollowersTemplateSelector picks each
 * row's layout and view holder. A separate header holder shows the column titles, and a progress
 * bar replaces the list while the view model is loading.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.CopyApp.Followers;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
    public class FollowersTabView : TabFragment<IFollowersTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.FollowersTabPage;

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseFragment<IFollowersTabViewModel>, IFollowersTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            SymbolsTreeDecoratedRecyclerView.ItemTemplateSelector = new FollowersTemplateSelector();
            SymbolsTreeDecoratedRecyclerView.SetHeaderViewHolderCreator(
                (itemView, context) => new FollowerHeaderRecyclerViewHolder(itemView, context));

            bindingSet.BindExpandableItemsSource(SymbolsTreeDecoratedRecyclerView,
                    vm => vm.BrokersExpandableCollection)
                .Bind(SymbolsTreeDecoratedRecyclerView).For(v => v.HeaderDataContext).To(vm => vm);

            // IsLoading true hides the list and shows the progress bar; false does the reverse.
            bindingSet.BindInvertedVisibility(SymbolsTreeDecoratedRecyclerView, vm => vm.IsLoading)
                .BindVisibility(SmallProgressBar, vm => vm.IsLoading);
        }

        private DecoratedExpandableRecyclerView SymbolsTreeDecoratedRecyclerView => FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.SymbolsTreeDecoratedRecyclerView);
        private SmallProgressBar SmallProgressBar => FindViewById<SmallProgressBar>(Resource.Id.ProgressBar);
    }
}

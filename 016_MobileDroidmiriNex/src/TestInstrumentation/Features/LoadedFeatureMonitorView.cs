/*
 * Shows the list of loaded features on a full-screen page: each item in the view model's Items is
 * drawn as a FeatureRecyclerViewHolder row in the layout's recycler view.
 */
using Android.Views;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.Features;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding;

namespace Mobile.Droid.miriNex.TestInstrumentation.Features
{
	public class LoadedFeatureMonitorView : BaseFullScreenFragment<ILoadedFeatureMonitorViewModel>
	{
		protected override int LayoutId => Resource.Layout.LoadedFeatureMonitorView;

		private DecoratedRecyclerView RecyclerView => this.FindViewById<DecoratedRecyclerView>(Resource.Id.FeatureMonitorView_RecyclerView);

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ILoadedFeatureMonitorViewModel>, ILoadedFeatureMonitorViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The holder factory is registered before ItemsSource is bound, so rows built for the
			// bound items use FeatureRecyclerViewHolder.
			RecyclerView.SetViewHolderCreator((itemView, context) => new FeatureRecyclerViewHolder(itemView, context));
			
			bindingSet.Bind(RecyclerView).For(v => v.ItemsSource).To(vm => vm.Items);
		}
	}
}

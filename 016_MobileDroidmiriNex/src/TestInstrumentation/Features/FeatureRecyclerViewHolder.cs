using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.Features;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.TestInstrumentation.Features
{
	/// <summary>
	/// Row holder for one loaded feature: its key, the type that first asked for it, and the
	/// customer type and feature key it serves.
	/// </summary>
	public class FeatureRecyclerViewHolder : BaseRecyclerViewHolder<ILoadedFeatureViewModel>
	{
		public FeatureRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		private TextView FeatureNameTextView => FindViewById<TextView>(Resource.Id.FeatureMonitorItemView_FeatureNameTextView);

		private TextView FirstRequestedTypeTitleTextView => FindViewById<TextView>(Resource.Id.FeatureMonitorItemView_FirstRequestedTypeTitleTextView);

		private TextView FirstRequestedTypeNameTextView => FindViewById<TextView>(Resource.Id.FeatureMonitorItemView_FirstRequestedTypeNameTextView);

		private TextView CustomerTypeTitleTextView => FindViewById<TextView>(Resource.Id.FeatureMonitorItemView_CustomerTypeTitleTextView);

		private TextView CustomerTypeNameTextView => FindViewById<TextView>(Resource.Id.FeatureMonitorItemView_CustomerTypeNameTextView);

		private TextView CustomerFeatureTitleTextView => FindViewById<TextView>(Resource.Id.FeatureMonitorItemView_CustomerFeatureTitleTextView);

		private TextView CustomerFeatureNameTextView => FindViewById<TextView>(Resource.Id.FeatureMonitorItemView_CustomerFeatureNameTextView);

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ILoadedFeatureViewModel>, ILoadedFeatureViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			// The feature view models never change, so each text is set once.
			bindingSet.BindText(FeatureNameTextView, model => model.FeatureKey, bindMode: MvxBindingMode.OneTime)
				.BindText(FirstRequestedTypeNameTextView, model => model.FirstRequestedType, bindMode: MvxBindingMode.OneTime)
				.BindText(CustomerTypeNameTextView, model => model.CustomerType, bindMode: MvxBindingMode.OneTime)
				.BindText(CustomerFeatureNameTextView, model => model.CustomerFeatureKey, bindMode: MvxBindingMode.OneTime);
		}

		/// <summary>
		/// Captions are fixed English strings, like the other test tool rows.
		/// </summary>
		protected override void Localize(View view)
		{
			base.Localize(view);
			FirstRequestedTypeTitleTextView.Text = "First requested by";
			CustomerTypeTitleTextView.Text = "Customer type";
			CustomerFeatureTitleTextView.Text = "Customer feature";
		}
	}
}

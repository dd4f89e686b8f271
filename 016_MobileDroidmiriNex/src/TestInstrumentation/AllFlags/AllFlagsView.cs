using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.TestTools;

namespace Mobile.Droid.miriNex.TestInstrumentation.AllFlags
{
	/// <summary>
	/// Test tool page that lists every country flag the app has, each with its country code, so a
	/// missing or wrong drawable shows at a glance.
	/// </summary>
	public class AllFlagsView : BaseFullScreenFragment<AllFlagsViewModel>
	{
		protected override int LayoutId => Resource.Layout.AllFlagsView;

		private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.AllFlagsView_RecyclerView);

		/// <summary>
		/// The codes come from CountryFlags itself, not from the view model, so the list always
		/// matches the flags the app ships.
		/// </summary>
		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();

			RecyclerView.ItemTemplateId = Resource.Layout.AllFlagsItemView;
			RecyclerView.SetViewHolderCreator((itemView, context) => new AllFlagsItemRecyclerViewHolder(itemView, context));
			RecyclerView.ItemsSource = CountryFlags.GetAllCountryCodes();
		}
	}
}

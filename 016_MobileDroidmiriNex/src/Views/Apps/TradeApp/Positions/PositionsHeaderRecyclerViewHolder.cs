/*
 * Fills the column captions of the positions header row when the view is localized. The symbol and
 * profit captions come from the broker-specific strings provider resolved through RootResolver,
 * while size, side, price and entry time come from LocalizedStrings.MobileStrings. Each caption is
 * written only if its TextView exists in the inflated layout, so layouts that leave out columns
 * are handled.
 */
using Android.Views;
using Android.Widget;
using Mobile.Domain.Application;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Localization;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
	public class PositionsHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IPositionsTabViewModel>
	{
		public PositionsHeaderRecyclerViewHolder(View itemView, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context) {}
		
		protected override void Localize(View view)
		{
			base.Localize(view);
			
			// The provider is resolved once for each Localize call, before any caption is set.
			var stringsProvider = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>();

			var symbol = view.FindViewById<TextView>(Resource.Id.position_header_symbol);
			if (symbol != null) symbol.Text = stringsProvider.Symbol;

			var size = view.FindViewById<TextView>(Resource.Id.position_header_size);
			if (size != null) size.Text = LocalizedStrings.MobileStrings.Size;

			var side = view.FindViewById<TextView>(Resource.Id.position_header_side);
			if (side != null) side.Text = LocalizedStrings.MobileStrings.Side;

			var profit = view.FindViewById<TextView>(Resource.Id.position_header_profit);
			if (profit != null) profit.Text = stringsProvider.PositionProfitTitle;

			// The variable named tpsl holds the price column header and receives the Price
			// caption.
			var tpsl = view.FindViewById<TextView>(Resource.Id.position_header_price);
			if (tpsl != null) tpsl.Text = LocalizedStrings.MobileStrings.Price;

			var entryTime = view.FindViewById<TextView>(Resource.Id.position_header_entry_time);
			if (entryTime != null) entryTime.Text = LocalizedStrings.MobileStrings.EntryTime;
		}
	}
}

/*
 * Shows the market hours card: a titled list of the symbol's trade sessions. CreateBindings
 * registers the row holder and binds TradeSessions as the list's items, and Localize sets the
 * title text.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Common.ViewModels.SymbolInfo;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
	[Register("ctrader.SymbolInfoMarketHoursCardView")]
	public class SymbolInfoMarketHoursCardView : BindableView<SymbolInfoMarketHoursCardView, ISymbolOverviewMarketHoursCardViewModel>
	{
		public SymbolInfoMarketHoursCardView(Context context) : base(context)
		{
		}

		public SymbolInfoMarketHoursCardView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		/// <summary>
		/// Layout resource that the base view inflates for this card.
		/// </summary>
		protected override int LayoutId => Resource.Layout.symbolInfoMarketHoursCardViewLayout;

		protected override void CreateBindings(
			MvxFluentBindingDescriptionSet<SymbolInfoMarketHoursCardView, ISymbolOverviewMarketHoursCardViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			
			var recyclerView = FindViewById<DecoratedRecyclerView>(Resource.Id.symbolMarketHoursContainer);
			// Each trade session is rendered by a SymbolInfoTradingIntervalItemViewHolderCreator
			// built from the row's inflated view and binding context.
			recyclerView.SetViewHolderCreator((itemView, context) =>
				new SymbolInfoTradingIntervalItemViewHolderCreator (itemView, context));
			
			bindingSet.BindItemsSource(recyclerView, model => model.TradeSessions);
		}

		protected override void Localize()
		{
			base.Localize();
			
			// The title is looked up by the titleView id inside this card's own layout.
			var titleView = FindViewById<TextView>(Resource.Id.titleView);
			titleView.Text = MobileStrings.SymbolQuickInfo_Market_Hours;
		}

	}
}

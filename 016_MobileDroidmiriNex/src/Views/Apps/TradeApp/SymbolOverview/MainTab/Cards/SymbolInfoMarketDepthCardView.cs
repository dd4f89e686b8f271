/*
 * Drives the market depth card. While trading is active it shows a short depth list and a button
 * to the full depth page. While trading is inactive it shows a market-closed group with the next
 * session's start and the time left until it. Two bound view properties, TradingIsActive and
 * CollectionIsEmpty, feed a shared refresh that decides whether the no-data message shows.
 * Localize sets the button, title, closed and no-data texts.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
	[Register("ctrader.SymbolInfoMarketDepthCardView")]
	public class SymbolInfoMarketDepthCardView : BindableView<SymbolInfoMarketDepthCardView, ISymbolOverviewMarketDepthCardViewModel>
	{
		/// <summary>
		/// Backing fields for the two bound properties; both hold false until the bindings set
		/// them.
		/// </summary>
		private bool _collectionIsEmpty;
		private bool _tradingIsActive;

		public SymbolInfoMarketDepthCardView(Context context) : base(context)
		{
		}

		public SymbolInfoMarketDepthCardView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected override int LayoutId => Resource.Layout.symbolInfoMarketDepthCardViewLayout;

		/// <summary>
		/// Each setter stores its value and then recomputes the no-data visibility from both flags,
		/// so the result is right whichever binding updates first.
		/// </summary>
		public bool TradingIsActive
		{
			get => _tradingIsActive;
			set
			{
				_tradingIsActive = value;
				RefreshNoAvailableDataTextViewVisibility();
			}
		}
		public bool CollectionIsEmpty
		{
			get => _collectionIsEmpty;
			set
			{
				_collectionIsEmpty = value;
				RefreshNoAvailableDataTextViewVisibility();
			}
		}

		protected override void CreateBindings(
			MvxFluentBindingDescriptionSet<SymbolInfoMarketDepthCardView, ISymbolOverviewMarketDepthCardViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			SymbolInfoMarketDepthRecyclerView.SetViewHolderCreator((itemView, context) =>
				new MarketDepthItemRecyclerViewHolder(itemView, context));

			bindingSet.BindClick(ToMarketDepthPageButton, vm => vm.NavigateToMarketDepthPageCommand);
			// The button and the list are bound to the trading-active flag. The market-closed
			// group binds the same flag through TrueToGoneFalseToVisibleConverter, so it is gone
			// while trading is active and visible otherwise.
			bindingSet.BindVisibility(ToMarketDepthPageButton, vm => vm.MarketDepthTradingAvailabilityViewModel.IsTradingActive);


			bindingSet.BindVisibility(SymbolInfoMarketDepthRecyclerView, vm => vm.MarketDepthTradingAvailabilityViewModel.IsTradingActive);
			bindingSet.BindItemsSource(SymbolInfoMarketDepthRecyclerView, vm => vm.CollectionViewModel.UIThreadCollection);

			bindingSet.BindVisibility(MarketIsClosedGroup, vm => vm.MarketDepthTradingAvailabilityViewModel.IsTradingActive,
				VisibilityConverter.TrueToGoneFalseToVisibleConverter);

			// These two bindings push view-model state into this view's own properties rather than
			// into a widget, and each update runs the no-data refresh.
			bindingSet.BindProperty(this, view => view.CollectionIsEmpty,
				viewModel => viewModel.CollectionViewModel.IsEmpty);
			bindingSet.BindProperty(this, view => view.TradingIsActive,
				viewModel => viewModel.MarketDepthTradingAvailabilityViewModel.IsTradingActive);
			// The doubled braces in the interpolated string leave a literal {0:dd/MM/yyyy
			// HH:mm:ss} after the localized prefix, so the session start is rendered as
			// day/month/year with 24-hour time.
			bindingSet.BindText(NextSessionDate, vm => vm.MarketDepthTradingAvailabilityViewModel.StartTimeOfNextSession,
				StringFormatConverter.Instance, $"{MobileStrings.MarketDepthView_NextSessionStartsOn} {{0:dd/MM/yyyy HH:mm:ss}}");
			bindingSet.BindText(TimeTillNextSession, vm => vm.MarketDepthTradingAvailabilityViewModel.TimeToNextOpenSession, TimeSpanToStringConverter.Instance);
		}

		void RefreshNoAvailableDataTextViewVisibility()
		{
			// The no-data text shows only when trading is active and the depth collection is
			// empty. For example, active with no rows shows it, but a closed market hides it even
			// if the list is empty, and the closed group is shown instead.
			NoAvailableData.Visibility = (CollectionIsEmpty && TradingIsActive).ToViewState();
		}
		protected override void Localize()
		{
			base.Localize();
			
			ToMarketDepthPageButton.Text = MobileStrings.SeeMore;
			Title.Text = MobileStrings.DepthOfMarketStandard;
			// Joins the market-closed sentence and the pending-order hint into one text, with two
			// spaces between them.
			MarketIsClosed.Text = $"{MobileStrings.Trading_TheMarketForThisSymbolIsClosed}  {MobileStrings.MarketDepthView_YouCanSetANewPendingOrder}";
			NoAvailableData.Text = MobileStrings.NoAvailableData;
		}

		#region Widgets
		DecoratedRecyclerView SymbolInfoMarketDepthRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.symbolInfoMarketDepthRecyclerView);
		Android.Widget.Button ToMarketDepthPageButton => FindViewById<Android.Widget.Button>(Resource.Id.symbolInfoSeeMoreMarketDepthButtonView);
		TextView Title => FindViewById<TextView>(Resource.Id.symbolInfoMarketDepthTitle);
		
		AndroidX.ConstraintLayout.Widget.Group MarketIsClosedGroup => FindViewById<AndroidX.ConstraintLayout.Widget.Group>(Resource.Id.marketIsClosedMarketDepthGroup);
		TextView MarketIsClosed => FindViewById<TextView>(Resource.Id.marketIsClosedMarketDepthView);
		TextView NextSessionDate => FindViewById<TextView>(Resource.Id.marketIsClosedMarketDepthNextSessionDate);
		TextView TimeTillNextSession => FindViewById<TextView>(Resource.Id.marketIsClosedMarketDepthTimeTillNextSession);
		
		TextView NoAvailableData => FindViewById<TextView>(Resource.Id.symbolInfoMarketDepthNoAvailableDataView);
		#endregion
	}
}

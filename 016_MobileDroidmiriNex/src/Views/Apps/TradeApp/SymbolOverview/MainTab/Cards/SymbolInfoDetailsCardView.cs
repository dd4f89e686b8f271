/*
 * Shows a symbol's details card: a list of property blocks, the symbol description and an inverted
 * bid/ask rate block. The rate block's visibility, values and colours follow the view model. The
 * base view inflates the layout named by LayoutId. CreateBindings wires the widgets to the view
 * model through a fluent binding set, and Localize fills the static titles from localized strings.
 * Each widget property calls FindViewById on every access, so widgets are looked up each time
 * rather than cached.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
	/// <summary>
	/// Register exposes the class to Android under the given Java name, which is the name layout
	/// XML uses to inflate it.
	/// </summary>
	[Register("ctrader.SymbolInfoDetailsCardView")]
	public class SymbolInfoDetailsCardView : BindableView<SymbolInfoDetailsCardView, ISymbolOverviewDetailsCardViewModel>
	{
		public SymbolInfoDetailsCardView(Context context) : base(context)
		{
		}

		/// <summary>
		/// Constructor used when the view is inflated from layout XML, which supplies the attribute
		/// set.
		/// </summary>
		public SymbolInfoDetailsCardView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected override int LayoutId => Resource.Layout.symbolInfoDetailsCardViewLayout;

		protected override void CreateBindings(
			MvxFluentBindingDescriptionSet<SymbolInfoDetailsCardView, ISymbolOverviewDetailsCardViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Each row of the property-block list is built as a SymbolInfoPropertyItemViewHolder
			// from the row's inflated view and binding context.
			SymbolInfoPropertyBlocksRecyclerView.SetViewHolderCreator((itemView, context) =>
				new SymbolInfoPropertyItemViewHolder(itemView, context));
			
			var recyclerView = SymbolInfoPropertyBlocksRecyclerView;

			bindingSet.BindItemsSource(recyclerView, model => model.PropertiesBlock);

			bindingSet.BindVisibility(InvertedRateView, vm => vm.IsInvertedRateVisible);
			
			bindingSet.BindText(BidTextView, vm => vm.InvertedRate.Bid.Value);
			// Bid and ask text colours are resource ids that TrendDirectionToColorConverter picks
			// from each side's trend direction, so the colour follows the direction the view model
			// reports.
			bindingSet.BindTextColorResourceId(BidTextView, vm => vm.InvertedRate.BidTrendDirection.Value, TrendDirectionToColorConverter.Instance);
			bindingSet.BindText(AskTextView, vm => vm.InvertedRate.Ask.Value);
			
			bindingSet.BindText(SymbolNameTextView, vm => vm.SymbolDescription);
			
			bindingSet.BindTextColorResourceId(AskTextView, vm => vm.InvertedRate.AskTrendDirection.Value, TrendDirectionToColorConverter.Instance);
		}

		protected override void Localize()
		{
			base.Localize();

			InvertedRateTitleTextView.Text = MobileStrings.SymbolQuickInfo_InvertedRate;
			InvertedBidTitleTextView.Text = MobileStrings.Bid;
			InvertedAskTitleTextView.Text = MobileStrings.Ask;
		}


		TextView InvertedRateTitleTextView => FindViewById<TextView>(Resource.Id.mostUsedSymbolsCardViewTitle);
		TextView InvertedBidTitleTextView => FindViewById<TextView>(Resource.Id.bidInstrumentCardView);
		TextView InvertedAskTitleTextView => FindViewById<TextView>(Resource.Id.askInstrumentCardView);
		LinearLayout InvertedRateView => FindViewById<LinearLayout>(Resource.Id.invertedRateSymbolView);
		TextView AskTextView => FindViewById<TextView>(Resource.Id.symbolDetailsViewAskBinding);
		TextView BidTextView => FindViewById<TextView>(Resource.Id.symbolDetailsViewBidBinding);
		DecoratedRecyclerView SymbolInfoPropertyBlocksRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.symbolProperties);
		TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.symbolDetailsViewSymbolNameBinding);
	}
}

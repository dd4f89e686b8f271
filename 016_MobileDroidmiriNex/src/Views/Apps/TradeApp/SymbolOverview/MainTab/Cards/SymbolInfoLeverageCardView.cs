/*
 * Builds the leverage card: a titled list of dynamic leverage tiers under a header row of column
 * titles, with one row per tier showing a volume and its leverage. The card view sets up the
 * list's header and item holders and binds the tier collection. The header holder only localizes
 * its two captions, while the item holder binds each tier's Volume and Leverage text.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Common.ViewModels.SymbolInfo;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using AndroidView = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
	[Register("ctrader.SymbolInfoLeverageCardView")]
	public class SymbolInfoLeverageCardView : BindableView<SymbolInfoLeverageCardView, ISymbolOverviewLeverageCardViewModel>
	{
		public SymbolInfoLeverageCardView(Context context) : base(context)
		{
		}

		public SymbolInfoLeverageCardView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected override int LayoutId => Resource.Layout.symbolInfoLeverageCardViewLayout;

		protected override void CreateBindings(
			MvxFluentBindingDescriptionSet<SymbolInfoLeverageCardView, ISymbolOverviewLeverageCardViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			
			var recyclerView = FindViewById<DecoratedRecyclerView>(Resource.Id.symbolInfoLeverageRecyclerView);
			// The header has no data of its own, so it gets an empty view model as its data
			// context and its holder only sets localized captions.
			recyclerView.HeaderDataContext = new MvxNullViewModel();
			recyclerView.SetHeaderViewHolderCreator((itemView, context) =>
				new SymbolInfoLeverageHeaderViewHolderCreator(itemView, context));

			// Tiers supplies the rows below the header, and each tier is shown by one
			// SymbolInfoLeverageItemViewHolderCreator.
			bindingSet.BindItemsSource(recyclerView, model => model.Tiers);
			
			recyclerView.SetViewHolderCreator((itemView, context) =>
				new SymbolInfoLeverageItemViewHolderCreator(itemView, context));
		}

		
		protected override void Localize()
		{
			base.Localize();

			// The card title is found through the layout's titleView id, the same id the market
			// hours card uses for its title.
			var leverageTitle = FindViewById<TextView>(Resource.Id.titleView);
			leverageTitle.Text = MobileStrings.Leverage;
		}
	}
	
	/// <summary>
	/// Header row holder that binds nothing and only fills the Volume and Leverage column captions
	/// when it is localized.
	/// </summary>
	public class SymbolInfoLeverageHeaderViewHolderCreator : BaseRecyclerViewHolder<IMvxViewModel>
	{
		public SymbolInfoLeverageHeaderViewHolderCreator(AndroidView itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		protected override void Localize(AndroidView view)
		{
			base.Localize(view);
			
			var volumeTitle = view.FindViewById<TextView>(Resource.Id.volumeTitle);
			volumeTitle.Text = MobileStrings.Volume;
			
			var leverageTitle = view.FindViewById<TextView>(Resource.Id.leverage);
			leverageTitle.Text = MobileStrings.Leverage;
		}

	}

	/// <summary>
	/// Row holder for one leverage tier; both texts are bound straight from the tier view model
	/// without converters.
	/// </summary>
	public class SymbolInfoLeverageItemViewHolderCreator : BaseRecyclerViewHolder<ISymbolDynamicLeverageTierViewModel>
	{
		public SymbolInfoLeverageItemViewHolderCreator(AndroidView itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		protected override void CreateBindings(AndroidView view,
			MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISymbolDynamicLeverageTierViewModel>, ISymbolDynamicLeverageTierViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindText(view.FindViewById<TextView>(Resource.Id.volume),
				model => model.Volume);
			
			bindingSet.BindText(view.FindViewById<TextView>(Resource.Id.leverageText),
				model => model.Leverage);
		}
	}
}

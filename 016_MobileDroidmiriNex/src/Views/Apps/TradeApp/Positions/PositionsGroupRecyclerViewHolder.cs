/*
 * Binds an aggregated position group row. A tap on the row toggles IsExpanded, and that flag
 * drives the expand icon's drawable, its opacity and the font family of the text views. Symbol,
 * size, side image, net profit and close button are always bound. Price and entry time are bound
 * only when the inflated layout contains those views, so one holder can serve layouts with or
 * without those columns.
 */
using Android.Views;
using Android.Widget;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
	public class PositionsGroupRecyclerViewHolder : BaseRecyclerViewHolder<IAggregatedPositionViewModel>
	{
		public PositionsGroupRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IAggregatedPositionViewModel>, IAggregatedPositionViewModel> bindingSet)
		{
			// The same IsExpanded value picks the icon drawable here and the icon's alpha just
			// below, each through its own converter.
			bindingSet.BindClick(view, vm => vm.ToggleIsExpandedCommand)
				.BindDrawableId(ExpandImageView, vm => vm.IsExpanded, IsExpandedToImageIdConverter.Instance);

			bindingSet.Bind(ExpandImageView).For(v => v.Alpha)
				.To(vm => vm.IsExpanded)
				.WithConversion(IsExpandedToOpacityConverter.Instance);

			bindingSet.BindText(AggregatedSymbolNameTextView, vm => vm.SymbolName);
			bindingSet.BindIsSelectedFontFamily(AggregatedSymbolNameTextView, vm => vm.IsExpanded);

			// The binding path goes through FormattedSize into its Value property.
			bindingSet.BindText(SizeTextView, vm => vm.FormattedSize.Value);
			bindingSet.BindIsSelectedFontFamily(SizeTextView, vm => vm.IsExpanded);


			bindingSet.BindImageResourceFromId(SideImageView, vm => vm.Side, TradeSideToImageIdConverter.Instance);

			bindingSet.BindText(ProfitTextView, vm => vm.NetProfit);
			// The text color is chosen from NetProfitSign and not from the profit text, with the
			// converter returning a color resource id.
			bindingSet.BindTextColorResourceId(ProfitTextView, vm => vm.NetProfitSign, ProfitSignToColorConverter.Instance);
			bindingSet.BindIsSelectedFontFamily(ProfitTextView, vm => vm.IsExpanded);

			// Each property access runs FindViewById again, and null here means the current layout
			// has no view with that id.
			if (PriceTextView != null)
			{
				bindingSet.BindText(PriceTextView, vm => vm.Price);
				bindingSet.BindIsSelectedFontFamily(PriceTextView, vm => vm.IsExpanded);
			}

			if(EntryTimeTextView != null)
			{
				// The pattern formats the time as hours and minutes followed by day, month and
				// four-digit year.
				bindingSet.BindText(EntryTimeTextView, vm => vm.EntryTime, ValueToFormattedStringOrDashConverter.Instance,  "{0:HH:mm dd.MM.yyyy}");
				bindingSet.BindIsSelectedFontFamily(EntryTimeTextView, vm => vm.IsExpanded);
			}

			// The close action is attached to an ImageView, not a Button, and runs the group's
			// CloseCommand.
			bindingSet.BindClick(CloseButtonImageView, vm => vm.CloseCommand);
		}

		private ImageView ExpandImageView => FindViewById<ImageView>(Resource.Id.positions_expand);

		private TextView AggregatedSymbolNameTextView => FindViewById<TextView>(Resource.Id.aggregated_position_symbol_name_text_view);

		private TextView SizeTextView => FindViewById<TextView>(Resource.Id.aggregated_position_size_text_view);
		private ImageView SideImageView => FindViewById<ImageView>(Resource.Id.position_trade_side_image_view);
		private TextView ProfitTextView => FindViewById<TextView>(Resource.Id.group_positions_profit_text_view);
		private TextView PriceTextView => FindViewById<TextView>(Resource.Id.group_positions_size_text_view);
		private TextView EntryTimeTextView => FindViewById<TextView>(Resource.Id.aggregated_position_entry_time_text_view);


		private ImageView CloseButtonImageView => FindViewById<ImageView>(Resource.Id.close_position_button);
		
	}
}

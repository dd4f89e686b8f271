/*
 * A full-screen chart fragment with the action bar hidden. It inflates its layout and, when the
 * view is created, paints the root black for the dark theme. It then binds the connection-status
 * strip, the separator, the back button, and the data contexts of the chart, tools-panel and sheet
 * child views. The theme provider is resolved lazily from the application resolver and cached for
 * later use. The child views are found by id on every access, so the bindings depend on the layout
 * containing each id.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart
{
	public sealed class FullScreenChartView : BaseFullScreenFragment<IFullScreenChartViewModel>
    {
		/// <summary>
		/// This field caches the provider resolved by ThemeProvider and stays null until the first
		/// access.
		/// </summary>
		private IApplicationThemeForUIThreadProvider _themeProvider;
		public override InflatePriority InflatePriority { get; set; } = InflatePriority.Normal;

		#region IBaseFragment

		protected override bool IsActionBarVisible => false;

		protected override int LayoutId => Resource.Layout.fragment_full_screen_chart;

		#endregion

		#region Private Properties

		/// <summary>
		/// The first access resolves the provider from the application resolver and stores it, and
		/// later accesses reuse the stored instance.
		/// </summary>
		private IApplicationThemeForUIThreadProvider ThemeProvider
			=> _themeProvider ?? (_themeProvider = Core.Framework.Extension.Application.Resolver.Instance.Resolve<IApplicationThemeForUIThreadProvider>());
		#endregion

		#region Base class overrides

		/// <summary>
		/// Set correct background color from <see cref="IApplicationThemeForUIThreadProvider">ThemeProvider</see> to root view.
		/// </summary>
		protected override View CreateView(LayoutInflater inflater)
		{
			// The base builds the view first, so the colour is set on the inflated root before it
			// is returned.
			var view = base.CreateView(inflater);

			TrySetBackgroundColorFromChartSettings(view);

			return view;
		}

		private void TrySetBackgroundColorFromChartSettings(View view)
		{
			var theme = ThemeProvider.Theme;
			// Only Dark has a case, so with any other theme the root keeps whatever background the
			// layout defines.
			switch (theme)
			{
				case Theme.Dark:
					view.SetBackgroundColor(ColorExtensions.ColorFromResourceId(Android.Resource.Color.Black));
					break;
			}
		}

		/// <summary>
		/// This override reports true whatever viewModel is passed.
		/// </summary>
		public override bool Prebind(IFullScreenChartViewModel viewModel)
		{
			return true;
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IFullScreenChartViewModel>, IFullScreenChartViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The same ConnectionStatusViewModel.Value drives both the message text and the
			// strip's visibility, each through its own converter, while the text and background
			// colours come from the chart colour configuration.
			bindingSet.BindText(ConnectionStateTextView, vm => vm.ConnectionStatusViewModel.Value, ConnectionStatusToMessageConverter.Instance)
						.BindTextColor(ConnectionStateTextView, vm => vm.ChartViewModel.ColorsViewModel.Configuration.ConnectionStatusPanelTextColor, PclColorToAndroidColorConverter.Instance)
						.BindVisibility(ConnectionStatusView, vm => vm.ConnectionStatusViewModel.Value, ConnectionStatusToVisibilityConverter.Instance)
						.BindBackgroundToPclColor(ConnectionStatusView, vm => vm.ChartViewModel.ColorsViewModel.Configuration.ConnectionStatusPanelBackgroundColor);

			// ProgressBar.IndeterminateTintList exists only from API 21 (Lollipop), so on older
			// devices the spinner keeps its default tint.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
			{
				bindingSet.Bind(ConnectionStateProgressView)
				.For(v => v.IndeterminateTintList)
				.To(vm => vm.ChartViewModel.ColorsViewModel.Configuration.ConnectionStatusPanelTextColor)
				.WithConversion(PclColorToColorStateListConverter.Instance);
			}

			// The separator's background resource is chosen from the chart theme by the converter.
			bindingSet.BindBackgroundResourceId(Separator, vm => vm.ChartViewModel.ColorsViewModel.Configuration.Theme, ChartThemeToToolsPanelSeparatorBackgroundConverter.Instance);

			// A tap on the back icon runs BackCommand, and the icon image follows the chart theme.
			bindingSet.BindClick(BackImageView, vm => vm.BackCommand)
						.BindImageResourceFromId(BackImageView, vm => vm.ChartViewModel.ColorsViewModel.Configuration.Theme, ChartThemeToBackButtonResourceIdConverter.Instance);

			// Each child view binds against its own sub-viewmodel of the fragment's viewmodel.
			bindingSet.BindDataContext(ChartView, vm => vm.ChartViewModel);
			bindingSet.BindDataContext(ChartToolsPanelView, vm => vm.ChartToolsPanelViewModel);
			bindingSet.BindDataContext(ChartSheetView, vm => vm.ChartSheetViewModel);
		}
		#endregion

		#region Private Properties

		/// <summary>
		/// These lookups run FindViewById on every access and are not cached.
		/// </summary>
		private View Separator
			=> FindViewById<View>(Resource.Id.separator);

		private ChartView ChartView
			=> FindViewById<ChartView>(Resource.Id.chart);

		private LinearLayout ConnectionStatusView
			=> FindViewById<LinearLayout>(Resource.Id.ui_color_panel);

		private TextView ConnectionStateTextView
			=> FindViewById<TextView>(Resource.Id.connection_state_text);

		private ProgressBar ConnectionStateProgressView
			=> FindViewById<ProgressBar>(Resource.Id.connection_state_refressing_progressbar);

		private ImageView BackImageView
			=> FindViewById<ImageView>(Resource.Id.back_icon);

		private ChartToolsPanelView ChartToolsPanelView
			=> FindViewById<ChartToolsPanelView>(Resource.Id.tools_panel);

		private ChartSheetView ChartSheetView
			=> FindViewById<ChartSheetView>(Resource.Id.chart_sheet);

		#endregion
	}
}

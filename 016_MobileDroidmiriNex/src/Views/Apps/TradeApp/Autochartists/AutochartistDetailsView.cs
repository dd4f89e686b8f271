using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists
{
	public class AutochartistDetailsView : BaseFullScreenFragment<IAutochartistDetailsViewModel>
	{
		protected override int LayoutId => Resource.Layout.autoChartists_details_view;

		/// <summary>
		/// Each view property is expression-bodied, so every access runs a new FindViewById lookup
		/// against the inflated layout. No field caches the result, so the ids used here must match
		/// ids in the layout named by LayoutId.
		/// </summary>
		private ImageView ImageView => FindViewById<ImageView>(Resource.Id.imageView);

		private TextView IntervalTitleTextView => FindViewById<TextView>(Resource.Id.intervalTitleTextView);

		private TextView IntervalTextView => FindViewById<TextView>(Resource.Id.intervalTextView);

		private TextView IdentifiedTimeTitleTextView => FindViewById<TextView>(Resource.Id.identifiedTimeTitleTextView);

		private TextView IdentifiedTimeTextView => FindViewById<TextView>(Resource.Id.identifiedTimeTextView);

		private TextView PatternTitleTextView => FindViewById<TextView>(Resource.Id.patternTitleTextView);

		private TextView PatternTextView => FindViewById<TextView>(Resource.Id.patternTextView);

		private TextView DirectionTitleTextView => FindViewById<TextView>(Resource.Id.directionTitleTextView);

		private TextView DirectionTextView => FindViewById<TextView>(Resource.Id.directionTextView);

		private ImageView DirectionImageView => FindViewById<ImageView>(Resource.Id.directionImageView);

		private TextView TrendChangeTitleTextView => FindViewById<TextView>(Resource.Id.trendChangeTitleTextView);

		private TextView TrendChangeTextView => FindViewById<TextView>(Resource.Id.trendChangeTextView);

		private TextView InitialTrendTitleTextView => FindViewById<TextView>(Resource.Id.initialTrendTitleTextView);

		/// <summary>
		/// Each scored metric (initial trend, uniformity, breakout, quality, clarity) has three
		/// views: a title, an "NA" label and a ProgressBarCanvasView. The bindings show exactly one
		/// of the NA label and the bar for each metric.
		/// </summary>
		private TextView InitialTrendNaTextView => FindViewById<TextView>(Resource.Id.initialTrendNaTextView);

		private ProgressBarCanvasView InitialTrendCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.initialTrendCanvasView);

		private TextView LengthTitleTextView => FindViewById<TextView>(Resource.Id.lengthTitleTextView);

		private TextView LengthTextView => FindViewById<TextView>(Resource.Id.lengthTextView);

		private TextView VolumeTitleTextView => FindViewById<TextView>(Resource.Id.volumeTitleTextView);

		private TextView VolumeTextView => FindViewById<TextView>(Resource.Id.volumeTextView);

		private TextView UniformityTitleTextView => FindViewById<TextView>(Resource.Id.uniformityTitleTextView);

		private TextView UniformityNaTextView => FindViewById<TextView>(Resource.Id.uniformityNaTextView);

		private ProgressBarCanvasView UniformityCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.uniformityCanvasView);

		private TextView BreakoutTitleTextView => FindViewById<TextView>(Resource.Id.breakoutTitleTextView);

		private TextView BreakoutNaTextView => FindViewById<TextView>(Resource.Id.breakoutNaTextView);

		private ProgressBarCanvasView BreakoutCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.breakoutCanvasView);

		private TextView QualityTitleTextView => FindViewById<TextView>(Resource.Id.qualityTitleTextView);

		private TextView QualityNaTextView => FindViewById<TextView>(Resource.Id.qualityNaTextView);

		private ProgressBarCanvasView QualityCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.qualityCanvasView);

		private TextView ClarityTitleTextView => FindViewById<TextView>(Resource.Id.clarityTitleTextView);

		private TextView ClarityNaTextView => FindViewById<TextView>(Resource.Id.clarityNaTextView);

		private ProgressBarCanvasView ClarityCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.clarityCanvasView);

		private TextView ForecastPriceTitleTextView => FindViewById<TextView>(Resource.Id.forecastPriceTitleTextView);

		private TextView ForecastPriceTextView => FindViewById<TextView>(Resource.Id.forecastPriceTextView);

		private TextView ResistanceLevelTitleTextView => FindViewById<TextView>(Resource.Id.resistanceLevelTitleTextView);

		private TextView ResistanceLevelTextView => FindViewById<TextView>(Resource.Id.resistanceLevelTextView);

		/// <summary>
		/// A ConstraintLayout Group, so a single visibility binding applies to every view the
		/// layout assigns to it. That binding uses IsKeyLevelAutochartist.
		/// </summary>
		private Group KeyLevelGroup => FindViewById<Group>(Resource.Id.keyLevelGroup);

		private TextView TimeSymmetryTitleTextView => FindViewById<TextView>(Resource.Id.timeSymmetryTitleTextView);

		private TextView TimeSymmetryTextView => FindViewById<TextView>(Resource.Id.timeSymmetryTextView);

		private TextView PriceSymmetryTitleTextView => FindViewById<TextView>(Resource.Id.priceSymmetryTitleTextView);

		private TextView PriceSymmetryTextView => FindViewById<TextView>(Resource.Id.priceSymmetryTextView);

		private TextView Target3TitleTextView => FindViewById<TextView>(Resource.Id.target3TitleTextView);

		private TextView Target3TextView => FindViewById<TextView>(Resource.Id.target3TextView);

		private TextView Target5TitleTextView => FindViewById<TextView>(Resource.Id.target5TitleTextView);

		private TextView Target5TextView => FindViewById<TextView>(Resource.Id.target5TextView);

		private TextView Target6TitleTextView => FindViewById<TextView>(Resource.Id.target6TitleTextView);

		private TextView Target6TextView => FindViewById<TextView>(Resource.Id.target6TextView);

		private TextView Target7TitleTextView => FindViewById<TextView>(Resource.Id.target7TitleTextView);

		private TextView Target7TextView => FindViewById<TextView>(Resource.Id.target7TextView);

		private TextView Target10TitleTextView => FindViewById<TextView>(Resource.Id.target10TitleTextView);

		private TextView Target10TextView => FindViewById<TextView>(Resource.Id.target10TextView);

		private TextView Target12TitleTextView => FindViewById<TextView>(Resource.Id.target12TitleTextView);

		private TextView Target12TextView => FindViewById<TextView>(Resource.Id.target12TextView);

		private TextView Target16TitleTextView => FindViewById<TextView>(Resource.Id.target16TitleTextView);

		private TextView Target16TextView => FindViewById<TextView>(Resource.Id.target16TextView);

		/// <summary>
		/// Also a ConstraintLayout Group, so every view the layout assigns to it is hidden or shown
		/// together. Its visibility comes from IsFibonacciAutochartist.
		/// </summary>
		private Group FibonacciGroup => FindViewById<Group>(Resource.Id.fibonacciGroup);

		private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.symbolNameTextView);

		private AutochartistTradeView AutochartistTradeView => FindViewById<AutochartistTradeView>(Resource.Id.autochartistTradeView);

		private TextView SourceTextView => FindViewById<TextView>(Resource.Id.sourceTextView);

		private ImageButton ShowCopyrightImageButton => FindViewById<ImageButton>(Resource.Id.showCopyrightImageButton);

		private TextView CopyrightTextView => FindViewById<TextView>(Resource.Id.copyrightTextView);

		/// <summary>
		/// The spinner and the scroll view below are bound to the same value with opposite
		/// converters. While AutochartistViewModel is null, only the spinner is visible; once it is
		/// set, only the content is visible.
		/// </summary>
		private SmallProgressBar SmallProgressBar => FindViewById<SmallProgressBar>(Resource.Id.smallProgressBar);

		private NestedScrollView NestedScrollView => FindViewById<NestedScrollView>(Resource.Id.nestedScrollView);

		/// <summary>
		/// Every binding path except SymbolName, ShowCopyright, AutochartistTradeViewModel and
		/// ShowCopyrightCommand goes through AutochartistViewModel. Those bindings therefore depend
		/// on that nested object, which is also what switches the loading spinner off.
		/// </summary>
		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IAutochartistDetailsViewModel>, IAutochartistDetailsViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The chart image arrives as a byte array from ImageViewModel.Image. The text bindings
			// take strings that the view model has already formatted. The one exception is the
			// interval, whose raw TimeFrame goes through TimeFrameToStringConverter. The two
			// section groups are bound straight to boolean properties, with null in the converter
			// argument.
			var bindableGroupSet = bindingSet.BindImageFromByteArray(ImageView, vm => vm.AutochartistViewModel.ImageViewModel.Image, null)
							   //Title
							   .BindText(IdentifiedTimeTextView, vm => vm.AutochartistViewModel.IdentifiedTimeString)
							   .BindText(PatternTextView, vm => vm.AutochartistViewModel.PatternString)
							   .BindText(DirectionTextView, vm => vm.AutochartistViewModel.DirectionString)
							   .BindText(TrendChangeTextView, vm => vm.AutochartistViewModel.TrendChangeString)
							   .BindText(IntervalTextView, vm => vm.AutochartistViewModel.TimeFrame, TimeFrameToStringConverter.Instance)
							   .BindText(LengthTextView, vm => vm.AutochartistViewModel.LengthString)
							   .BindText(VolumeTextView, vm => vm.AutochartistViewModel.VolumeIncreaseString)

							   //Key levels
							   .BindText(ForecastPriceTextView, vm => vm.AutochartistViewModel.PredictionPriceFromString)
							   .BindText(ResistanceLevelTextView, vm => vm.AutochartistViewModel.ResistanceLevelString)

							   //Fibonacci
							   .BindText(TimeSymmetryTextView, vm => vm.AutochartistViewModel.TimeSymmetryString)
							   .BindText(PriceSymmetryTextView, vm => vm.AutochartistViewModel.PriceSymmetryString)
							   .BindText(Target3TextView, vm => vm.AutochartistViewModel.Target3String)
							   .BindText(Target5TextView, vm => vm.AutochartistViewModel.Target5String)
							   .BindText(Target6TextView, vm => vm.AutochartistViewModel.Target6String)
							   .BindText(Target7TextView, vm => vm.AutochartistViewModel.Target7String)
							   .BindText(Target10TextView, vm => vm.AutochartistViewModel.Target10String)
							   .BindText(Target12TextView, vm => vm.AutochartistViewModel.Target12String)
							   .BindText(Target16TextView, vm => vm.AutochartistViewModel.Target16String)

							   .BindVisibility(DirectionImageView, vm => vm.AutochartistViewModel.Direction, NullToGoneNotNullToVisibleConverter.Instance)
							   .BindVisibility(KeyLevelGroup, vm => vm.AutochartistViewModel.IsKeyLevelAutochartist, null)
							   .BindVisibility(FibonacciGroup, vm => vm.AutochartistViewModel.IsFibonacciAutochartist, null);

			bindableGroupSet.BindVisibility(InitialTrendCanvasView, vm => vm.AutochartistViewModel.InitialTrend, NullToGoneNotNullToVisibleConverter.Instance)
					  .BindVisibility(UniformityCanvasView, vm => vm.AutochartistViewModel.Uniformity, NullToGoneNotNullToVisibleConverter.Instance)
					  .BindVisibility(BreakoutCanvasView, vm => vm.AutochartistViewModel.Breakout, NullToGoneNotNullToVisibleConverter.Instance)
					  .BindVisibility(QualityCanvasView, vm => vm.AutochartistViewModel.Quality, NullToGoneNotNullToVisibleConverter.Instance)
					  .BindVisibility(ClarityCanvasView, vm => vm.AutochartistViewModel.Clarity, NullToGoneNotNullToVisibleConverter.Instance)
					  .BindVisibility(CopyrightTextView, vm => vm.ShowCopyright, null)

					  .BindVisibility(InitialTrendNaTextView, vm => vm.AutochartistViewModel.InitialTrend, NullToVisibleNotNullToGoneConverter.Instance)
					  .BindVisibility(UniformityNaTextView, vm => vm.AutochartistViewModel.Uniformity, NullToVisibleNotNullToGoneConverter.Instance)
					  .BindVisibility(BreakoutNaTextView, vm => vm.AutochartistViewModel.Breakout, NullToVisibleNotNullToGoneConverter.Instance)
					  .BindVisibility(QualityNaTextView, vm => vm.AutochartistViewModel.Quality, NullToVisibleNotNullToGoneConverter.Instance)
					  .BindVisibility(ClarityNaTextView, vm => vm.AutochartistViewModel.Clarity, NullToVisibleNotNullToGoneConverter.Instance)

					  .BindVisibility(SmallProgressBar, vm => vm.AutochartistViewModel, NullToVisibleNotNullToGoneConverter.Instance)
					  .BindVisibility(NestedScrollView, vm => vm.AutochartistViewModel, NullToGoneNotNullToVisibleConverter.Instance)
					  .BindDrawableId(DirectionImageView, vm => vm.AutochartistViewModel.Direction, DirectionToImageConverter.Instance)

					  .BindProgressBarValue(InitialTrendCanvasView, vm => vm.AutochartistViewModel.InitialTrend)
					  .BindProgressBarValue(UniformityCanvasView, vm => vm.AutochartistViewModel.Uniformity)
					  .BindProgressBarValue(BreakoutCanvasView, vm => vm.AutochartistViewModel.Breakout)
					  .BindProgressBarValue(QualityCanvasView, vm => vm.AutochartistViewModel.Quality)
					  .BindProgressBarValue(ClarityCanvasView, vm => vm.AutochartistViewModel.Clarity)

					  .BindText(SymbolNameTextView, vm => vm.SymbolName)
					  .BindDataContext(AutochartistTradeView, vm => vm.AutochartistTradeViewModel)
					  .BindClick(ShowCopyrightImageButton, vm => vm.ShowCopyrightCommand);
		}

		protected override void Localize(View view)
		{
			base.Localize(view);

			//Title
			IntervalTitleTextView.Text = MobileStrings.Interval;
			IdentifiedTimeTitleTextView.Text = MobileStrings.IdentifiedTime;
			PatternTitleTextView.Text = MobileStrings.Pattern;
			DirectionTitleTextView.Text = MobileStrings.Direction;
			TrendChangeTitleTextView.Text = MobileStrings.TrendChange;
			// Titles for the bar-based metric rows are set here alongside the text rows. Their
			// values are shown by ProgressBarCanvasView or the NA label rather than by a bound
			// string.
			InitialTrendTitleTextView.Text = MobileStrings.InitialTrend;
			LengthTitleTextView.Text = MobileStrings.Length;
			VolumeTitleTextView.Text = MobileStrings.Volume;
			UniformityTitleTextView.Text = MobileStrings.Uniformity;
			BreakoutTitleTextView.Text = MobileStrings.Breakout;
			QualityTitleTextView.Text = MobileStrings.Quality;
			ClarityTitleTextView.Text = MobileStrings.Clarity;

			//Key levels
			ForecastPriceTitleTextView.Text = MobileStrings.ForecastPrice;
			ResistanceLevelTitleTextView.Text = MobileStrings.ResistanceLevel;

			//Fibonacci
			TimeSymmetryTitleTextView.Text = MobileStrings.TimeSymmetry;
			PriceSymmetryTitleTextView.Text = MobileStrings.PriceSymmetry;
			// MobileStrings.Target_0 is a composite format string, and each target title fills its
			// placeholder with a fixed ratio text. For example, Target3 gets "0.382" and Target16
			// gets "1.618". The ratios are passed as literal strings, so the current culture's
			// decimal separator never changes them.
			Target3TitleTextView.Text = string.Format(MobileStrings.Target_0, "0.382");
			Target5TitleTextView.Text = string.Format(MobileStrings.Target_0, "0.500");
			Target6TitleTextView.Text = string.Format(MobileStrings.Target_0, "0.618");
			Target7TitleTextView.Text = string.Format(MobileStrings.Target_0, "0.786");
			Target10TitleTextView.Text = string.Format(MobileStrings.Target_0, "1.000");
			Target12TitleTextView.Text = string.Format(MobileStrings.Target_0, "1.272");
			Target16TitleTextView.Text = string.Format(MobileStrings.Target_0, "1.618");

			//NA
			InitialTrendNaTextView.Text = MobileStrings.NA;
			UniformityNaTextView.Text = MobileStrings.NA;
			BreakoutNaTextView.Text = MobileStrings.NA;
			QualityNaTextView.Text = MobileStrings.NA;
			ClarityNaTextView.Text = MobileStrings.NA;

			SourceTextView.Text = MobileStrings.SourceAutochartist;
			CopyrightTextView.Text = MobileStrings.AutochartistDetailsCopyright;
		}
	}
}

/*
 * Displays one blotter entry reporting that a copy follower added funds, as a recycler row whose
 * body sits in a view stub. The preview step writes the title and time directly, while the full
 * body gets localized labels and fluent MvvmCross bindings to the item view model. Every view
 * accessor runs a new FindViewById lookup on each access instead of holding a reference. Most
 * callers dereference the result with !, so the matching ids must exist in the inflated layout or
 * a NullReferenceException follows.
 */
using System;
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Blotter.Items.Copy;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.ViewModels.Converters;
using Mobile.LocalizedStrings;
using Common.ViewModels.ValueSources;
using Mobile.Droid.miriNex.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy;

public class CopyFollowerAddedFundsItemViewHolder : RecyclerViewHolderWithViewStub<ICopyFollowerAddedFundsItemViewModel>
{
	#region construction

	public CopyFollowerAddedFundsItemViewHolder(View view, IMvxAndroidBindingContext context)
		: base(view, context)
	{
	}

	/// <summary>
	/// Id of the view stub that the base class uses for this row's body; it has to match the stub
	/// declared in the row layout.
	/// </summary>
	protected override int ViewStubResourceId { get; } = Resource.Id.Blotter_Item_CopyFollowerAddedFundsItem_ViewStub;

	#endregion

	#region public members

	/// <summary>
	/// Fills only the title and time. Both are also bound in CreateBindings, so the two paths show
	/// the same values.
	/// </summary>
	protected override void OnUpdatePreview(ICopyFollowerAddedFundsItemViewModel viewModel)
	{
		// Reads TimeViewModel.Value once here; the binding below keeps the text in step with later
		// changes.
		TitleTextView!.Text = viewModel.Title;
		TimeTextView!.Text = viewModel.TimeViewModel.Value;
	}

	protected override void Localize()
	{
		base.Localize();

		// The ROI caption is fixed text, while every other label comes from MobileStrings.
		RoiTextView!.Text = "ROI";
		InvestorTextView!.Text = MobileStrings.Investor;
		EnvironmentTextView!.Text = MobileStrings.Environment;
		AdditionalInvestmentTextView!.Text = MobileStrings.AdditionalInvestment;
		TotalLiveInvestedFundsTextView!.Text = MobileStrings.TotalLiveInvestedFunds;
		NavigateToStrategyButton!.Text = MobileStrings.GoToStrategy;
	}

	protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyFollowerAddedFundsItemViewModel>, ICopyFollowerAddedFundsItemViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);

		// RoiValueTextView gets two bindings from AllTimeTwroiRate: formatted text, and a colour
		// resource chosen by EquityToColorConverter. EnvironmentType drives both the icon and the
		// chart's IsLive flag. The environment value text comes from the separate
		// FollowerEnvironmentType property.
		bindingSet.BindBackgroundResourceId(IconView!, vm => vm.EnvironmentType, EnvironmentTypeToCopyImageIdConverter.Instance)
			.BindText(TitleTextView!, vm => vm.Title)
			.BindText(TimeTextView!, vm => vm.TimeViewModel.Value)
			.BindText(RoiValueTextView!, vm => vm.AllTimeTwroiRate, RoiValueInRateToFormattedStringConverter.Instance)
			.BindTextColorResourceId(RoiValueTextView!, vm => vm.AllTimeTwroiRate, EquityToColorConverter.Instance)
			.BindProperty(BlotterRoiChartCanvasView!, v => v.Rois, vm => vm.Rois)
			.BindProperty(BlotterRoiChartCanvasView!, v => v.IsLive, vm => vm.EnvironmentType, EnvironmentTypeToIsLiveConverter.Instance)
			.BindText(InvestorValueView!, vm => vm.InvestorNickname)
			.BindText(EnvironmentValueTextView!, vm => vm.FollowerEnvironmentType, EnvironmentTypeToTextConverter.Instance)
			.BindText(AdditionalInvestmentValueTextView!, vm => vm.AdditionalInvestment)
			.BindText(TotalLiveInvestedFundsValueTextView!, vm => vm.TotalLiveInvestedFunds)
			.BindClick(NavigateToStrategyButton!, vm => vm.ShowDetailsCommand);
	}

	public override void OnAttachedToWindow()
	{
		base.OnAttachedToWindow();

		// Asks for a fresh measure and layout of the ROI value each time the row is attached. The
		// ?. skips the call when the view is not found.
		RoiValueTextView?.RequestLayout();
	}

	#endregion

	#region views

	private ImageView? IconView => FindViewById<ImageView>(Resource.Id.Blotter_Item_CopyFollowerAddedFundsItem_Icon);

	private TextView? TitleTextView => FindViewById<TextView>(Resource.Id.Blotter_Item_CopyFollowerAddedFundsItem_Title);

	private TextView? TimeTextView => FindViewById<TextView>(Resource.Id.Blotter_Item_CopyFollowerAddedFundsItem_Time);

	private TextView? RoiTextView => FindTextViewById(Resource.Id.Blotter_Item_CopyFollowerAddedFundsItem_Roi);

	private TextView? RoiValueTextView => FindTextViewById(Resource.Id.Blotter_Item_CopyFollowerAddedFundsItem_RoiValue);

	private RoiChartCanvasView? BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.Blotter_Item_CopyFollowerAddedFundsItem_RoiChart);

	private TextView? InvestorTextView => FindTextViewById(Resource.Id.Blotter_Item_CopyFollowerAddedFundsItem_Investor_Label);

	private TextView? InvestorValueView => FindTextViewById(Resource.Id.Blotter_Item_CopyFollowerAddedFundsItem_Investor_Value);

	private TextView? EnvironmentTextView => FindTextViewById(Resource.Id.Blotter_Item_CopyFollowerAddedFundsItem_Environment_Label);

	private TextView? EnvironmentValueTextView => FindTextViewById(Resource.Id.Blotter_Item_CopyFollowerAddedFundsItem_Environment_Value);

	private TextView? AdditionalInvestmentTextView => FindTextViewById(Resource.Id.Blotter_Item_CopyFollowerAddedFundsItem_AdditionalInvestment_Label);

	private TextView? AdditionalInvestmentValueTextView => FindTextViewById(Resource.Id.Blotter_Item_CopyFollowerAddedFundsItem_AdditionalInvestment_Value);

	private TextView? TotalLiveInvestedFundsTextView => FindTextViewById(Resource.Id.Blotter_Item_CopyFollowerAddedFundsItem_TotalLiveInvestedFunds_Label);

	private TextView? TotalLiveInvestedFundsValueTextView => FindTextViewById(Resource.Id.Blotter_Item_CopyFollowerAddedFundsItem_TotalLiveInvestedFunds_Value);

	private Button? NavigateToStrategyButton => FindViewById<Button>(Resource.Id.Blotter_Item_CopyFollowerAddedFundsItem_NavigateToStrategy_Button);

	/// <summary>
	/// Shorthand for the TextView accessors; like FindViewById, it returns null when the id is not
	/// present.
	/// </summary>
	private TextView? FindTextViewById(int id) => FindViewById<TextView>(id);

	#endregion
}

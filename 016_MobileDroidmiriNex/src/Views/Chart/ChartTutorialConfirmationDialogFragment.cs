/*
 * Dialog fragment for the chart tutorial prompt. It binds the no-thanks, later and start buttons
 * to the matching view model commands, and sets the title, body text and button captions from
 * localized mobile strings after the base setup. The base class handles inflation of the layout
 * named by LayoutId.
 */
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Dialogs;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public sealed class ChartTutorialConfirmationDialogFragment : BaseDialogFragment<IChartTutorialConfirmationDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.ctrader_dialog_chart_tutorial_confirmation;

        /// <summary>
        /// The base bindings are created first, then the three click bindings are chained onto the
        /// same binding set.
        /// </summary>
        protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<IChartTutorialConfirmationDialogFragmentViewModel>, IChartTutorialConfirmationDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindClick(NoThanksButton, vm => vm.NoThanksCommand)
                      .BindClick(LaterButton, vm => vm.LaterCommand)
                      .BindClick(StartButton, vm => vm.StartCommand);
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);

            TitleTextView.Text = LocalizedStrings.MobileStrings.ImprovedChartPanel;
            ContentTextView.Text = LocalizedStrings.MobileStrings.NewFeaturesHaveBeenAddedFindOutHowToUseThem;

            NoThanksButton.Text = LocalizedStrings.MobileStrings.NoThanks;
            LaterButton.Text = LocalizedStrings.MobileStrings.Later;
            StartButton.Text = LocalizedStrings.MobileStrings.Start;
        }

        /// <summary>
        /// These properties hold no references: each read looks the view up by id again.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.title);
        private TextView ContentTextView => FindViewById<TextView>(Resource.Id.content);
        private Button LaterButton => FindViewById<Button>(Resource.Id.later_button);
        private Button NoThanksButton => FindViewById<Button>(Resource.Id.no_thanks_button);
        private Button StartButton => FindViewById<Button>(Resource.Id.start_button);
    }
}

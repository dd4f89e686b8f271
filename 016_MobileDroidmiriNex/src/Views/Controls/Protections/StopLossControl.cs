/*
 * Stop-loss controls built on the pips layout. The generic StopLossControlBase adds a trailing
 * stop-loss checkbox and a trigger-side spinner to the inherited enabled flag and pips input.
 * StopLossControl is the concrete view registered for layouts. When the layout is ready, the base
 * reveals the additional properties container. Bindings then attach the checkbox and spinner to
 * the view model, and localization labels them after the inherited header and hint are set.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain.Trading.Protection;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Domain.Application;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    /// <summary>
    /// The registered Java name is what layouts use to inflate this view, so changing it breaks
    /// those references.
    /// </summary>
    [Register("mobile.droid.ctrader.views.controls.StopLossControl")]
    public class StopLossControl : StopLossControlBase<StopLossControl, IStopLossViewModel>
    {
        public StopLossControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
    
    /// <summary>
    /// Kept generic so that derived controls can bind their own view type and a narrower stop-loss
    /// view model.
    /// </summary>
    public class StopLossControlBase<TView, TViewModel> : ProtectionControl<TView, TViewModel>
        where TView : StopLossControlBase<TView, TViewModel>
        where TViewModel : class, IStopLossViewModel
    {
        /// <summary>
        /// Supplies the abstract Header that ProtectionControlBase uses to label the enable
        /// checkbox.
        /// </summary>
        protected override string Header { get; } = MobileStrings.StopLoss;

        private Controls.Spinner.BindableSpinner TriggerSideSpinner => FindViewById<Controls.Spinner.BindableSpinner>(Resource.Id.triggerSideSpinner);
        
        private CheckBox TrailingStopLossCheckBox => FindViewById<CheckBox>(Resource.Id.trailingStopLossCheckBox);
        
        private TextView TriggerSideHint => FindViewById<TextView>(Resource.Id.triggerSideHint);
        
        private View AdditionalPropertiesContainer => FindViewById(Resource.Id.additionalControlPropertiesContainer);

        // Constructors
        public StopLossControlBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
        
        // Lifecycle methods
        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            // Set after the base setup, so every control of this family shows the additional
            // properties area.
            AdditionalPropertiesContainer.Visibility = ViewStates.Visible;
        }
        
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // Binds the trailing checkbox to IsTrailingStopLoss, independent of the inherited
            // IsEnabled binding.
            bindingSet.BindChecked(TrailingStopLossCheckBox, vm => vm.IsTrailingStopLoss);
            
            // Items come from TriggerMethods and the selection from SelectedTriggerMethod. The
            // last argument is passed as null.
            bindingSet.BindSpinner(TriggerSideSpinner,
                vm => vm.TriggerMethods,
                vm => vm.SelectedTriggerMethod,
                null);

            // Runs after BindSpinner and relies on the spinner already having an adapter. Each
            // item shows its Title as plain text.
            TriggerSideSpinner.Adapter.SetPlainTextItemView<IListOptionViewModelWithValue<OrderTriggerMethod>>(wrapper => wrapper.Title);
        }

        protected override void Localize()
        {
            base.Localize();

            // Runs after base.Localize, which has already set the pips hint and the Header label.
            TrailingStopLossCheckBox.Text = MobileStrings.TrailingStopLoss;
            TriggerSideHint.Text = MobileStrings.TriggerSide;
        }
    }
}

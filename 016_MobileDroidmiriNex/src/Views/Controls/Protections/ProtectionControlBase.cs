/*
 * Shared base for protection views bound to an IProtectionViewModel. It binds a checkbox to the
 * enabled flag and shows the content area only while that flag is on. It binds the numeric pips
 * input with validation and a default value. Localization fills the hint from broker-specific
 * strings and labels the checkbox with the header each subclass supplies. Child views are looked
 * up by resource id on every property access, so they can only be found once the layout has been
 * inflated.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Domain.Application;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    public abstract class ProtectionControlBase<TView, TViewModel> : BindableView<TView, TViewModel>
        where TView : ProtectionControlBase<TView, TViewModel>
        where TViewModel : class, IProtectionViewModel
    {
        /// <summary>
        /// Not cached. FindViewById runs on each access and returns null if the inflated layout
        /// lacks the id.
        /// </summary>
        private View Content => FindViewById(Resource.Id.content);

        protected CheckBox IsEnabledCheckBox => FindViewById<CheckBox>(Resource.Id.isEnableCheckBox);
        
        private IncrementableNumericControl IncrementableNumericControl => FindViewById<IncrementableNumericControl>(Resource.Id.incrementableNumericControl);

        private TextView EditTextHint => FindViewById<TextView>(Resource.Id.editTextHint);

        /// <summary>
        /// Abstract, so every concrete subclass must supply the checkbox label that Localize uses.
        /// </summary>
        protected abstract string Header { get; }

        protected ProtectionControlBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
        
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // Content visibility and the checkbox both use IsEnabled, so the pips input is hidden
            // whenever the flag is off.
            bindingSet.BindVisibility(Content, vm => vm.IsEnabled);
            bindingSet.BindChecked(IsEnabledCheckBox, vm => vm.IsEnabled);
            // Validation is keyed by the PipsValue property name, so errors for that property
            // attach to the numeric control. Its DefaultValue is bound from PipsDefaultValue on
            // the same control.
            bindingSet.BindWithValidation(IncrementableNumericControl, nameof(IProtectionViewModel.PipsValue), vm => vm.PipsValue)
                .BindProperty(IncrementableNumericControl, v => v.DefaultValue, vm => vm.PipsDefaultValue);
        }

        protected override void Localize()
        {
            base.Localize();
            
            // Resolved from the root container on each Localize call.
            var brokerInfo = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>();
            EditTextHint.Text = brokerInfo.PipsInPlural;
            // The label comes from the subclass's Header.
            IsEnabledCheckBox.Text = Header;
        }
    }
}

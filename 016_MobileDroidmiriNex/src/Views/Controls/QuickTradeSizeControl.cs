/*
 * Size control variant for quick trading that aligns text to the end side from the gravity service
 * and hides error messages. The size values label is set once in Prebind on both the title text
 * view and the editable spinner, and is bound to the spinner for later changes.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Exceptions;
using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.SizeControl;
using Mobile.ViewModels.Controls.SizeControl;

namespace Mobile.Droid.miriNex.Views.Controls {
    [Register("ctrader.QuickTradeSizeControl")]
    public class QuickTradeSizeControl : SizeControl.SizeControl {
        private bool _allowEdit;

        public QuickTradeSizeControl(Context context, IAttributeSet attributeSet) : base(context, attributeSet) {}

        public bool AllowEdit {
            get => _allowEdit;
            [UsedImplicitly]
            set {
                _allowEdit = value;
                // Forwarded to the spinner each time it is set; the field keeps the last value for
                // the getter.
                EditableBindableSpinner.NotNull().AllowEdit = _allowEdit;
            }
        }

        protected override GravityFlags TextHorizontalGravity => GravityService.GravityEnd;
        protected override bool IsErrorMessageHidden => true;
        private TextView EditableSpinnerLabel => FindViewById<TextView>(Resource.Id.titleTextView);

        /// <summary>
        /// Sets both labels directly from the view model before any binding exists, then returns
        /// true.
        /// </summary>
        public override bool Prebind(ISizeViewModel viewModel) {
            base.Prebind(viewModel);
            EditableSpinnerLabel.Text = viewModel.SizeValuesViewModel.Label;
            EditableBindableSpinner.LabelText = viewModel.SizeValuesViewModel.Label;
            return true;
        }

        protected override void OnLayoutReady() {
            base.OnLayoutReady();
            // After the base layout step, the spinner keeps its item source while the picker is
            // shown, and its disabled look is turned off.
            EditableBindableSpinner.HoldItemSourceOnPickerVisible = true;
            EditableBindableSpinner.TurnOffDisabledState();
        }

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<SizeControl.SizeControl,
            ISizeViewModel> bindingSet) {
            base.CreateBindings(bindingSet);

            bindingSet
                .Bind(EditableBindableSpinner)
                .For(v => v.LabelText)
                .To(vm => vm.SizeValuesViewModel.Label);
        }
    }
}

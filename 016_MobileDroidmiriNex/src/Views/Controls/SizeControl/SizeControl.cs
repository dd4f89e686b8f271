/*
 * A size-entry control bound to ISizeViewModel. It is built around an editable spinner, which
 * accepts a typed decimal or a choice from predefined values. Prebind pushes the gravity, LTR
 * direction, initial text and items onto the spinner. CreateBindings then keeps the text with its
 * validation errors, the items and the item-blurring mode in sync with the view model. The spinner
 * is looked up lazily and gets its input filters on first access. Subclasses can override the text
 * gravity and whether the error message is hidden.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using AndroidX.AppCompat.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Validation;
using GravityFlags = Android.Views.GravityFlags;

namespace Mobile.Droid.miriNex.Views.Controls.SizeControl
{
    [Register("ctrader.SizeControl")]
    public class SizeControl : BindableView<SizeControl, ISizeViewModel>
    {
        /// <summary>
        /// Passed to InputFilterLengthFilter, which counts characters, so the decimal separator
        /// counts too. For example, "123456789.1234" is 14 characters and is accepted, but one more
        /// character is rejected.
        /// </summary>
        private const int MaxTotalDigitsConstraint = 14;
        private bool _blurTextItemsInsideEditableBindableSpinnerIfDisabled;
        private ILtrControlsGravityService _ltrControlsGravityService;
        private SizeEditableBindableSpinner _editableBindableSpinner;

        #region Constructors

        public SizeControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        #endregion

        #region Properties

        protected override int LayoutId => Resource.Layout.control_size;
        protected virtual GravityFlags TextHorizontalGravity => GravityService.GravityStart;
        /// <summary>
        /// Resolved from the container on first use and cached in the field after that.
        /// </summary>
        protected ILtrControlsGravityService GravityService => _ltrControlsGravityService ??= RootResolver.Instance.Resolve<ILtrControlsGravityService>();

        protected virtual bool IsErrorMessageHidden => false;

        /// <summary>
        /// When true, item views also take their disabled appearance from IsDisabled. When false,
        /// they show only DisplayValue. Every set rebuilds the adapter's item view, even if the
        /// value has not changed.
        /// </summary>
        public bool BlurTextItemsInsideEditableBindableSpinnerIfDisabled
        {
            get => _blurTextItemsInsideEditableBindableSpinnerIfDisabled;
            set
            {
                _blurTextItemsInsideEditableBindableSpinnerIfDisabled = value;

                if (_blurTextItemsInsideEditableBindableSpinnerIfDisabled)
                {
                    EditableBindableSpinner?.Adapter.SetPlainTextItemView<SizeControlItem>(item => item.DisplayValue, item => item.IsDisabled);
                }
                else
                {
                    EditableBindableSpinner?.Adapter.SetPlainTextItemView<SizeControlItem>(item => item.DisplayValue);
                }
            }
        }

        #endregion

        #region Methods

        public override bool Prebind(ISizeViewModel viewModel)
        {
            base.Prebind(viewModel);

            // Uses the same inversion as the IsLimitedRiskAccount binding: limited-risk accounts
            // get items without blurring.
            BlurTextItemsInsideEditableBindableSpinnerIfDisabled = !viewModel.IsLimitedRiskAccount;

            EditableBindableSpinner.TextHorizontalGravity = TextHorizontalGravity;
            EditableBindableSpinner.TextDirection = TextDirection.Ltr;
            // The initial text uses the same decimal converter as the text binding, so the first
            // display matches later updates.
            EditableBindableSpinner.Text = DecimalToStringConverter.Convert(viewModel.SizeValuesViewModel.Value);

            EditableBindableSpinner.ItemsSource = viewModel.SizeValuesViewModel.PredefinedValues.Value;
            return true;
        }

        #endregion

        #region Binding

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SizeControl, ISizeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The "Value" key in Errors matches the bound property, so validation messages for
            // Value appear on the spinner.
            bindingSet.BindTextWithValidation(EditableBindableSpinner, vm => vm.SizeValuesViewModel.Value, vm => vm.SizeValuesViewModel.Errors["Value"], DecimalToStringConverter.Instance, null, IsErrorMessageHidden);
            bindingSet.BindItemsSource(EditableBindableSpinner, vm => vm.SizeValuesViewModel.PredefinedValues.Value);
            // InvertedBooleanConverter keeps this binding consistent with the assignment in
            // Prebind.
            bindingSet.BindProperty(this, v => v.BlurTextItemsInsideEditableBindableSpinnerIfDisabled, vm => vm.IsLimitedRiskAccount, InvertedBooleanConverter.Instance);
        }

        #endregion

        protected SizeEditableBindableSpinner EditableBindableSpinner
        {
            get
            {
                // The view is cached only once found. If it is not found, null is not cached, and
                // the lookup runs again on the next access.
                if (_editableBindableSpinner != null)
                {
                    return _editableBindableSpinner;
                }

                _editableBindableSpinner = FindViewById<SizeEditableBindableSpinner>(Resource.Id.sizeSpinner);
                // The filters are set once, when the view is first found. The decimal filter
                // limits the digits after the dot to the shared constant, and the length filter
                // limits the total number of characters.
                _editableBindableSpinner?.SetFilters(new IInputFilter[] { new DecimalInputFilter(Common.Domain.Constants.MaxDigitsAfterDotConstraint), new InputFilterLengthFilter(MaxTotalDigitsConstraint) });

                return _editableBindableSpinner;
            }
        }
    }
}

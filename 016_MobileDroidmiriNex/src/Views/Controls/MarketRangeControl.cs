/*
 * Market range editor with two parts: a checkbox that turns the range on, and a numeric value with
 * minimum and maximum limits that is shown only while the range is on. Child views are found
 * lazily and cached in fields. Prebind writes the view model's value, flag and visibility straight
 * into them. CreateBindings then keeps the value, the limits, the checkbox and the group's
 * visibility bound to the view model.
 */
using AndroidX.ConstraintLayout.Widget;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mobile.droid.ctrader.views.controls.MarketRangeControl")]
    public class MarketRangeControl : BindableView<MarketRangeControl, IMarketRangeViewModel>
    {
        #region Fields

        private IncrementableNumericControl _incrementableNumericControl;
        private CheckBox _marketRangeCheckBox;
        private TextView _pipsTextView;
        private Group _marketRangeContent;

        #endregion Fields

        #region Ctor

        public MarketRangeControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        #endregion Ctor

        #region Constants

        protected override int LayoutId => Resource.Layout.view_single_entity_market_range;

        private IncrementableNumericControl ValueControl
        {
            get
            {
                // Each lookup runs on first access and its result is cached. A null result is not
                // kept, so the lookup repeats until the view exists.
                if (_incrementableNumericControl == null)
                {
                    _incrementableNumericControl =
                        FindViewById<IncrementableNumericControl>(Resource.Id.nc_market_range_value);
                }

                return _incrementableNumericControl;
            }
        }

        private CheckBox IsEnabledCheckBox
        {
            get
            {
                if (_marketRangeCheckBox == null)
                {
                    _marketRangeCheckBox = FindViewById<CheckBox>(Resource.Id.cb_market_range_enabled);
                }

                return _marketRangeCheckBox;
            }
        }

        private TextView PipsTextView
        {
            get
            {
                if (_pipsTextView == null)
                {
                    _pipsTextView = FindViewById<TextView>(Resource.Id.tv_market_range_value);
                }

                return _pipsTextView;
            }
        }

        /// <summary>
        /// Uses the same lazy caching as the properties above, written with ??.
        /// </summary>
        private Group Content => _marketRangeContent ?? (_marketRangeContent =
                                  FindViewById<Group>(Resource.Id.ll_market_range_group));

        #endregion Constants

        #region Methods

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<MarketRangeControl, IMarketRangeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
               .BindWithValidation(ValueControl, nameof(ValueControl.Value), vm => vm.Value)
               .BindProperty(ValueControl, nameof(ValueControl.MinValue), model => model.MinValue)
               .BindProperty(ValueControl, nameof(ValueControl.MaxValue), model => model.MaxValue);

            bindingSet.BindChecked(IsEnabledCheckBox, vm => vm.IsEnabled);

            // Content is a ConstraintLayout Group, so its visibility applies to every view the
            // group references.
            bindingSet.BindVisibility(Content, vm => vm.IsEnabled);
        }

        protected override void Localize()
        {
            base.Localize();
            IsEnabledCheckBox.Text = MobileStrings.MarketRange;
            // The plural word for pips is resolved from the root resolver on each Localize call
            // rather than being held by the control.
            PipsTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().PipsInPlural;
        }

        public override bool Prebind(IMarketRangeViewModel viewModel)
        {
            base.Prebind(viewModel);

            // Prebind sets the initial value, checkbox state and group visibility directly from
            // the view model.
            ValueControl.Value = viewModel.Value;
            IsEnabledCheckBox.Checked = viewModel.IsEnabled;
            // IsEnabled goes through the true-to-visible, false-to-gone converter before the cast
            // to ViewStates.
            Content.Visibility = (ViewStates)VisibilityConverter.TrueToVisibleFalseToGoneConverter.Convert(viewModel.IsEnabled, typeof(bool), null, System.Globalization.CultureInfo.CurrentCulture);

            return true;
        }

        #endregion Methods
    }
}

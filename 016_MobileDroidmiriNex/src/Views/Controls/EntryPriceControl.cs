/*
 * Entry price editor for an order form, bound to an entry price view model. Prebind copies the
 * view model's current values into the child views, then CreateBindings binds four things: the
 * price field, with validation and a pip-size step; the distance label; the trigger method
 * spinner; and the trigger side container's visibility. Trigger side visibility has two writers,
 * the ShowTriggerSide property and the HasTriggerSide binding, so whichever runs last decides.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain.Trading.Protection;
using Core.Framework.Extension.Extensions;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mobile.droid.ctrader.views.controls.EntryPriceControl")]
    public sealed class EntryPriceControl : BindableView<EntryPriceControl, IEntryPriceViewModel>
    {
        #region Fields

        private bool _showTriggerSide;

        private BindableSpinner _bindableSpinner;

        #endregion Fields

        #region Ctor

        public EntryPriceControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        #endregion Ctor

        #region Constants

        public override InflatePriority InflatePriority => InflatePriority.High;

        private BindableSpinner BindableSpinner
        {
            get
            {
                // The first access finds the spinner, caches it and sets its adapter to show each
                // option's Title, so this item setup runs only once. The layout must already be
                // inflated, because a null lookup would fail at the Adapter call.
                if (_bindableSpinner == null)
                {
                    _bindableSpinner = FindViewById<BindableSpinner>(Resource.Id.bs_protection_trigger);
                    var adapter = _bindableSpinner.Adapter;
                    adapter.SetPlainTextItemView<IListOptionViewModelWithValue<OrderTriggerMethod>>(wrapper => wrapper.Title);
                }

                return _bindableSpinner;
            }
        }

        /// <summary>
        /// Unlike the spinner, these views are looked up again on every access.
        /// </summary>
        private IncrementableNumericControl PriceNumericControl =>
            FindViewById<IncrementableNumericControl>(Resource.Id.nc_entry_price);

        private TextView DistanceTextView => FindViewById<TextView>(Resource.Id.tv_distance);

        private TextView DistanceValueTextView => FindViewById<TextView>(Resource.Id.tv_distance_value);

        private TextView LeftHeaderTextView => FindViewById<TextView>(Resource.Id.tv_left_header);

        private TextView TriggerSideHeaderTextView => FindViewById<TextView>(Resource.Id.tv_trigger_side_header);

        private View TriggerSideContainer => FindViewById(Resource.Id.ll_trigger_side_container);

        #endregion Constants

        #region Properties

        public bool ShowTriggerSide
        {
            get => _showTriggerSide;
            // Setting this applies the visibility at once if the layout exists. OnLayoutReady
            // applies it again for values set before inflation.
            set
            {
                _showTriggerSide = value;
                UpdateTriggerSideVisibility();
            }
        }

        protected override int LayoutId => Resource.Layout.view_entity_entry_price;

        #endregion Properties

        #region Methods

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            UpdateTriggerSideVisibility();
        }

        private void UpdateTriggerSideVisibility()
        {
            // The container is null until the layout has been inflated.
            if (TriggerSideContainer != null)
            {
                TriggerSideContainer.Visibility = ShowTriggerSide.ToViewState();
            }
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<EntryPriceControl, IEntryPriceViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
               .Bind(DistanceValueTextView)
               .ForTargetBindingFactory(v => new global::MvvmCross.Binding.Droid.Target.MvxTextViewTextTargetBinding(v))
               .To(vm => vm.Distance.Value)
               .WithFallback("-");

            bindingSet
               .BindWithValidation(PriceNumericControl, vm => vm.Price, stepSizeSource: vm => vm.PipSize)
               .BindProperty(PriceNumericControl, v => v.DefaultValue, vm => vm.DefaultPrice);

            bindingSet.BindSpinner(BindableSpinner, vm => vm.TriggerMethods, vm => vm.SelectedTriggerMethod);

            // The container is visible when HasTriggerSide is true and gone, taking no space, when
            // it is false.
            bindingSet.BindVisibility(TriggerSideContainer, vm => vm.HasTriggerSide, VisibilityConverter.TrueToVisibleFalseToGoneConverter);
        }

        protected override void Localize()
        {
            base.Localize();

            LeftHeaderTextView.Text = MobileStrings.EntryPrice;
            TriggerSideHeaderTextView.Text = MobileStrings.TriggerSide;
            // The colon is appended here rather than stored in the localized string.
            DistanceTextView.Text = $"{MobileStrings.Distance}:";
        }

        public override bool Prebind(IEntryPriceViewModel viewModel)
        {
            base.Prebind(viewModel);

            // Values are written straight from the view model, without waiting for the bindings to
            // push them.
            PriceNumericControl.StepSize = viewModel.PipSize;

            BindableSpinner.ItemsSource = viewModel.TriggerMethods;
            // The selection is the position of SelectedTriggerMethod within TriggerMethods.
            BindableSpinner.SetSelection(viewModel.TriggerMethods.IndexOf(viewModel.SelectedTriggerMethod), false);

            // Uses the same converter as the visibility binding, so the starting state matches
            // what the binding later maintains.
            TriggerSideContainer.Visibility = (ViewStates)VisibilityConverter.TrueToVisibleFalseToGoneConverter.Convert(viewModel.HasTriggerSide, typeof(ViewStates), null, System.Globalization.CultureInfo.CurrentCulture);

            return true;
        }
        #endregion Methods
    }
}

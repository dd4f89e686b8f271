/*
 * Binds a pending order's expiry settings to an inflated layout. The check box is bound to
 * IsEnabled and also shows or hides the holder with the date, time and duration views. The date
 * and time edit texts are bound to the view model's Date and Time, and also show them as formatted
 * text. Once the layout is ready, the control listens for layout changes and, while the box is
 * checked, reports each height change through RequiresUserAttention. The listener is removed when
 * the layout detaches from the window.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using JetBrains.Annotations;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("mobile.droid.ctrader.views.controls." + nameof(PendingOrderExpiryControl))]
    public class PendingOrderExpiryControl : BindableView<PendingOrderExpiryControl, IPendingOrderExpiryViewModel>
    {
        /// <summary>
        /// Looked up on every access, so it needs the layout to be inflated already.
        /// </summary>
        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.check_box);

        public PendingOrderExpiryControl(Context context, IAttributeSet attrs) : base(context, attrs) {}

        public override InflatePriority InflatePriority => InflatePriority.High;
        protected override int LayoutId { get; } = Resource.Layout.pending_order_expiry_control;

        /// <summary>
        /// Carries the height difference in pixels: positive when the control grew, negative when
        /// it shrank.
        /// </summary>
        public event EventHandler<int> RequiresUserAttention;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PendingOrderExpiryControl,
            IPendingOrderExpiryViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindChecked(CheckBox, vm => vm.IsEnabled);

            bindingSet
                .BindVisibility(FindViewById(Resource.Id.views_holder), vm => vm.IsEnabled);

      var dateEditText = FindViewById<DateEditText>(Resource.Id.date_edit_text);
      var timeEditText = FindViewById<TimeEditText>(Resource.Id.time_edit_text);
      var durationTextView = FindViewById<TextView>(Resource.Id.duration_text_view);

      // Each edit text gets two bindings: its Date or Time property to the view model, and a
      // one-way text showing the value as day/month/year or hours:minutes. The duration text is
      // the view model's Duration value put into the localized Duration_0 format.
      bindingSet
              .BindProperty(dateEditText,
                      c => c.Date,
                      vm => vm.Date)
              .BindTextWithValidation(dateEditText,
                      vm => vm.Date,
                      StringFormatConverter.Instance,
                      "{0:dd/MM/yyyy}",
                      false,
                      MvxBindingMode.OneWay)
              .BindProperty(timeEditText,
                      c => c.Time,
                      vm => vm.Time)
              .BindTextWithValidation(timeEditText,
                      vm => vm.Time,
                      StringFormatConverter.Instance,
                      "{0:hh\\:mm}",
                      false,
                      MvxBindingMode.OneWay)
              .BindText(durationTextView, vm => vm.Duration.Value,
                      converter: StringFormatConverter.Instance,
                      converterParameter: MobileStrings.Duration_0);
        }

        protected override void Localize()
        {
            base.Localize();
      var checkBox = FindViewById<AppCompatCheckBox>(Resource.Id.check_box);
      checkBox.Text = MobileStrings.Expiry;

      var dateEditText = FindViewById<DateEditText>(Resource.Id.date_edit_text);
      dateEditText.DialogTitle = MobileStrings.ExpiryDate;
      dateEditText.Hint = MobileStrings.Date;

      var timeEditText = FindViewById<TimeEditText>(Resource.Id.time_edit_text);
      timeEditText.DialogTitle = MobileStrings.ExpiryTime;
      timeEditText.Hint = MobileStrings.Time;
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            // Paired with the unsubscribe in OnLayoutDetachedFromWindow, so the handler does not
            // stay attached after the layout leaves the window.
            LayoutChange += OnLayoutChanged;
        }

        private void OnLayoutChanged(object sender, LayoutChangeEventArgs e)
        {
            // Layout changes while the check box is unchecked are not reported.
            if (!CheckBox.Checked) return;

            int currentHeight = e.Bottom - e.Top;
            int previousHeight = e.OldBottom - e.OldTop;

            // Example: bounds that go from top 0, bottom 120 to top 0, bottom 360 report 240;
            // shrinking back reports -240; a move that keeps the height reports 0.
            RequiresUserAttention?.Invoke(this, currentHeight - previousHeight);
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            LayoutChange -= OnLayoutChanged;
            base.OnLayoutDetachedFromWindow();
        }
    }
}

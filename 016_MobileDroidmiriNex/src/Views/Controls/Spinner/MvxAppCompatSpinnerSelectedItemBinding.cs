/*
 * Target binding for the selected item of an MvxAppCompatSpinner, two-way by default. Values from
 * the view model are looked up by adapter position and applied with SetSelection, and selections
 * by the user are pushed back through FireValueChanged. _currentValue holds the last value seen
 * from either side. A selection caused by SetValueImpl therefore matches it and is not sent back
 * to the source.
 */
using System;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Views.Controls.Spinner
{
    /// <summary>
    /// Two-way binding of a spinner's selected item: a value selects its position in the
    /// adapter's items (a value not among them is ignored), and a selection by the user reports
    /// the selected item.
    /// </summary>
    public class MvxAppCompatSpinnerSelectedItemBinding : MvxAndroidTargetBinding
    {
        /// <summary>
        /// Kept so Dispose can unsubscribe; null once disposed.
        /// </summary>
        private MvxAppCompatSpinner _subscribedSpinner;
        private object _currentValue;

        public MvxAppCompatSpinnerSelectedItemBinding(MvxAppCompatSpinner spinner)
            : base(spinner)
        {
            _subscribedSpinner = spinner;
            spinner.ItemSelected += OnItemSelected;
        }

        public override Type TargetType => typeof(object);

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value)
        {
            var spinner = (MvxAppCompatSpinner)target;
            // -1 when there is no adapter or the value is not among its items; such a value
            // changes neither the selection nor _currentValue.
            var position = spinner.Adapter?.GetPosition(value) ?? -1;
            if (position < 0)
            {
                return;
            }

            _currentValue = value;
            // Skips SetSelection when the spinner already shows that position.
            if (spinner.SelectedItemPosition != position)
            {
                spinner.SetSelection(position);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _subscribedSpinner != null)
            {
                _subscribedSpinner.ItemSelected -= OnItemSelected;
                _subscribedSpinner = null;
            }

            base.Dispose(isDisposing);
        }

        private void OnItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var item = ((MvxAppCompatSpinner)sender).Adapter?.GetRawItem(e.Position);
            // Equals handles nulls. An equal item means the change came from SetValueImpl or
            // repeats the last one, so nothing fires.
            if (!Equals(item, _currentValue))
            {
                _currentValue = item;
                FireValueChanged(item);
            }
        }
    }
}

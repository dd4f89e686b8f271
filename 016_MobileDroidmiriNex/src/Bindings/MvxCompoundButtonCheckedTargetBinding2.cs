/*
 * A two-way binding target for a compound button's Checked state that reports outside changes to
 * the source and drops the echo of values the binding writes itself.
 */
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Two-way Checked of a compound button. A change the binding itself makes is not sent back
    /// to the source; only the user's (or other code's) changes are.
    /// </summary>
    public class MvxCompoundButtonCheckedTargetBinding2<TCompoundButton> : MvxAndroidTargetBinding<TCompoundButton, bool>
        where TCompoundButton : CompoundButton
    {
        private TCompoundButton _subscribedButton;
        /// <summary>
        /// True only while SetValueImpl writes Checked; OnCheckedChange reads it to tell the
        /// binding's own writes from others.
        /// </summary>
        private bool _isSettingValue;

        public MvxCompoundButtonCheckedTargetBinding2(TCompoundButton target)
            : base(target)
        {
            _subscribedButton = target;
            _subscribedButton.CheckedChange += OnCheckedChange;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(TCompoundButton target, bool value)
        {
            // Set before the write, so a CheckedChange raised during it is ignored.
            _isSettingValue = true;
            try
            {
                target.Checked = value;
            }
            finally
            {
                // Reset in finally, so a throwing setter cannot leave later user changes
                // unreported.
                _isSettingValue = false;
            }
        }

        private void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (!_isSettingValue)
                FireValueChanged(e.IsChecked);
        }

        protected override void Dispose(bool isDisposing)
        {
            // Nulling the field after unsubscribing makes a repeated Dispose skip this block.
            if (isDisposing && _subscribedButton != null)
            {
                _subscribedButton.CheckedChange -= OnCheckedChange;
                _subscribedButton = null;
            }

            base.Dispose(isDisposing);
        }
    }
}

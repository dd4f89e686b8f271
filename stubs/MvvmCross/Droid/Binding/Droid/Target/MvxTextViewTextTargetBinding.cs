// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using Android.Widget;

namespace MvvmCross.Binding.Droid.Target
{
    /// <summary>
    /// A text view's Text. Only a changed text is set, so a two-way binding does not echo; on an
    /// edit text the binding is two-way by default and reports each text the user leaves.
    /// </summary>
    public class MvxTextViewTextTargetBinding : MvxAndroidTargetBinding
    {
        private readonly bool _isEditText;
        private TextView _subscribedView;

        public MvxTextViewTextTargetBinding(TextView target)
            : base(target)
        {
            _isEditText = target is EditText;
            if (target != null)
            {
                _subscribedView = target;
                target.AfterTextChanged += OnAfterTextChanged;
            }
        }

        public override Type TargetType => typeof(string);

        public override MvxBindingMode DefaultMode => _isEditText ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            var textView = (TextView)target;
            var text = (string)value;
            if (!string.Equals(textView.Text ?? string.Empty, text ?? string.Empty, StringComparison.Ordinal))
            {
                textView.Text = text;
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _subscribedView != null)
            {
                _subscribedView.AfterTextChanged -= OnAfterTextChanged;
                _subscribedView = null;
            }

            base.Dispose(isDisposing);
        }

        private void OnAfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            if (Target is TextView textView)
            {
                FireValueChanged(textView.Text);
            }
        }
    }
}

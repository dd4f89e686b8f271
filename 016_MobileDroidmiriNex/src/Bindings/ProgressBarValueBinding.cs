/*
 * Sets a ProgressBar's progress from a bound int, with no null check before the cast.
 */
using Android.Widget;
using MvvmCross.Binding.Droid.Target;
using System;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ProgressBarValueBinding : MvxAndroidTargetBinding
    {       
        public const string Name = "ProgressBarValueBinding";

        
        public ProgressBarValueBinding(ProgressBar progressBar)
            : base(progressBar)
        {
            _progressBar = progressBar;
        }

        public override Type TargetType => typeof(int);

        protected override void SetValueImpl(object target, object value)
        {
            // The value must be a non-null boxed int; null or any other type makes this cast
            // throw.
            var progress = (int)value;
            _progressBar.Progress = progress;
        }

        private readonly ProgressBar _progressBar;
    }
}

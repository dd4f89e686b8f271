/*
 * Plays a looping Lottie animation chosen by name. A string value is appended to the
 * Resources/Animation/ prefix, loaded into the view and played from the start; null or a
 * non-string value is ignored, and Dispose cancels the running animation.
 */
using Com.Airbnb.Lottie;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using System;

namespace Mobile.Droid.miriNex.Bindings
{
    public sealed class LottieAnimationBinding : MvxTargetBinding
    {
        public LottieAnimationBinding(LottieAnimationView target)
            : base(target)
        {
            _target = target;


        }

        public const string Name = "LottieAnimationBinding";

        private const string LottieAnimationPath = "Resources/Animation/";

        public override System.Type TargetType => typeof(LottieAnimationView);

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public override void SetValue(object value)
        {
            var animationName = value as string;
            if (animationName is null)
                return;

            _target.SetAnimation(LottieAnimationPath + animationName);
            // A repeat count of int.MaxValue keeps the animation looping, and progress is reset to
            // 0 so each new animation starts from its first frame.
            _target.RepeatCount = int.MaxValue;
            _target.Progress = 0f;
            _target.PlayAnimation();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _target.CancelAnimation();
            }

            base.Dispose(isDisposing);
        }

        private readonly LottieAnimationView _target;
    }
}

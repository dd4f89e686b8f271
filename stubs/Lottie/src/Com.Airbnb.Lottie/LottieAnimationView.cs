using Android.Content;
using Android.Util;
using Android.Widget;

namespace Com.Airbnb.Lottie
{
    /// <summary>An image view that keeps its animation's name, progress, repeat count and whether it plays; nothing is drawn.</summary>
    public class LottieAnimationView : ImageView
    {
        private float _progress;

        public LottieAnimationView(Context context)
            : base(context)
        {
        }

        public LottieAnimationView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public string AnimationName { get; private set; }

        public int RepeatCount { get; set; }

        /// <summary>Between 0 (first frame) and 1 (last frame).</summary>
        public float Progress
        {
            get => _progress;
            set => _progress = Math.Clamp(value, 0f, 1f);
        }

        public bool IsAnimating { get; private set; }

        /// <summary>Takes the asset path of the animation file.</summary>
        public void SetAnimation(string assetName)
        {
            AnimationName = assetName;
        }

        public void PlayAnimation()
        {
            IsAnimating = true;
        }

        public void CancelAnimation()
        {
            IsAnimating = false;
        }
    }
}

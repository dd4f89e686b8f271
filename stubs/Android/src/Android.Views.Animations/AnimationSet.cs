namespace Android.Views.Animations
{
    /// <summary>What an animation resource file loads into: its duration, start offset and repeat count as written.</summary>
    public class AnimationSet : Animation
    {
        public AnimationSet(bool shareInterpolator) { }
    }
}

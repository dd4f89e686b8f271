using Android.Animation;

namespace Android.Views.Animations
{
    public interface IInterpolator : ITimeInterpolator
    {
    }
}

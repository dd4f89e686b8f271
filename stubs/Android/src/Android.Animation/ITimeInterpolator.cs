using Android.Runtime;

namespace Android.Animation
{
    public interface ITimeInterpolator : IJavaObject
    {
        float GetInterpolation(float input);
    }
}

using Android.Runtime;

namespace Android.OS
{
    /// <summary>
    /// None of Android's IParcelable members, DescribeContents and WriteToParcel, exist here.
    /// </summary>
    public interface IParcelable : IJavaObject
    {
    }
}

using Android.App;
using Android.OS;

namespace Plugin.Media
{
    /// <summary>The screen Plugin.Media opens to take or pick a photo. This device has no camera or gallery, so it closes at once as a dismissed picker.</summary>
    [Activity]
    public class MediaPickerActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetResult(Result.Canceled);
            Finish();
        }
    }
}

using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Essentials
{
    /// <summary>Xamarin.Essentials' <c>FilePicker</c> as its Android build answers it: an open-document intent in the
    /// system's chooser, started for its result from an activity of its own; the document the device's picker hands back
    /// is read from its path. Null when the picker is dismissed. Only what the parts call.</summary>
    public static class FilePicker
    {
        public static async Task<PickedFile> PickAsync(PickOptions options = null)
        {
            var intent = new Intent(Intent.ActionOpenDocument);
            intent.SetType("*/*");
            var picked = await PickerActivity.StartAsync(Intent.CreateChooser(intent, options?.PickerTitle ?? "Select file"));
            return picked?.Data == null ? null : new PickedFile(picked.Data.Path);
        }

        /// <summary>The picked file. The portable build's <c>FileResult</c> cannot open it (it throws off a device); the
        /// Android build reads it from its path.</summary>
        public sealed class PickedFile : FileResult
        {
            public PickedFile(string fullPath) : base(fullPath) { }

            public new Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
        }

        /// <summary>Starts the picker for its result and finishes with it.</summary>
        private sealed class PickerActivity : Activity
        {
            private static TaskCompletionSource<Intent> _result;

            public static Task<Intent> StartAsync(Intent picker)
            {
                _result = new TaskCompletionSource<Intent>();
                var intent = new Intent(Application.Context, typeof(PickerActivity));
                intent.PutExtra(Intent.ExtraIntent, picker);
                intent.SetFlags(ActivityFlags.NewTask);
                Application.Context.StartActivity(intent);
                return _result.Task;
            }

            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                StartActivityForResult((Intent)Intent.GetParcelableExtra(Intent.ExtraIntent), 1);
            }

            protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
            {
                base.OnActivityResult(requestCode, resultCode, data);
                _result.TrySetResult(resultCode == Result.Ok ? data : null);
                Finish();
            }
        }
    }
}

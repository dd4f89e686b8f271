using Plugin.Media.Abstractions;

namespace AndroidHost
{
    /// <summary>
    /// The device's photos (what Plugin.Media asks of the platform): no camera, and a gallery holding one picture, a photo of
    /// a document. Picking a photo hands that picture back, as a user choosing it in the picker does, and says so
    /// ("[device] pick photo ..."). The device's files hold the same document: picking a file (the system's document
    /// picker) hands it back from the device's storage ("[device] pick file ...").
    /// </summary>
    internal sealed class Gallery : IMedia
    {
        private const string Photo = "/storage/emulated/0/Pictures/document.png";

        /// <summary>The picture: a 64x40 PNG.</summary>
        private static readonly byte[] PhotoBytes =
            Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAEAAAAAoCAIAAADBrGu+AAAAPUlEQVR42u3PMQ0AAAgDsPlXyjkJaOAkaVIDTTuvRUBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEBAQEDgYgFCA9GWgvFM0AAAAABJRU5ErkJggg==");

        private readonly TextWriter _output;

        public Gallery(TextWriter output) => _output = output;

        public bool IsCameraAvailable => false;

        public bool IsTakePhotoSupported => false;

        public bool IsPickPhotoSupported => true;

        public Task<bool> Initialize() => Task.FromResult(true);

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Task.FromResult<MediaFile>(null);

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null)
        {
            _output.WriteLine("[device] pick photo " + Photo);
            return Task.FromResult(new MediaFile(Photo, () => new MemoryStream(PhotoBytes)));
        }

        /// <summary>The document picker's answer (<see cref="Android.App.ActivityThread.DocumentPicker"/>): the document, kept in the device's storage.</summary>
        public Android.Net.Uri PickFile(Android.Content.Intent intent)
        {
            var file = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), Path.GetFileName(Photo));
            if (!file.Exists())
            {
                File.WriteAllBytes(file.AbsolutePath, PhotoBytes);
            }

            _output.WriteLine("[device] pick file " + Photo);
            return Android.Net.Uri.FromFile(file);
        }
    }
}

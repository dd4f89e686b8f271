// Part of the small stand-in for Xam.Plugin.Media written for this project (see README.md).
namespace Plugin.Media.Abstractions
{
    /// <summary>
    /// Takes or picks photos; a null file means the user took or picked none.
    /// </summary>
    public interface IMedia
    {
        bool IsCameraAvailable { get; }

        bool IsTakePhotoSupported { get; }

        bool IsPickPhotoSupported { get; }

        Task<bool> Initialize();

        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);

        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
    }
}

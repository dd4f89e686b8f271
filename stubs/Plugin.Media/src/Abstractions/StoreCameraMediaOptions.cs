// Part of the small stand-in for Xam.Plugin.Media written for this project (see README.md).
namespace Plugin.Media.Abstractions
{
    /// <summary>
    /// Where a taken photo is stored (Directory, Name) and how the camera is shown.
    /// </summary>
    public class StoreCameraMediaOptions
    {
        public string Directory { get; set; }

        public string Name { get; set; }

        public MediaPickerModalPresentationStyle ModalPresentationStyle { get; set; }
    }
}

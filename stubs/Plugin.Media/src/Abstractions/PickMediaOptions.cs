// Part of the small stand-in for Xam.Plugin.Media written for this project (see README.md).
namespace Plugin.Media.Abstractions
{
    /// <summary>
    /// Whether a picked photo keeps its metadata, and how the picker is shown.
    /// </summary>
    public class PickMediaOptions
    {
        public bool SaveMetaData { get; set; } = true;

        public MediaPickerModalPresentationStyle ModalPresentationStyle { get; set; }
    }
}

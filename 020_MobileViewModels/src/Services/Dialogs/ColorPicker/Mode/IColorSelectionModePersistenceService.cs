using JetBrains.Annotations;

namespace Mobile.ViewModels.Services.Dialogs.ColorPicker.Mode
{
    /// <summary>
    /// Stores the last color selection mode so it can be read and updated.
    /// </summary>
    public interface IColorSelectionModePersistenceService
    {
        ColorSelectionMode LastMode { [UsedImplicitly] get; set; }
    }
}

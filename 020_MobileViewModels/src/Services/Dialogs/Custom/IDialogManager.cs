/*
 * Registers dialogs, optionally dismissing existing ones, returns the never-null dialog and can
 * dismiss all of them.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services.Dialogs.Custom
{
    public interface IDialogManager
    {
        [NotNull]
        T Register<T>(T dialog, bool dismissExisting) where T : IDialog;

        void DismissAll();
    }
}

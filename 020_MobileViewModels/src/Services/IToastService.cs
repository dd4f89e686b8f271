/*
 * Shows a single toast message, or shows one only when test tools are enabled.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services
{
    public interface IToastService
    {
        void ShowSingleToastIfTestToolsEnabled([NotNull] string message);

        void ShowSingleToast([NotNull] string message);
    }
}

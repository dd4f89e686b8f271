/*
 * Copies non-null text to the clipboard.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services
{
    public interface ICopyTextToClipboardService
    {
        void CopyToClipboard([NotNull] string text);
    }
}

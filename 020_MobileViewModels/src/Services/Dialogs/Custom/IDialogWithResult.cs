/*
 * Defines a dialog that can be dismissed, and an extension whose result, a DialogResult subtype,
 * can be awaited with cancellation.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Services.Dialogs.Custom
{
    public interface IDialog
    {
        void Dismiss();
    }

    public interface IDialogWithResult<T> : IDialog where T : DialogResult
    {
        Task<T> GetDialogResultAsync(IPublicCancellationToken cancellationToken);
    }
}

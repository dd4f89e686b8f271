/*
 * Asks the user to confirm a change to a position, using a title and a message format string.
 */
using System.Threading.Tasks;
using Common.Domain.Trading.Positions;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services.Dialogs
{
    public interface IChangePositionConfirmationDialogService
    {
        [ItemCanBeNull]
        Task<bool> ShowDialogAsync(IPosition position, string title, string messageStringFormat);
    }
}

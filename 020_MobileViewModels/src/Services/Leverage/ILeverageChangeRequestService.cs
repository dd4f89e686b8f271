/*
 * Opens chat and sends a message requesting a leverage change; it can be awaited and cancelled.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Services.Leverage
{
    public interface ILeverageChangeRequestService
    {
        Task OpenChatAndSendChangeLeverageMessageAsync(IPublicCancellationToken cancellationToken);
    }
}

/*
 * Awaitable contract for sending the copy help email, cancellable through a public cancellation
 * token.
 */
using Core.Framework.Extension.Cancellation;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.CopyApp.Help
{
	public interface ISendCopyHelpEmailService
	{
		Task SendCopyHelpEmail(IPublicCancellationToken publicCancellationToken);
	}
}

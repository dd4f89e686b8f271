/*
 * Handles a deep link received at startup asynchronously, taking a cancellation token.
 */
namespace Mobile.Infrastructure.DeepLinks
{
	using System.Threading.Tasks;

    using Core.Framework.Extension.Cancellation;

    using JetBrains.Annotations;

    public interface IStartupDeeplinkAccountHandler
    {
        Task HandleAsync(string link, IPublicCancellationToken cancellationToken);
    }
}

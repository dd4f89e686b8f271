/*
 * Parses a required deep link into a back-stack configuration. The returned task is never null,
 * but its result may be. Parsing takes a cancellation token.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.DeepLinks.UniversalDeepLinkParser
{
    public interface IUniversalDeepLinkParser
    {
        [NotNull]
        [ItemCanBeNull]
        Task<IBackStackConfiguration> ParseAsync([NotNull] string link, IPublicCancellationToken publicCancellationToken);
    }
}

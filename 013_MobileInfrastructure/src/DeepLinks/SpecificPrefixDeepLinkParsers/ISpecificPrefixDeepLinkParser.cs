/*
 * Parses a required URL with one specific prefix into a back-stack configuration. It returns a
 * non-null task and takes a cancellation token.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public interface ISpecificPrefixDeepLinkParser
    {
        [NotNull]
        Task<IBackStackConfiguration> Parse([NotNull]string url, IPublicCancellationToken publicCancellationToken);
    }
}

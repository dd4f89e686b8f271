/*
 * Shares either plain text or a link with a title; every argument must be non-null.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services
{
    public interface IShareLinkService
    {
        [UsedImplicitly]
        Task Share([NotNull] string text);

        [UsedImplicitly]
        Task Share([NotNull] string link, [NotNull] string title);
    }
}

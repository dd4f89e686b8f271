/*
 * Declares a cancellable, promise-based load of targets for several symbol aliases at one term,
 * with extended ready status.
 */
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.ChartFrames;
using Common.Domain.Promises;

namespace Common.Domain.Targets
{
    public interface ITargetLoader : IReadyStatusProviderExtended
    {
        Promise<TargetDownloadResult> LoadAsync(string[] symbolAliases, TargetTerm targetTerm, CancellationToken cancellationToken);
    }
}

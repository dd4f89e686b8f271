/*
 * Declares an asynchronous fetch of a position; the ItemCanBeNull annotation marks that the
 * awaited IPosition may be null.
 */
using System.Threading.Tasks;
using Common.Domain.Trading.Positions;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;

namespace Mobile.Domain.Tutorial
{
    public interface IGetPositionOrMoveToFinishedStateService
    {
        [ItemCanBeNull]
        Task<IPosition> GetPositionOrMoveToFinishedState(IPublicCancellationToken publicCancellationToken);
    }
}

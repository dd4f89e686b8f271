/*
 * Declares a ready-status provider of one position, with an Updated event for changes.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Trading.Positions;

namespace Mobile.Domain.Tutorial
{
    public interface IPositionForTutorialProvider : IReadyStatusProvider
    {
        event Action Updated;
        IPosition Get();
    }
}

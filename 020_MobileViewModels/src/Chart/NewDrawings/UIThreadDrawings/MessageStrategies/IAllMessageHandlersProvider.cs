/*
 * Exposes every drawing type message handler as one enumerable sequence.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies
{
    public interface IAllMessageHandlersProvider
    {
        IEnumerable<IDrawingTypeMessageHandler> AllHandlers { get; }
    }
}

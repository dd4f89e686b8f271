/*
 * Collects the per-drawing-type message strategies, currently the Fibonacci retracement and beam
 * strategies, into one enumerable exposed as AllHandlers. Each strategy is a single exported
 * instance injected by the container.
 */
using System.Collections.Generic;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies
{
    [Export(InstanceKind.Single, typeof(IAllMessageHandlersProvider))]
    public class AllMessageHandlersProvider : IAllMessageHandlersProvider
    {
        public AllMessageHandlersProvider(
            IFibonacciRetracementMessageStrategy fibonacciRetracementMessageStrategy,
            IBeamMessageStrategy beamMessageStrategy)
        {
            AllHandlers = new IDrawingTypeMessageHandler[]
            {
                fibonacciRetracementMessageStrategy,
                beamMessageStrategy
            };
        }

        public IEnumerable<IDrawingTypeMessageHandler> AllHandlers { get; }
    }
}

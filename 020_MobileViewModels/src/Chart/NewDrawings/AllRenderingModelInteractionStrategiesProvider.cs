/*
 * Collects the beam and Fibonacci retracement interaction strategies into one array, exported as a
 * single shared instance; the strategy provider indexes it by drawing type, so only types listed
 * here can be served.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci;
using Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines;

namespace Mobile.ViewModels.Chart.NewDrawings {
    [Export(InstanceKind.Single, typeof(IAllRenderingModelInteractionStrategiesProvider))]
    public class AllRenderingModelInteractionStrategiesProvider: IAllRenderingModelInteractionStrategiesProvider {
        public AllRenderingModelInteractionStrategiesProvider(IBeamInteractionStrategy beamModelInteractionStrategy,
                                                              IFibonacciRetracementInteractionStrategy fibonacciRetracementInteractionStrategy) {
            // Each entry must report a distinct DrawingType, because the provider's ToDictionary
            // throws on duplicate keys.
            AllStrategies = new IRenderingModelInteractionStrategy[] {
                                                                         beamModelInteractionStrategy,
                                                                         fibonacciRetracementInteractionStrategy
                                                                     };
        }

        public IRenderingModelInteractionStrategy[] AllStrategies { get; }
    }
}

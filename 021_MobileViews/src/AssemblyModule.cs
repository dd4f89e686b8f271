/*
 * Registers the chart-drawing services of this assembly with the container builder: each call maps
 * an implementation type to the interface that consumers resolve, so the concrete classes stay
 * behind those interfaces.
 */
using Core.Container.Modules;
using Core.Container.Build;

namespace Mobile.Views
{
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            #region TrendBars

            // The drawing meter is the only registration here made with the per-dependency method;
            // every other service below uses the single-instance method.
            builder.RegisterInstancePerDependency<DrawingMeters.DrawingMeter, DrawingMeters.IDrawingMeter>();

            builder.RegisterSingleInstance<TrendBars.TrendBarDrawerFactory, TrendBars.ITrendBarDrawerFactory>();

            builder.RegisterSingleInstance<Drawings.BeamRenderer, Drawings.IBeamRenderer>();
            builder.RegisterSingleInstance<Drawings.ThreePointsLineRenderer, Drawings.IThreePointsLineRenderer>();

            builder.RegisterSingleInstance<Drawings.ShapeRenderers.LineShapeRenderer, Drawings.ShapeRenderers.ILineShapeRenderer>();
            builder.RegisterSingleInstance<Drawings.ShapeRenderers.DotShapeRenderer, Drawings.ShapeRenderers.IDotShapeRenderer>();
            builder.RegisterSingleInstance<Drawings.ShapeRenderers.TextShapeRenderer, Drawings.ShapeRenderers.ITextShapeRenderer>();
            builder.RegisterSingleInstance<Drawings.FibonacciRetracementRenderer, Drawings.IFibonacciRetracementRenderer>();
            builder.RegisterSingleInstance<Drawings.FibonacciRetracementLevelRenderer, Drawings.IFibonacciRetracementLevelRenderer>();
            // The implementation lives in this assembly's Drawings namespace but is bound to an
            // interface declared under the ViewModels namespace.
            builder.RegisterSingleInstance<Drawings.LineParametersFactory, ViewModels.Chart.Panels.Drawings.ILineParametersFactory>();

            #endregion
        }
    }
}

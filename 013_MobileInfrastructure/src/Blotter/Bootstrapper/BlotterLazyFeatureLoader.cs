/*
 * Wires the Blotter-specific once-activated value source and feature bootstrapper into the generic
 * lazy feature loader base; the class adds no members of its own.
 */
using Core.Container.Attributes;
using Mobile.Infrastructure.Features;

namespace Mobile.Infrastructure.Blotter.Bootstrapper
{
    [Export(InstanceKind.Single, typeof(IBlotterLazyFeatureLoader))]
    public class BlotterLazyFeatureLoader : LazyFeatureLoaderBase, IBlotterLazyFeatureLoader
    {
        public BlotterLazyFeatureLoader(
            IBlotterAppOnceActivatedValueSource appOnceActivatedValueSource,
            IBlotterFeatureBootstrapper featureBootstrapper)
            : base(appOnceActivatedValueSource, featureBootstrapper)
        {
        }
    }
}

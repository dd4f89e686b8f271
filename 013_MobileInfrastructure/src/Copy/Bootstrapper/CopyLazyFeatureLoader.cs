/*
 * Exports a single copy lazy loader that passes the copy activation value source and the copy
 * bootstrapper to LazyFeatureLoaderBase and adds no members of its own.
 */
using Core.Container.Attributes;
using Mobile.Infrastructure.Connection.Copy;
using Mobile.Infrastructure.Features;

namespace Mobile.Infrastructure.Copy.Bootstrapper
{
    [Export(InstanceKind.Single, typeof(ICopyFeatureLazyLoader))]
    public class CopyLazyFeatureLoader : LazyFeatureLoaderBase, ICopyFeatureLazyLoader
    {
        public CopyLazyFeatureLoader(
            ICopyAppOnceActivatedValueSource appOnceActivatedValueSource,
            ICopyFeatureBootstrapper featureBootstrapper)
            : base(appOnceActivatedValueSource, featureBootstrapper)
        {
        }
    }
}

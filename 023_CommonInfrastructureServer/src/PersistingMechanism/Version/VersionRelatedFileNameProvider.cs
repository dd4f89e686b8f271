/*
 * Appends a suffix built from the product's two-component version to file names, so each such
 * version gets its own name for the same file.
 */
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.PersistingMechanism.Version
{
    [Export(InstanceKind.Single, typeof(IVersionRelatedFileNameProvider))]
	public class VersionRelatedFileNameProvider : IVersionRelatedFileNameProvider
    {
        private readonly string _suffix;

        public VersionRelatedFileNameProvider(IProductInfoProvider productInfoProvider)
        {
            // Built once per instance; a TwoComponentVersion of 3.2 turns "layout" into
            // "layout_v3.2".
            this._suffix = "_v" + productInfoProvider.TwoComponentVersion;
        }

        public string WithVersion(string fileNameWithoutVersion)
        {
            return fileNameWithoutVersion + _suffix;
        }
    }
}

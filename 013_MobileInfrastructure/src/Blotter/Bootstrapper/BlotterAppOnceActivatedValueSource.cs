/*
 * Specializes the once-activated value source base for the Blotter app kind and passes the
 * current-app service through; the class adds no members of its own.
 */
using Core.Container.Attributes;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.ViewModels.Features;

namespace Mobile.Infrastructure.Blotter.Bootstrapper
{
    [Export(InstanceKind.Single, typeof(IBlotterAppOnceActivatedValueSource))]
    public class BlotterAppOnceActivatedValueSource : AppOnceActivatedValueSourceBase, IBlotterAppOnceActivatedValueSource
    {
        public BlotterAppOnceActivatedValueSource(ICurrentAppService currentAppService) : base(AppKind.Blotter, currentAppService)
        {
        }
    }
}

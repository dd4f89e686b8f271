/*
 * Registers one shared value source for the Copy app kind. All of its behaviour comes from
 * AppOnceActivatedValueSourceBase, which receives AppKind.Copy and the current-app service through
 * the constructor.
 */
using Core.Container.Attributes;
using ICopyAppOnceActivatedValueSource = Mobile.Infrastructure.Connection.Copy.ICopyAppOnceActivatedValueSource;
using Mobile.ViewModels.Features;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;

namespace Mobile.Infrastructure.Connection.Copy
{
    [Export(InstanceKind.Single, typeof(ICopyAppOnceActivatedValueSource))]
    public class CopyAppOnceActivatedValueSource : AppOnceActivatedValueSourceBase, ICopyAppOnceActivatedValueSource
    {
        public CopyAppOnceActivatedValueSource(ICurrentAppService currentAppService) : base(AppKind.Copy, currentAppService) { }
    }
}

/*
 * Test-tools check that fails when the Blotter lazy feature is loaded before the Blotter app has
 * been activated. The base class passes it each report item with the key "Blotter". These include
 * items already in the monitor report when Start runs and items requested later.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Features.Monitor;
using Core.Framework.Extension.Exceptions;
using Mobile.Infrastructure.Blotter.Bootstrapper;
using Mobile.ViewModels.Lazy;

namespace Mobile.Infrastructure.Lazy
{
    [Export(InstanceKind.Single, "TestTools", typeof(LazyBlotterAssertService))]
    public class LazyBlotterAssertService : LazyFeatureAssertServiceBase
    {
        private readonly IBlotterAppOnceActivatedValueSource _blotterAppOnceActivatedValueSource;

        public LazyBlotterAssertService(IBlotterAppOnceActivatedValueSource blotterAppOnceActivatedValueSource, IMainThreadLazyFeatureMonitor monitor) : base("Blotter", monitor)
        {
            _blotterAppOnceActivatedValueSource = blotterAppOnceActivatedValueSource;
        }

        protected override void ThrowExceptionIfNeeded(IFeatureReportItem featureReportItem)
        {
            // Once the value source reads true, loading is expected and nothing is thrown.
            if (_blotterAppOnceActivatedValueSource.Value)
                return;
            
            var firstType = featureReportItem.FirstRequestedType.Name;
            var secondType = featureReportItem.CustomerType?.Name;
            throw new FailOnlyIfTestToolsEnabledException($"Blotter feature loaded on start, but must be loaded only when Blotter app is open. FirstRequestedType: {firstType}, CustomerType: {secondType}");
        }
    }
}

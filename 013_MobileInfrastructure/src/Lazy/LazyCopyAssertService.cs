/*
 * Test-tools check for the "Copy" lazy feature. Any report item with that key causes a failure
 * unless the injected activated value source reads true at the moment the item is checked, whether
 * the item was found at Start or arrived through a later request.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Features.Monitor;
using Core.Framework.Extension.Exceptions;
using Mobile.Infrastructure.Connection.Copy;
using Mobile.ViewModels.Lazy;

namespace Mobile.Infrastructure.Lazy
{
    [Export(InstanceKind.Single, "TestTools", typeof(LazyCopyAssertService))]
    public class LazyCopyAssertService : LazyFeatureAssertServiceBase
    {
        private readonly ICopyAppOnceActivatedValueSource _copyAppOnceActivatedValueSource;

        public LazyCopyAssertService(ICopyAppOnceActivatedValueSource copyAppOnceActivatedValueSource, IMainThreadLazyFeatureMonitor monitor) : base("Copy", monitor)
        {
            _copyAppOnceActivatedValueSource = copyAppOnceActivatedValueSource;
        }

        protected override void ThrowExceptionIfNeeded(IFeatureReportItem featureReportItem)
        {
            if (_copyAppOnceActivatedValueSource.Value)
                return;
            
            // FirstRequestedType is read without a null check, while CustomerType may be null and
            // then appears empty in the message.
            var firstType = featureReportItem.FirstRequestedType.Name;
            var secondType = featureReportItem.CustomerType?.Name;
            throw new FailOnlyIfTestToolsEnabledException($"Copy feature loaded on start, but must be loaded only when Copy app is open. FirstRequestedType: {firstType}, CustomerType: {secondType}");
        }
    }
}

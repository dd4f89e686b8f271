/*
 * Lazy-feature check that fails when the feature was first requested through any type other than
 * the expected one. The comparison is exact Type equality, so a subclass or interface of the
 * expected type fails too. For example, expecting A but loading through B gives "Feature key was
 * loaded by B, but must be loaded by A".
 */
using System;
using Core.Container.Features.Monitor;
using Core.Framework.Extension.Exceptions;
using Mobile.ViewModels.Lazy;

namespace Mobile.Infrastructure.Lazy
{
    public abstract class LazyFirstRequestedTypeAssertService : LazyFeatureAssertServiceBase
    {
        private readonly Type _firstRequestedType;

        protected LazyFirstRequestedTypeAssertService(string featureKey, Type firstRequestedType, IMainThreadLazyFeatureMonitor monitor) :
            base(featureKey, monitor)
        {
            _firstRequestedType = firstRequestedType;
        }

        protected override void ThrowExceptionIfNeeded(IFeatureReportItem featureReportItem)
        {
            if (_firstRequestedType == featureReportItem.FirstRequestedType)
                return;

            throw new FailOnlyIfTestToolsEnabledException($"Feature {FeatureKey} " +
                                                          $"was loaded by {featureReportItem.FirstRequestedType.Name}, " +
                                                          $"but must be loaded by {_firstRequestedType.Name}");
        }
    }
}

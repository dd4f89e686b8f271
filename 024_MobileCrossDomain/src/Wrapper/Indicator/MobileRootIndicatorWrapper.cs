using System;
using System.Collections.Generic;
using dorlaTor.API;
using Core.Container.Attributes;
using Mobile.CrossDomain.ClrType;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Metadata;
using Mobile.CrossDomain.NewChartApi;

namespace Mobile.CrossDomain.Wrapper.Indicator
{
    /// <summary>
    /// PerDependency export, so each indicator gets its own wrapper
    /// instance.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(MobileRootIndicatorWrapper))]
    public class MobileRootIndicatorWrapper : IRootIndicatorWrapper, IDisposable
    {
        private readonly IAlgoActivator _algoActivator;
        private readonly IClrTypeProvider _clrTypeProvider;
        private readonly ISmallChartProviderFactory _smallChartProviderFactory;
        private bool _isDisposed;

        private SmallIndicatorController _smallIndicatorController;

        public MobileRootIndicatorWrapper(IAlgoActivator algoActivator, IClrTypeProvider clrTypeProvider,
            ISmallChartProviderFactory smallChartProviderFactory)
        {
            _algoActivator = algoActivator;
            _clrTypeProvider = clrTypeProvider;
            _smallChartProviderFactory = smallChartProviderFactory;
        }

        public void Initialize(IndicatorMetadata metadata, string symbolName, ChartFrame.ChartFramePeriodValue chartFramePeriodValue,
            Dictionary<string, object> parameterValues, DateTime startServerDateTime,
            IMessageDispatcher messageDispatcher)
        {
            // All indicator state lives in this controller; the wrapper only holds the services it
            // needs.
            _smallIndicatorController = new SmallIndicatorController(metadata, symbolName, chartFramePeriodValue, parameterValues, startServerDateTime, messageDispatcher, _algoActivator, _clrTypeProvider, _smallChartProviderFactory);
        }

        public void Dispose()
        {
            // Repeated Dispose calls do nothing after the first.
            if (_isDisposed)
            {
                return;
            }

            _isDisposed = true;
            // Null-conditional because Dispose may be called before Initialize has created the
            // controller.
            _smallIndicatorController?.Dispose();
        }
    }
}

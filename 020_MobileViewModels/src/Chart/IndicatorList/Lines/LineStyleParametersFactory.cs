/*
 * Assembles the ordered list of line style parameters shown for one indicator line, asking
 * ILineStyleParameterViewModelFactory for each entry.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.IndicatorList.Lines
{
    [Export(InstanceKind.Single, "Chart", typeof (ILineStyleParametersFactory))]
    public class LineStyleParametersFactory : ILineStyleParametersFactory
    {
        readonly ILineStyleParameterViewModelFactory _parameterFactory;

        public LineStyleParametersFactory(ILineStyleParameterViewModelFactory parameterFactory)
        {
            _parameterFactory = parameterFactory;
        }

        public INamedParameterViewModel[] Create(string instanceId, IIndicatorLineStyle indicatorLineStyle,
            IIndicatorMetadata indicatorMetadata)
        {
            // ToArray runs the iterator once, so every view model is created here and not again on
            // later enumeration.
            return CreateEnumerable(instanceId, indicatorLineStyle, indicatorMetadata).ToArray();
        }

        IEnumerable<INamedParameterViewModel> CreateEnumerable(string instanceId, IIndicatorLineStyle indicatorLineStyle,
            IIndicatorMetadata indicatorMetadata)
        {
            yield return _parameterFactory.CreateColorParameter(instanceId, indicatorLineStyle);
            // Colour is always offered, while dash and width are offered only for overlay
            // indicators: a non-overlay indicator yields one parameter, and an overlay yields
            // three in the order colour, dash, width.
            if (!indicatorMetadata.IsOverlay)
            {
                yield break;
            }
            yield return _parameterFactory.CreateLineDashParameter(instanceId, indicatorLineStyle);
            yield return _parameterFactory.CreateLineWidthParameter(instanceId, indicatorLineStyle);
        }
    }
}

/*
 * Formats indicator parameters as text: a short form from UI-thread read-only values, and a long
 * form from a string-keyed dictionary of objects.
 */
using Mobile.AlgoModel.Indicators.Parameters;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    public interface IParametersFormatter
    {
        string FormatShort(IUIThreadReadOnlyParameterValues parameters);
        string FormatLong(IReadOnlyDictionary<string, object> parameters);
    }
}

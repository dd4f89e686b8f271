/*
 * Supplies line parameters in two ways: for a drawing, by converting it with its ToLineParameters
 * extension, and as a fixed style for the Fibonacci retracement main line.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.System;
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.Domain.Extensions;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
    [Export(InstanceKind.Single, "Chart", typeof(IOldLineParametersFactory))]
    public class OldLineParametersFactory : IOldLineParametersFactory
    {
        public LineParameters CreateFromDrawing(IMainThreadDrawing drawing)
        {
            return drawing.ToLineParameters();
        }

        public LineParameters CreateForFibonacciRetracementMainLine()
        {
            // Opaque mid grey colour; a new instance is created on each call.
            return new LineParameters(Color.FromArgb(255, 150, 150, 150), 1, 1);
        }
    }
}

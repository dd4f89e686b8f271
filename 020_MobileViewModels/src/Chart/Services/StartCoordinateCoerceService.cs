/*
 * Normalises a desired chart start coordinate so its pixel offset lies within one bar's total
 * width, moving whole bars into the index. It then clamps the index at 0 and, in Default mode, at
 * the viewport's default start index.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Services
{
    [Export(InstanceKind.Single, typeof(Mobile.ViewModels.Chart.IStartCoordinateCoerceService))]
    public class StartCoordinateCoerceService : IStartCoordinateCoerceService
    {
        public ChartXCoordinate Coerce(ChartXCoordinate desiredXCoordinate, CoercionMode coercionMode, IChartContext chartContext)
        {
            var index = desiredXCoordinate.Index;
            var width = desiredXCoordinate.OffsetPixels;
            var zoomParameters = chartContext.ZoomParameters;

            // With TotalBarWidthPixels 10 and index 5, an offset of 23 becomes index 7, offset 3,
            // and an offset of -4 becomes index 4, offset 6. An offset exactly equal to the width
            // is left unchanged.
            while (width > zoomParameters.TotalBarWidthPixels)
            {
                width -= zoomParameters.TotalBarWidthPixels;
                index++;
            }

            while (width < 0)
            {
                width += zoomParameters.TotalBarWidthPixels;
                index--;
            }

            // Before the first bar, both the index and the offset reset to zero.
            if (index < 0)
            {
                index = 0;
                width = 0;
            }

            if (coercionMode == CoercionMode.Default)
            {
                var maxIndex = chartContext.ViewPort.DefaultStartIndex;

                // In Default mode the index may not pass the default start index; reaching it also
                // resets the offset to 0.
                if (index >= maxIndex)
                {
                    index = maxIndex;
                    width = 0;
                }
            }


            return new ChartXCoordinate(index, width);
        }
    }
}

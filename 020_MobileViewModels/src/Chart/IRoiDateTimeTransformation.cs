/*
 * Converts between pixels and user date times in both directions.
 */
using System;

namespace Mobile.ViewModels.Chart
{
    public interface IRoiDateTimeTransformation
    {
        DateTime GetUserDateTimeByPixel(double pixel);

        double GetPixelByDateTime(DateTime dateTime);
    }
}

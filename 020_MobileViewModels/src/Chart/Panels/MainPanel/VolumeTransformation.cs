/*
 * Converts a tick volume into a vertical offset inside a panel of fixed height. The offset is
 * scaled against the largest volume in an inclusive index range, and that largest volume is
 * computed once at construction. Later changes to the series are not reflected until a new
 * instance is built.
 */
using Common.Domain.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.MainPanel
{
    public class VolumeTransformation
    {
        private readonly double _height;
        private readonly double _maxValue;

        public VolumeTransformation(IReadOnlyDataSeries<double> tickVolume, int startIndex, int endIndex, double height)
        {
            _height = height;
            _maxValue = CalculateMaxValue(tickVolume, startIndex, endIndex);
        }

        private static double CalculateMaxValue(IReadOnlyDataSeries<double> tickVolume, int startIndex, int endIndex)
        {
            // Starting at 0 means negative volumes never become the maximum, and an empty range
            // (startIndex greater than endIndex) leaves the maximum at 0.
            double maxValue = 0;
            for (var i = startIndex; i <= endIndex; i += 1)
                if (tickVolume[i] > maxValue)
                    maxValue = tickVolume[i];
            return maxValue;
        }

        public double GetVerticalOffsetFromBottom(double volume)
        {
            // A zero maximum comes from an empty or all-zero range; returning the full height here
            // avoids dividing by zero.
            if (_maxValue == 0)
                return _height;
            // Example: height 100, maximum 400, volume 100 gives 25, so the method returns 75; the
            // maximum volume returns 0.
            var heightValue = volume / _maxValue * _height;
            return _height - heightValue;
        }
    }
}

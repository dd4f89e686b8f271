/*
 * Two immutable pairs of lower and upper bounds. The double version adds Delta, so 2 to 5 gives 3.
 * Neither checks that Min is below Max.
 */
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Chart
{
    public readonly struct MinMax
    {
        public double Min { get; }
        public double Max { get; }
        public double Delta => Max - Min;

        public MinMax(double min, double max)
        {
            Min = min;
            Max = max;
        }
    }

    public readonly struct MinMax<T>
    {
        public T Min { get; }
        public T Max { get; }

        public MinMax(T min, T max)
        {
            Min = min;
            Max = max;
        }
    }
}

/*
 * Immutable pair of integers, one for true and one for false, fixed at construction and exposed
 * read-only.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class BoolToIntConverterValues
    {
        public BoolToIntConverterValues(int trueValue, int falseValue)
        {
            TrueValue = trueValue;
            FalseValue = falseValue;
        }

        public int TrueValue { get; }
        public int FalseValue { get; }
    }
}

/*
 * Fixes the positive and negative colors of DealStatusToColorConverterBase to the buy and red
 * color resource ids. The choice between them is made in the base class.
 */
using Common.Domain.Symbols.Trend;
using Mobile.Droid.miriNex;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class DealStatusToColorConverter : DealStatusToColorConverterBase<int>
    {
        public static readonly DealStatusToColorConverter Instance = new DealStatusToColorConverter(Resource.Color.defaultBuyColor, Resource.Color.defaultRedColor);

        /// <summary>
        /// Public, so other color pairs can be built beside Instance.
        /// </summary>
        public DealStatusToColorConverter(int positiveColor, int negativeColor)
            : base(positiveColor, negativeColor)
        {
        }
    }
}

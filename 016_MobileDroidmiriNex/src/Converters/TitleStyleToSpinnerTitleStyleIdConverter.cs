using Mobile.ViewModels.Kyc.Properties;
using static Mobile.Droid.miriNex.Resource.Style;

namespace Mobile.Droid.miriNex.Converters
{
    public class TitleStyleToSpinnerTitleStyleIdConverter
    {
        /// <summary>
        /// Maps a title style to a spinner style resource: a secondary title is gray, a primary one white;
        /// anything else throws.
        /// </summary>
        public static int Convert(TitleStyle value)
        {
            switch (value)
            {
                case TitleStyle.Secondary:
                {
                    return Spinner_Gray;
                }
                
                case TitleStyle.Primary:
                {
                    return Spinner_White;
                }

                default:
                {
                    throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
                }
            }
        }
    }
}

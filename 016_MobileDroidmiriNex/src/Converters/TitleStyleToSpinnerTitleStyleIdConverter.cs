using Mobile.ViewModels.Kyc.Properties;
using static Mobile.Droid.miriNex.Resource.Style;

namespace Mobile.Droid.miriNex.Converters
{
    public class TitleStyleToSpinnerTitleStyleIdConverter
    {
        /// <summary>
        /// Maps a title style to a spinner style resource; only Gray and White exist, anything else
        /// throws.
        /// </summary>
        public static int Convert(TitleStyle value)
        {
            switch (value)
            {
                case TitleStyle.Gray:
                {
                    return Spinner_Gray;
                }
                
                case TitleStyle.White:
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

/*
 * Maps the kind of an editable text property to the Android input type flags for its field, so the
 * keyboard and capitalization fit the content.
 */
using System;
using Android.Text;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class StringPropertyKindToInputTypesConverter : MvxValueConverter<StringPropertyKind, InputTypes>
    {
        public static readonly StringPropertyKindToInputTypesConverter Instance = new StringPropertyKindToInputTypesConverter();

        protected override InputTypes Convert(
            StringPropertyKind value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            switch (value)
            {
                case StringPropertyKind.General:
                    // Plain text, with the first letter of each sentence capitalized.
                    return InputTypes.ClassText | InputTypes.TextFlagCapSentences;
                case StringPropertyKind.PersonName:
                    // Combines word capitalization with the person-name variation flag.
                    return InputTypes.TextFlagCapWords | InputTypes.TextVariationPersonName;
                case StringPropertyKind.Email:
                    // Email fields get plain text input.
                    return InputTypes.ClassText;
                case StringPropertyKind.Phone:
                    return InputTypes.ClassPhone;
                default:
                    // Any kind not listed falls back to plain text rather than throwing.
                    return InputTypes.ClassText;
            }
        }
    }
}

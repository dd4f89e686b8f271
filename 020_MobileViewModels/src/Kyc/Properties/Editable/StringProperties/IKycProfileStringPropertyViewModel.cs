/*
 * Describes a string-valued editable property whose Kind, taken from StringPropertyKind, states
 * which category of text the field holds.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties
{
    public interface IKycProfileStringPropertyViewModel
        : IKycProfileEditablePropertyViewModel<string>
    {
        StringPropertyKind Kind { get; }
    }

    public enum StringPropertyKind
    {
        SingleLineCapText,
        PersonName,
        Phone,
        SingleLineNoCapText,
        General,
        Email,
        LatinAlphabet,
    }
}

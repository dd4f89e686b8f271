/*
 * Maps an enum value, which may be null, to display text and back.
 */
namespace Common.ViewModels.Filters
{
    public interface IEnumLocalizationMapper<TEnum> where TEnum : struct
    {
        string ToString(TEnum? value);
        TEnum ToValue(string value);
    }
}

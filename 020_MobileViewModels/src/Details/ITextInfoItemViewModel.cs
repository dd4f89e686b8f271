/*
 * A detail row with a header and an untyped object value, shown in one of the text styles.
 */
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Details
{
    public interface ITextInfoItemViewModel : IInfoItemViewModelWithHeader
    {
        InfoItemTextStyleType TextStyleType { get; }
        
        object Value { get; }
    }
}

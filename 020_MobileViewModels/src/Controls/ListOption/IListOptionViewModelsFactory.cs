/*
 * Creates a typed list option from a title, a value and a disabled flag.
 */
namespace Mobile.ViewModels.Controls.ListOption
{
    public interface IListOptionViewModelsFactory
    {
        IListOptionViewModelWithValue<TValue> Create<TValue>(string title, TValue value, bool isDisabled);
    }
}

/*
 * A list option carrying a value; the type parameter is covariant through out.
 */
namespace Mobile.ViewModels.Controls.ListOption
{
    public interface IListOptionViewModelWithValue<out TValue> : IListOptionViewModel
    {
        TValue Value { get; }
    }
}

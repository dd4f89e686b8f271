/*
 * Wraps a leverage number and shows it as a ratio, for example 100 displays as 1:100.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Login
{
    public class LeverageViewModel : ViewModel
    {
        public LeverageViewModel(long leverage)
        {
            Value = leverage;
        }

        public long Value { get; }

        public override string ToString()
        {
            return $"1:{Value}";
        }
    }
}

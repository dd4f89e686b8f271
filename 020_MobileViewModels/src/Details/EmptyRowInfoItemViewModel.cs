using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Details
{
    /// <summary>
    /// A blank row separating groups of rows; it holds nothing, so one instance serves every list.
    /// </summary>
    public sealed class EmptyRowInfoItemViewModel : ViewModel, IInfoItemViewModel
    {
        public static readonly EmptyRowInfoItemViewModel Instance = new EmptyRowInfoItemViewModel();

        private EmptyRowInfoItemViewModel()
        {
        }

        public void UpdateValue()
        {
        }
    }
}

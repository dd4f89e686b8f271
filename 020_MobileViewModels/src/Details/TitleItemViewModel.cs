using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Details
{
    /// <summary>
    /// A row showing only a fixed title.
    /// </summary>
    public class TitleItemViewModel : ViewModel, ITitleItemViewModel
    {
        public TitleItemViewModel(string title)
        {
            Title = title;
        }

        public string Title { get; }

        public void UpdateValue()
        {
        }
    }
}

/*
 * A panel title collection that always stays empty.
 */
using System.Collections.ObjectModel;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public class PanelTitleEmptyCollectionViewModel : IPanelTitleCollectionViewModel
    {
        /// <summary>
        /// It subscribes to nothing and holds no titles, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        public ObservableCollection<IPanelTitleViewModel> Titles { get; } =
            new ObservableCollection<IPanelTitleViewModel>();
    }
}

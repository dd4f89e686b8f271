/*
 * Carries the title and HTML text handed to the HTML viewer on navigation.
 */
namespace Mobile.ViewModels.Browser.HtmlViewer
{
    public class HtmlViewerViewModelParameters
    {
        public string Title { get; set; }

        public string Html { get; set; }
    }
}

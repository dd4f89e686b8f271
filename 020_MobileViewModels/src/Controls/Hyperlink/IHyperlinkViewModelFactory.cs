/*
 * Creates a link view model from a title and a url string.
 */
namespace Mobile.ViewModels.Controls.Hyperlink
{
    public interface IHyperlinkViewModelFactory
    {
        IHyperlinkViewModel Create(string title, string url);
    }
}

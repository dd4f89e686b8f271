namespace Mobile.ViewModels.WebView
{
  /// <summary>
  /// Marks a screen that hosts a web page, so a back press first steps back in the page's history.
  /// </summary>
  public interface IWebViewContainer
  {
  }
}

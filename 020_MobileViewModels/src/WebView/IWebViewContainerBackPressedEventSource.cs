/*
 * Back-press event source for a web view container, with a parameterless Raise method next to the
 * BackPressed event.
 */
namespace Mobile.ViewModels.WebView
{
  using System;

  public interface IWebViewContainerBackPressedEventSource
  {
    event Action BackPressed;

    void Raise();
  }
}

/*
 * Web view client that adds nothing to the platform WebViewClient.
 */
using Android.Graphics;
using Android.Webkit;

namespace Mobile.Droid.miriNex.Views.Controls {
    public class NavigatableWebViewClient : WebViewClient {}
}

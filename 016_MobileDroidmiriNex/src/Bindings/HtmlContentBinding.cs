using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using MvvmCross.Binding.Droid.Target;
using Android.Webkit;
using JetBrains.Annotations;
namespace Mobile.Droid.miriNex.Bindings {
  /// <seealso cref="MvvmCross.Binding.Droid.Target.MvxAndroidTargetBinding" />
  public class HtmlContentBinding : MvxAndroidTargetBinding {

    [PublicAPI]
    public const string Name = "HtmlContentBinding";

    /// <summary>
    /// Logs the start of every page that is loaded.
    /// </summary>
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(HtmlContentBinding));

    /// <summary>
    /// The target view
    /// </summary>
    private readonly WebView _view;

    /// <inheritdoc />
    public HtmlContentBinding(WebView view) : base(view) {
      _view = view;
    }

    /// <summary>
    /// The target type is object.
    /// </summary>
    /// <value>
    /// The type of the target.
    /// </value>
    public override Type TargetType => typeof(object);

    /// <summary>
    /// Sets the value.
    /// </summary>
    /// <param name="target">The target.</param>
    /// <param name="value">The value.</param>
    protected override void SetValueImpl(object target, object value) {
      // A null value leaves the current page loaded.
      if (value == null)
        return;

      // Logging runs before the cast, so a non-string value is still logged and then throws.
      WriteToLogHtml(value);

      var stringValue = (string)value;
      _view.LoadDataWithBaseURL("", stringValue, "text/html", "UTF-8", "");
    }

    private static void WriteToLogHtml(object value) {
      const int maxLength = 50;
      var valueString = value.ToStringOrNullValue();
      // Only the first 50 characters are logged, e.g. a 120-character page logs 50, while a
      // 30-character one logs all 30.
      var length = valueString.Length >= maxLength ? maxLength : valueString.Length;
      _logger.Info("Show html: " + valueString.Substring(0, length));
    }
  }
}

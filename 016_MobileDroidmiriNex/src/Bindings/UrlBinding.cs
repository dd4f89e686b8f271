/*
 * Loads a bound URL string into a WebView after logging it; a null value is ignored, so the page
 * already loaded stays.
 */
using Android.Webkit;
using Core.Framework.Extension.Application.Instrumentation.Log;
using MvvmCross.Binding.Droid.Target;
using System;

namespace Mobile.Droid.miriNex.Bindings
{
    public class UrlBinding : MvxAndroidTargetBinding
    {
        public const string Name = "UrlBinding";
        /// <summary>
        /// One logger is shared by all instances.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UrlBinding));


        public UrlBinding(WebView view)
            : base(view)
        {
            _view = view;
        }

        public override Type TargetType => typeof(object);

        protected override void SetValueImpl(object target, object value)
        {
            if (value == null)
            {
                return;
            }

            // A non-null value must be a string, or this cast throws.
            var url = (string)value;
            _logger.Info($"Url: {url}");
            _view.LoadUrl(url);
        }

        private readonly WebView _view;
    }
}

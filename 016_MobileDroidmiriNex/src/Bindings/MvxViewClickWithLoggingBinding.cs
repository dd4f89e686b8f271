using System;
using Android.Views;
using Core.Framework.Extension.Application.Instrumentation.Log;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// MvvmCross's click binding (the command runs on click while it can execute, and enables the
    /// view) that also logs every click with the view it came from.
    /// </summary>
    public class MvxViewClickWithLoggingBinding : MvxViewClickBinding
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MvxViewClickWithLoggingBinding));

        private View _view;

        public MvxViewClickWithLoggingBinding(View view)
            : base(view)
        {
            _view = view;
            _view.Click += OnClick;
        }

        private void OnClick(object sender, EventArgs e)
        {
            _logger.Info($"Click on {_view.GetType().Name} (id {_view.Id})");
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _view != null)
            {
                _view.Click -= OnClick;
                _view = null;
            }

            base.Dispose(isDisposing);
        }
    }
}

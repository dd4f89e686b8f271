/*
 * A combo box whose popup ends with a footer row. The footer template id comes from the same
 * ComboBox styleable and is read after the base constructor has already set up the popup. The
 * popup's ItemClick raises FooterClick when a click lands on the footer, and closes the popup
 * either way. That subscription exists only while the view is attached.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    [Register("mirinex.ComboBoxWithFooter")]
    public class ComboBoxWithFooter : ComboBox
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ComboBoxWithFooter));

        public ComboBoxWithFooter(Context context, IAttributeSet attrs)
            : base(context, attrs, new ComboBoxAdapterWithFooter(context))
        {
            using (var array = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.ComboBox))
            {
                // Runs after the base constructor, so setting the id triggers the adapter's
                // refresh on a popup that is already connected.
                Adapter.FooterTemplateId = array.GetResourceId(Resource.Styleable.ComboBox_footerTemplate, 0);
            }
        }

        protected ComboBoxWithFooter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The cast holds because the public constructor always passes a ComboBoxAdapterWithFooter
        /// to the base.
        /// </summary>
        public new ComboBoxAdapterWithFooter Adapter => (ComboBoxAdapterWithFooter)base.Adapter;

        public INotifyPropertyChanged FooterDataContext
        {
            get => Adapter.FooterDataContext;
            set => Adapter.FooterDataContext = value;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _logger.Info("Starting subscribe to ItemClick");
            // Subscribed after the base attach and removed before the base detach, so each attach
            // adds exactly one handler.
            ListPopupWindow.ItemClick += OnPopupItemClick;
            _logger.Info("End subscribe to ItemClick");
        }

        protected override void OnDetachedFromWindow()
        {
            _logger.Info("Starting unsubscribe to ItemClick");
            ListPopupWindow.ItemClick -= OnPopupItemClick;
            _logger.Info("End unsubscribe to ItemClick");
            base.OnDetachedFromWindow();
        }

        public event EventHandler FooterClick;

        private void OnPopupItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            _logger.Info($"Footer clicked, position: {e.Position}");
            // Non-footer clicks raise nothing here, because item rows report through the adapter's
            // ItemIndexClicked instead.
            if (Adapter.IsFooterPosition(e.Position))
            {
                FooterClick?.Invoke(this, EventArgs.Empty);
            }

            // Any click seen here, footer or not, closes the popup.
            ClosePopupIfShown();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _logger.Info("ComboBoxWithFooter disposed");
        }
    }
}

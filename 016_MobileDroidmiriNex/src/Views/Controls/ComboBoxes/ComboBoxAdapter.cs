/*
 * Supplies the combo box popup's rows through MvvmCross binding and lets the owner plug in
 * factories that build the row views and the selected-item view. Rows built with the item template
 * by the drop-down factory get a click handler. That handler turns the tapped view into a list
 * position and reports it through ItemIndexClicked, which ComboBox turns into a selection. Every
 * data-change notification first checks that it runs on the UI thread.
 */
using System;
using System.Collections.Specialized;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    public class ComboBoxAdapter : MvxAdapter
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ComboBoxAdapter));
        /// <summary>
        /// Both factories are optional. When unset, rows fall back to MvvmCross's default creation,
        /// and no selected view is built.
        /// </summary>
        private Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _dropdownItemViewCreator;
        private Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _selectedItemViewCreator;


        public ComboBoxAdapter(Context context)
            : base(context, new MvxAndroidBindingContext(context, new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context)), null))
        {
            _logger.Info("ComboBoxAdapter ctor 1");
        }

        protected ComboBoxAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _logger.Info("ComboBoxAdapter ctor 2");
        }

        public event Action<int> ItemIndexClicked;

		public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
		{
            // Each notification entry point checks the UI thread before passing on to the base
            // adapter.
            ThreadAssert.IsUI();
            base.NotifyDataSetChanged(e);
		}

		public override void NotifyDataSetChanged()
		{
            ThreadAssert.IsUI();
            base.NotifyDataSetChanged();
        }

		protected override void RealNotifyDataSetChanged()
		{
            ThreadAssert.IsUI();
            base.RealNotifyDataSetChanged();
        }

		public override void NotifyDataSetInvalidated()
		{
            ThreadAssert.IsUI();
            base.NotifyDataSetInvalidated();
        }

		private void InstanceLog(string message) => _logger.Info($"{GetHashCode()} {message}");

		protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            InstanceLog($"{nameof(CreateBindableView)}, templateId: {templateId}");

            // Only rows using the item template go to the custom factory. Rows with other
            // templates take the base path and get no click reporting.
            if (templateId != ItemTemplateId || _dropdownItemViewCreator == null)
            {
                return base.CreateBindableView(dataContext, parent, templateId);
            }

            var view = _dropdownItemViewCreator(Context, BindingContext.LayoutInflaterHolder, dataContext, parent,
                templateId);
            // The handler is wrapped with AsWeak before it is attached to the row's content.
            view.Content.Click += new EventHandler(ItemOnClick).AsWeak();
            return view;
        }

        public BaseListItemView CreateSelectedItemView(object dataContext, ViewGroup parent, int templateId)
        {
            // Returns null when no selected-item factory has been set.
            return _selectedItemViewCreator?.Invoke(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
        }

        public ComboBoxAdapter SetDropdownItemViewCreator(
            Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> itemCreator)
        {
            _dropdownItemViewCreator = itemCreator;
            // Returns the adapter so setup calls can be chained.
            return this;
        }

        public void SetSelectedItemViewCreator(Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> selectedItemCreator)
        {
            _selectedItemViewCreator = selectedItemCreator;
        }

        private void ItemOnClick(object sender, EventArgs e)
        {
            InstanceLog($"{nameof(ItemOnClick)}");
            var view = (View)sender;
            // Clicks on a view whose direct parent is not a ListView are ignored.
            if (!(view.Parent is ListView list))
            {
                return;
            }

            // Gives the adapter position, so a row recycled after scrolling reports the item it
            // currently shows.
            var itemPosition = list.GetPositionForView(view);
            ItemIndexClicked.Raise(itemPosition);
        }
    }
}

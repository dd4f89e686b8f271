/*
 * A bindable spinner whose adapter can build custom item views and turn items into display text.
 * The spinner creates its BindableSpinnerAdapter and sets itself as the adapter's Owner. The
 * adapter reads the owner to copy its enabled state onto each view it returns. Callers install
 * view creators through SetItemViewCreator, and the selected-item view gets extra end padding for
 * the arrow. GetItemText and GetItemIndex turn items into text the same way, so text from one can
 * be looked up with the other.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform.Converters;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using Core.Framework.Extension.Extensions;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Controls.Spinner
{
    [Register("ctrader." + nameof(BindableSpinner))]
    public class BindableSpinner : MvxAppCompatSpinner
    {
        public BindableSpinner(Context context, IAttributeSet attrs) : base(context, attrs, new BindableSpinnerAdapter(context))
        {
            // GetBindableView reads Owner.Enabled, so the owner is set right after the adapter is
            // created.
            Adapter.Owner = this;
        }

        protected BindableSpinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public new BindableSpinnerAdapter Adapter
        {
            get => base.Adapter as BindableSpinnerAdapter;
            set => base.Adapter = value;
        }
    }

    public class BindableSpinnerAdapter : MvxAdapter
    {
        private readonly int _arrowWidthPixels;
        private Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _dropDownItemCreator;
        private Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _selectedItemCreator;
        private IMvxValueConverter _selectedItemValueConverter;
        private Func<object, object> _textGetter;

        public BindableSpinnerAdapter(Context context) : base(
            context, 
            new MvxAndroidBindingContext(
                context, 
                new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context))
            )
        )
        {
            // GetDimension returns pixels as a float, and the cast truncates it, so 24.6 becomes
            // 24. The value is added to the end padding of each selected-item view so its content
            // stays clear of the arrow.
            _arrowWidthPixels = (int)context.Resources.GetDimension(Resource.Dimension.bindable_spinner_arrow_width);
        }

        [UsedImplicitly]
        public View Owner { get; set; }

        public string GetItemText(int position)
        {
            object item = GetRawItem(position);
            return GetStringValue(item);
        }

        private string GetStringValue(object item)
        {
            // Order: the text getter from the generic SetItemViewCreator, then the value
            // converter, then the item itself. A null at one step falls through to the next, so
            // with neither set the item's own ToString is shown.
            object value = _textGetter?.Invoke(item)
                           ?? _selectedItemValueConverter?.Convert(item, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)
                           ?? item;

            return value.ToString();
        }

        public int GetItemIndex(string value)
        {
            if (ItemsSource == null)
            {
                return -1;
            }

            // Each item goes through GetStringValue, the same path as GetItemText, and the
            // position of value in that sequence of texts is returned.
            return ItemsSource
                .OfType<object>()
                .Select(GetStringValue)
                .IndexOf(value);
        }
    
        public override void NotifyDataSetChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Each notification override asserts the UI thread before the change reaches the
            // Android adapter.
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

        protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            // The selected-item creator applies only to ItemTemplateId, and the drop-down creator
            // only to DropDownItemTemplateId. Any other template, or a null creator, falls back to
            // the base view.
            if (templateId == ItemTemplateId && _selectedItemCreator != null)
            {
                BaseListItemView view = _selectedItemCreator(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
                // Only the end padding grows: padding 16 with a 24-pixel arrow becomes 40.
                view.Content.SetPaddingRelative(view.Content.PaddingStart, view.Content.PaddingTop, view.Content.PaddingEnd + _arrowWidthPixels, view.Content.PaddingBottom);
                return view;
            }

            if (templateId == DropDownItemTemplateId && _dropDownItemCreator != null)
            {
                return _dropDownItemCreator(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
            }
            
            return base.CreateBindableView(dataContext, parent, templateId);
        }

        protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            View result = base.GetBindableView(convertView, dataContext, parent, templateId);
            // New and reused views both take the spinner's current enabled state.
            result.Enabled = Owner.Enabled;
            return result;
        }

        public void SetItemViewCreator(Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> dropDownCreator,
                                       Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> selectedItemCreator = null,
                                       IMvxValueConverter selectedItemValueConverter = null)
        {
            _dropDownItemCreator = dropDownCreator;
            // Without a separate selected-item creator, the drop-down creator builds both views.
            _selectedItemCreator = selectedItemCreator ?? dropDownCreator;
            _selectedItemValueConverter = selectedItemValueConverter;
        }

        public void SetItemViewCreator<T>(Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, PlainTextSpinnerItemView<T>> dropDownCreator, Expression<Func<T, object>> textObtainingExpression)
            where T : class
        {
            // This overload passes null for the selected-item creator and the converter, so it
            // clears any earlier converter, and text then comes from the compiled expression.
            // Items that are not a T make the cast throw.
            SetItemViewCreator(dropDownCreator, null, null);
            var textObtainingFunc = textObtainingExpression.Compile();
            _textGetter = obj => textObtainingFunc((T)obj);
        }
    }
}

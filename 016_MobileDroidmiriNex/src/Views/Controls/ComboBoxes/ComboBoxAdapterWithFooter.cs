/*
 * Extends the combo box adapter with an optional extra row after the items, shown when a non-zero
 * footer template id is set. The footer takes the last position, and Count grows by one to make
 * room for it. At that position, view creation, drop-down views and raw item lookup all use
 * FooterDataContext and the footer template instead of ItemsSource.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    public class ComboBoxAdapterWithFooter : ComboBoxAdapter
    {
        /// <summary>
        /// Can be set directly or through SetFooterViewCreator. When it is null, footer rows are
        /// built by the base adapter.
        /// </summary>
        public Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _footerCreator;
        private int _footerTemplateId;

        public ComboBoxAdapterWithFooter(Context context) : base(context) { }

        protected ComboBoxAdapterWithFooter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public int FooterTemplateId
        {
            get => _footerTemplateId;
            set
            {
                if (_footerTemplateId == value)
                {
                    return;
                }

                _footerTemplateId = value;
                // Changing the template adds or removes the footer row, so the list is told to
                // refresh.
                NotifyDataSetChanged();
            }
        }

        private bool HasFooter => FooterTemplateId != 0;

        /// <summary>
        /// With three items and a footer, Count is 4 and position 3 is the footer.
        /// </summary>
        public override int Count => base.Count + (HasFooter ? 1 : 0);

        public INotifyPropertyChanged FooterDataContext { get; set; }

        protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            // Checked before the base class, so footer views never reach the drop-down factory or
            // its click handler.
            if (_footerCreator != null && templateId == FooterTemplateId)
            {
                return _footerCreator(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
            }

            return base.CreateBindableView(dataContext, parent, templateId);
        }

        public ComboBoxAdapterWithFooter SetFooterViewCreator(Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> footerCreator)
        {
            _footerCreator = footerCreator;
            return this;
        }

        public override global::Android.Views.View GetDropDownView(int position, global::Android.Views.View convertView, ViewGroup parent)
        {
            if (IsFooterPosition(position))
            {
                // Footer views are bound to FooterDataContext rather than to an entry of
                // ItemsSource.
                return GetBindableView(convertView, FooterDataContext, parent, FooterTemplateId);
            }

            return base.GetDropDownView(position, convertView, parent);
        }

        public override global::Android.Views.View GetView(int position, global::Android.Views.View convertView, ViewGroup parent)
        {
            if (IsFooterPosition(position))
            {
                return GetBindableView(convertView, FooterDataContext, parent, FooterTemplateId);
            }

            return base.GetView(position, convertView, parent);
        }

        public override object GetRawItem(int position)
        {
            if (IsFooterPosition(position))
            {
                return FooterDataContext;
            }

            return base.GetRawItem(position);
        }

        /// <summary>
        /// Uses the overridden Count and is always false when HasFooter is false.
        /// </summary>
        public bool IsFooterPosition(int position) => HasFooter && position == Count - 1;
    }
}

/*
 * A list adapter for the toolbar menu popup that can build item views through an injected creator.
 * It turns a click on such a view into two effects, in order: the ItemClicked event, then
 * execution of the clicked item view model's Command.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.TabToolbarItems;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class ToolbarMenuPopupViewAdapter : MvxAdapter
    {
        private Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> _dropdownItemViewCreator;

        public ToolbarMenuPopupViewAdapter(Context context)
            : base(context, new MvxAndroidBindingContext(context, new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context))))
        {
        }

        protected ToolbarMenuPopupViewAdapter(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public event Action ItemClicked;

        protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            // Views for other templates, or all views when no creator is set, come from the base
            // adapter and get no click handling here.
            if (templateId != ItemTemplateId || _dropdownItemViewCreator == null)
            {
                return base.CreateBindableView(dataContext, parent, templateId);
            }

            BaseListItemView result = _dropdownItemViewCreator.Invoke(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
            result.Content.Click += ((EventHandler) OnItemClicked).AsWeak();

            return result;
        }

        public void SetDropdownItemViewCreator(Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> itemCreator)
        {
            _dropdownItemViewCreator = itemCreator;
        }

        private void OnItemClicked(object sender, EventArgs e)
        {
            var itemView = (View) sender;
            // Clicks from a view whose direct parent is not a ListView are ignored.
            if (!(itemView.Parent is ListView listView))
            {
                return;
            }

            ItemClicked.Raise();
            // The row position maps back to the item by enumerating ItemsSource. For example, a
            // click on the third row executes the Command of the element at index 2, and that
            // element must be an IToolbarItemViewModel or the cast throws.
            var pos = listView.GetPositionForView(itemView);

            ((IToolbarItemViewModel) ItemsSource.OfType<object>().ElementAt(pos)).Command.Execute();
        }
    }
}

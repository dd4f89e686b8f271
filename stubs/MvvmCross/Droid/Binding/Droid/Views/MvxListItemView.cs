// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using Android.Content;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace MvvmCross.Binding.Droid.Views
{
    /// <summary>
    /// One row of an <see cref="MvxAdapter"/>: the row's template inflated under its own binding
    /// context, whose data context is the row's item.
    /// </summary>
    public class MvxListItemView : Java.Lang.Object, IMvxListItemView, IMvxBindingContextOwner
    {
        public MvxListItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            TemplateId = templateId;
            var bindingContext = new MvxAndroidBindingContext(context, layoutInflaterHolder, dataContext);
            BindingContext = bindingContext;
            Content = bindingContext.BindingInflate(templateId, parent, false);
        }

        public int TemplateId { get; }

        public View Content { get; set; }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }
    }
}

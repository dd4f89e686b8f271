/*
 * Wraps a list row layout for MvvmCross list adapters. The constructor inflates the template
 * through a new BindingContext that holds the row's data context. The window attach and detach
 * events of the inflated Content then tell subclasses when to rebuild or drop their bindings.
 * DataContext reads and writes through the binding context, so assigning it points the same
 * inflated view at another item.
 */
using Android.Content;
using Android.Views;
using Mobile.Droid.miriNex.MvxConfiguration;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views
{
    /// <summary>
    /// A list row: its layout (Content) is inflated from templateId with a binding context holding
    /// the row's data context. The bindings are made by the typed subclass, on Initialize and
    /// again each time Content is attached to a window; they are dropped when it is detached.
    /// </summary>
    public abstract class BaseListItemView : Java.Lang.Object, IMvxListItemView, IMvxBindingContextOwner
    {
        protected BaseListItemView(
            Context context,
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId)
        {
            Context = context;
            TemplateId = templateId;
            var bindingContext = new BindingContext(context, layoutInflaterHolder, dataContext);
            BindingContext = bindingContext;
            // The third argument is false, so the row is not added to parent here.
            Content = bindingContext.BindingInflate(templateId, parent, false);
            // The handlers are hooked before Content reaches any window, so the very first attach
            // already calls RecreateBindingBehavior.
            Content.ViewAttachedToWindow += OnContentAttachedToWindow;
            Content.ViewDetachedFromWindow += OnContentDetachedFromWindow;
        }

        public Context Context { get; }

        public int TemplateId { get; }

        public View Content { get; set; }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            // DataContext has no storage of its own; it needs BindingContext to be non-null
            // whenever it is read or set.
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public virtual void Initialize()
        {
            // Subclasses that override Initialize should call this base so Localize still runs.
            Localize();
        }

        protected virtual void Localize()
        {
        }

        protected abstract void DropBindingBehavior();

        protected abstract void RecreateBindingBehavior();

        private void OnContentAttachedToWindow(object sender, View.ViewAttachedToWindowEventArgs e)
        {
            RecreateBindingBehavior();
        }

        private void OnContentDetachedFromWindow(object sender, View.ViewDetachedFromWindowEventArgs e)
        {
            DropBindingBehavior();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The subclass bindings are dropped first, then both handlers are removed so no
                // later attach or detach reaches this object, and finally every binding left in
                // the context is cleared. Content and BindingContext are null-checked because both
                // have public setters.
                DropBindingBehavior();
                if (Content != null)
                {
                    Content.ViewAttachedToWindow -= OnContentAttachedToWindow;
                    Content.ViewDetachedFromWindow -= OnContentDetachedFromWindow;
                }
                BindingContext?.ClearAllBindings();
            }

            base.Dispose(disposing);
        }
    }
}

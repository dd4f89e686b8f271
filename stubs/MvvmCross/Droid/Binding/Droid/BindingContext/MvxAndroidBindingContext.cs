// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using Android.Content;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace MvvmCross.Binding.Droid.BindingContext
{
    /// <summary>
    /// The binding context of an Android view: it inflates layouts through its layout inflater
    /// holder. The app's layouts carry no binding attributes (the views bind in code), so
    /// BindingInflate inflates the layout and binds nothing itself.
    /// </summary>
    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        private readonly Context _droidContext;

        public MvxAndroidBindingContext(Context droidContext, IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null)
            : base(source)
        {
            _droidContext = droidContext;
            LayoutInflaterHolder = layoutInflaterHolder;
        }

        public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }

        public virtual View BindingInflate(int resourceId, ViewGroup viewGroup)
        {
            return BindingInflate(resourceId, viewGroup, viewGroup != null);
        }

        public virtual View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToParent)
        {
            return CommonInflate(resourceId, viewGroup, attachToParent);
        }

        protected virtual View CommonInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            var inflater = LayoutInflaterHolder?.LayoutInflater ?? LayoutInflater.From(_droidContext);
            return inflater.Inflate(resourceId, viewGroup, attachToRoot);
        }
    }
}

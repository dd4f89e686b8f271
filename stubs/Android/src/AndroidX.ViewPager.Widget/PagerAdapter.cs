/*
 * Imitates PagerAdapter, except that NotifyDataSetChanged calls plain callbacks registered through
 * AddObserver rather than DataSetObserver objects.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.ViewPager.Widget
{
    /// <summary>Supplies the pages of a ViewPager.</summary>
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        private readonly List<Action> _observers = new List<Action>();

        protected PagerAdapter()
        {
        }

        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract int Count { get; }

        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);

        public virtual void StartUpdate(ViewGroup container)
        {
        }

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) =>
            throw new Java.Lang.UnsupportedOperationException("Required method instantiateItem was not overridden");

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) =>
            throw new Java.Lang.UnsupportedOperationException("Required method destroyItem was not overridden");

        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
        }

        public virtual void FinishUpdate(ViewGroup container)
        {
        }

        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;

        public string GetPageTitle(int position) => GetPageTitleFormatted(position)?.ToString();

        public virtual float GetPageWidth(int position) => 1f;

        public virtual IParcelable SaveState() => null;

        public virtual void RestoreState(IParcelable state, Java.Lang.ClassLoader loader)
        {
        }

        public virtual void NotifyDataSetChanged()
        {
            foreach (var observer in _observers.ToList())
                observer();
        }

        internal void AddObserver(Action observer) => _observers.Add(observer);

        internal void RemoveObserver(Action observer) => _observers.Remove(observer);
    }
}

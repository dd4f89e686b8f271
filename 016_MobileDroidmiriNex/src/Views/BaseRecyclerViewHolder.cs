/*
 * Recycler view holder bases. The non-generic holder keeps its item view, calls the Localize hook
 * during construction and adds view lookup and ClearAnimation helpers. The generic holder applies
 * its fluent bindings in its constructor. A flag makes RestoreBindings rebind only after
 * ClearBindings has reset it, so bindings are not applied twice.
 */
using Android.Views;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform;
using ObjectExtensions = Core.Framework.Extension.Exceptions.NotNullExtensions;

namespace Mobile.Droid.miriNex.Views
{
    public abstract class BaseRecyclerViewHolder : MvxRecyclerViewHolder
    {
        #region Fields

        private readonly View _itemView;

        #endregion


        protected BaseRecyclerViewHolder([NotNull] View itemView, [NotNull] IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            _itemView = itemView.NotNull();
            // A virtual call inside the constructor, so an override runs before the derived
            // constructor's body and sees derived fields still at their defaults.
            Localize(itemView);
        }

        protected virtual void Localize(View view)
        {
        }

        public void ClearAnimation()
        {
            _itemView.ClearAnimation();
        }

        public T FindViewById<T>(int id) where T : View
        {
            // Lookups go through the base ItemView rather than the stored _itemView.
            return ItemView.FindViewById<T>(id);
        }
    }

    public abstract class BaseRecyclerViewHolder<T> : BaseRecyclerViewHolder, IBindableViewHolder
    {
        #region Fields

        private bool _bindingsApplied;

        #endregion


        protected BaseRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            // Bindings are built during construction, so CreateBindings overrides also run before
            // derived constructor bodies.
            Bind(itemView);
        }

        #region IBindableViewHolder implementation

        public void ClearBindings()
        {
            _bindingsApplied = false;
            // The flag is reset even when BindingContext is null, so the next RestoreBindings
            // rebinds.
            BindingContext?.ClearAllBindings();
        }

        public void RestoreBindings()
        {
            if (!_bindingsApplied)
                Bind(ItemView);
        }

        #endregion
        private void Bind(View itemView)
        {
            // The flag is set before the set is built, so RestoreBindings skips rebinding from now
            // on.
            _bindingsApplied = true;
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T> bindingSet = this.CreateBindingSet<BaseRecyclerViewHolder<T>, T>();
            CreateBindings(itemView, bindingSet);
            bindingSet.Apply();
        }

        protected virtual void CreateBindings([NotNull] View view, [NotNull] MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<T>, T> bindingSet)
        {
        }
    }
}

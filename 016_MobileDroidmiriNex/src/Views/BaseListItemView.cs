/*
 * A typed list-item view that binds a view model of type TViewModel. TView must be the concrete
 * subclass itself, which makes the casts of this and of the binding set line up. Initialize
 * resolves a binding behavior from the factory for this view. RecreateBindingBehavior and
 * DropBindingBehavior dispose the current behavior before replacing or clearing it. The
 * framework's IBindable call is unwrapped and forwarded to the overridable CreateBindings.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Views;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.miriNex.Infrastructure.Views;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.Infrastructure.Views;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;

namespace Mobile.Droid.miriNex.Views
{
    public abstract class BaseListItemView<TView, TViewModel> : BaseListItemView, IBindable<TViewModel>
        where TView : BaseListItemView<TView, TViewModel>
        where TViewModel : class
    {
        #region Fields

        private IBindingBehavior _bindingBehavior;

        #endregion
        protected BaseListItemView(
            Context context,
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId)
            : base(context, layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        [MvxSetToNullAfterBinding]
        public new TViewModel DataContext
        {
            // A direct cast, so a base DataContext of another type throws InvalidCastException;
            // null passes through.
            get => (TViewModel)base.DataContext;
            set => base.DataContext = value;
        }

        void IBindable<TViewModel>.CreateBindings(IBindingSet bindingSet)
        {
            // This expects the incoming set to be a BindingSetWrapper<TView, TViewModel>; any
            // other IBindingSet fails the cast.
            CreateBindings(((BindingSetWrapper<TView, TViewModel>)bindingSet).BindingSet);
        }

        /// <summary>
        /// The default returns false; subclasses override it to apply values up front.
        /// </summary>
        public virtual bool Prebind(TViewModel viewModel)
        {
            return false;
        }

        public override void Initialize()
        {
            base.Initialize();
            RecreateBindingBehavior();
        }

        protected override void DropBindingBehavior()
        {
            _bindingBehavior?.Dispose();
            _bindingBehavior = null;
        }

        protected override void RecreateBindingBehavior()
        {
            // The old behavior is disposed first, so at most one behavior is held per view.
            _bindingBehavior?.Dispose();

            _bindingBehavior = RootResolver.Instance
                .Resolve<IBindingBehaviorFactory>()
                .Create<TView, TViewModel>((TView)this);
        }

        protected virtual void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
        }
    }
}
